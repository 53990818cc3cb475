/*
 * Wraps a native virtual file system pointer and, in a nested class, a native enumerator pointer.
 * Both follow the same dispose path: either Dispose(bool) branch reaches ReleaseNative, which
 * passes the field by reference to Module1.
 */
using System;
using System.Runtime.InteropServices;

namespace Alamo.CLI
{
    public class VFS : IDisposable
    {
        public unsafe Alamo.VFS* m_object;

        private void OnDispose()
        {
            this.ReleaseNative();
        }

        private unsafe void ReleaseNative()
        {
            Module1.bfj(ref this.m_object);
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

        public class Enumerator : IDisposable
        {
            public unsafe Alamo.VFS.Enumerator* m_object;

            /// <summary>
            /// The constructor stores the pointer as given and then calls Module1.ard on it with 1,
            /// so each new wrapper makes that call exactly once.
            /// </summary>
            public unsafe Enumerator(Alamo.VFS.Enumerator* object_)
            {
                this.m_object = object_;
                Module1.ard((Object*)this.m_object, 1u);
            }

            private void OnDispose()
            {
                this.ReleaseNative();
            }

            private unsafe void ReleaseNative()
            {
                // Disposing the enumerator touches only its own pointer and never the outer VFS's
                // m_object.
                Module1.bfi(ref this.m_object);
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
}
