/*
 * Wraps a native Alamo.MegaTextureDefinition, reached through an unmanaged pointer, in a
 * disposable managed class. Destroy and both Dispose paths end in a call to Release.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using Alamo;
using vc.io;
using vc.alamo;
using vc.utils;

namespace Alamo.CLI
{
    public partial class MegaTextureDefinition : IDisposable
    {
        /// <summary>
        /// Native object behind this wrapper, handed to Release by Destroy and Dispose.
        /// </summary>
        private unsafe Alamo.MegaTextureDefinition* m_object;

        public enum Format
        {
            V1,
            V2,
        }

        public struct TextureInfo
        {
            public UInt32 X;
            public UInt32 Y;
            public UInt32 Width;
            public UInt32 Height;
            public Boolean HasAlpha;
        }

        private void Destroy()
        {
            Release();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean Disposing)
        {
            // Both branches call Release, so disposal runs the same steps whether or not Disposing
            // is true.
            if (Disposing == true)
            {
                Release();
            }

            else
            {
                Release();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the garbage collector not to finalize this object, since Dispose(true) has
            // already called Release.
            GC.SuppressFinalize(this);
        }
    }
}
