/*
 * Base for managed log sinks: a subclass supplies Write, while the base holds a pointer to an
 * unmanaged logger and passes it by reference to Module1.bfl when disposed.
 */
using System;
using System.Runtime.InteropServices;

namespace Alamo.CLI
{
    public abstract class Logger : IDisposable
    {
        public unsafe UnmanagedLogger* m_object;

        /// <summary>
        /// Each subclass decides where messages go; the base adds no formatting or filtering.
        /// </summary>
        public abstract void Write(string message);

        private void OnDispose()
        {
            this.ReleaseNative();
        }

        private unsafe void ReleaseNative()
        {
            Module1.bfl(ref this.m_object);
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
