/*
 * Holds a private pointer to a native render surface and passes it by reference to Module1.bfh on
 * disposal. No member exposes the pointer, so only this class can reach it.
 */
using System;
using System.Runtime.InteropServices;

namespace Alamo.CLI
{
    public class RenderSurface : IDisposable
    {
        private unsafe Alamo.RenderSurface* m_surface;

        private void OnDispose()
        {
            this.ReleaseNative();
        }

        private unsafe void ReleaseNative()
        {
            Module1.bfh(ref this.m_surface);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool b_free)
        {
            if (b_free)
            {
                this.OnDispose();
            }
            else
            {
                this.ReleaseNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
