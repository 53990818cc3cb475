/*
 * Wraps a pointer to a native asset loader and ties its release to IDisposable: Dispose() calls
 * Dispose(true), which reaches ReleaseNative, and then tells the GC to skip finalizing this
 * object.
 */
using System;
using System.Runtime.InteropServices;

namespace Alamo.CLI
{
    public class AssetLoader : IDisposable
    {
        public unsafe Alamo.AssetLoader* m_object;

        private void OnDispose()
        {
            this.ReleaseNative();
        }

        private unsafe void ReleaseNative()
        {
            Module1.bfk(ref this.m_object);
        }

        /// <summary>
        /// Both branches end in ReleaseNative, because OnDispose only forwards to it, so the value
        /// of b_free does not change what runs.
        /// </summary>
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
