/*
 * Forwards point tests, border and size queries and setters to Module1 through the native brush
 * pointer. Disposal goes through the same Dispose(bool) path as the other wrappers. Coordinates
 * and sizes arrive as double and are cast to float before each native call.
 */
using System;
using System.Runtime.InteropServices;

namespace Alamo.CLI
{
    public class Brush : IDisposable
    {
        public unsafe Alamo.Brush* m_object;

        /// <summary>
        /// Narrowing to float means nearby points such as x = 0.1 and x = 0.10000000001 reach the
        /// native test as the same value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsPointInside(double x, double y)
        {
            return Module1.bja(this.m_object, (float)x, (float)y);
        }

        public unsafe double GetBorderDistance(double x, double y)
        {
            return Module1.bjb(this.m_object, (float)x, (float)y);
        }

        public unsafe double GetBorder()
        {
            return Module1.bcl(this.m_object);
        }

        public unsafe double GetSize()
        {
            return Module1.bcm(this.m_object);
        }

        /// <summary>
        /// The native result goes straight to the Vector2 constructor, which turns it into the
        /// returned value.
        /// </summary>
        public unsafe Vector2 GetPosition()
        {
            return new Vector2(Module1.bcn(this.m_object));
        }

        public ValueType GetBounds()
        {
            return new Rect();
        }

        /// <summary>
        /// As in the queries, the double is cast to float, so a value beyond float range becomes
        /// infinity.
        /// </summary>
        public unsafe void SetBorder(double border)
        {
            Module1.bco(this.m_object, (float)border);
        }

        public unsafe void SetSize(double size)
        {
            Module1.bcp(this.m_object, (float)size);
        }

        private void OnDispose()
        {
            this.ReleaseNative();
        }

        private unsafe void ReleaseNative()
        {
            Module1.bfe(ref this.m_object);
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
