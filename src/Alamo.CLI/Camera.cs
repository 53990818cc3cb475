/*
 * Wraps a native camera pointer and converts its property block between a managed struct of
 * doubles and a native layout of 32-bit fields. GetProperties passes the native block to
 * Properties.FromNative. ToNative writes in the other direction into memory that the caller
 * supplies. On disposal the pointer is passed to Module1.delete and then set to null.
 */
using System;
using System.Runtime.InteropServices;

namespace Alamo.CLI
{
    public class Camera : IDisposable
    {
        public unsafe Alamo.Camera* m_object;

        public unsafe Properties GetProperties()
        {
            return Properties.FromNative(Module1.bcr(this.m_object));
        }

        private void OnDispose()
        {
            this.ReleaseNative();
        }

        private unsafe void ReleaseNative()
        {
            Module1.delete((void*)this.m_object);
            // Clearing the field leaves no stale address in the wrapper after the native call.
            this.m_object = null;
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

        /// <summary>
        /// Fields map onto the first 60 bytes of the native block: Type as an int at offset 0;
        /// Position, Target and Up at 4, 16 and 28, each 12 bytes wide; then FoV, Width, Aspect,
        /// ZNear and ZFar as floats at 40, 44, 48, 52 and 56.
        /// </summary>
        public struct Properties
        {
            public Projection Type;
            public Vector3 Position;
            public Vector3 Target;
            public Vector3 Up;
            public double FoV;
            public double Width;
            public double Aspect;
            public double ZNear;
            public double ZFar;

            /// <summary>
            /// The caller must supply at least 60 writable bytes. Doubles are narrowed, so after a
            /// round trip through FromNative an FoV of 0.1 comes back as about 0.10000000149.
            /// </summary>
            public unsafe void ToNative(Alamo.Camera.Properties* native)
            {
                *(int*)native = (int)this.Type;
                this.Position.ToNative((Alamo.Vector3*)((byte*)native + 4));
                this.Target.ToNative((Alamo.Vector3*)((byte*)native + 16));
                this.Up.ToNative((Alamo.Vector3*)((byte*)native + 28));
                *(float*)((byte*)native + 40) = (float)this.FoV;
                *(float*)((byte*)native + 44) = (float)this.Width;
                *(float*)((byte*)native + 48) = (float)this.Aspect;
                *(float*)((byte*)native + 52) = (float)this.ZNear;
                *(float*)((byte*)native + 56) = (float)this.ZFar;
            }

            public static unsafe Properties FromNative(Alamo.Camera.Properties* native)
            {
                Properties properties = new Properties();
                // The int is cast without a range check, so a stored value other than 0 or 1
                // yields an unnamed Projection value.
                properties.Type = (Projection)(*(int*)native);
                properties.Position = new Vector3((Alamo.Vector3*)((byte*)native + 4));
                properties.Target = new Vector3((Alamo.Vector3*)((byte*)native + 16));
                properties.Up = new Vector3((Alamo.Vector3*)((byte*)native + 28));
                properties.FoV = *(float*)((byte*)native + 40);
                properties.Width = *(float*)((byte*)native + 44);
                properties.Aspect = *(float*)((byte*)native + 48);
                properties.ZNear = *(float*)((byte*)native + 52);
                properties.ZFar = *(float*)((byte*)native + 56);
                return properties;
            }
        }

        public enum Projection
        {
            Perspective = 1,
            Orthographic = 0,
        }
    }
}
