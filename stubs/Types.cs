// Stand-in for the native Alamo engine, which is not here: the plain native types
// that the Alamo.CLI wrappers point at, their data kept in unmanaged memory.
using System.Runtime.InteropServices;

namespace Alamo
{
	#region Memory

	// A native object that owns memory of its own, freed before the object itself.
	public interface IFree
	{
		void Free();
	}

	public static unsafe class Heap
	{
		public static T* New<T>() where T : unmanaged
		{
			return (T*) NativeMemory.AllocZeroed((nuint) sizeof(T));
		}
		public static void Delete<T>(ref T* native) where T : unmanaged
		{
			if (native == null)
				return;
			if (*native is IFree owner)
				owner.Free();
			NativeMemory.Free(native);
			native = null;
		}
	}

	#endregion

	#region String

	public unsafe struct String : IFree
	{
		public static String From(string text)
		{
			return new String { m_data = (sbyte*) Marshal.StringToCoTaskMemUTF8(text) };
		}
		public sbyte* c_str()
		{
			return m_data;
		}
		public void Free()
		{
			Marshal.FreeCoTaskMem((System.IntPtr) m_data);
			m_data = null;
		}

		sbyte* m_data;
	}

	#endregion

	#region List

	public unsafe struct List<T> : IFree where T : unmanaged
	{
		public uint size()
		{
			return m_count;
		}
		public T* at(uint i)
		{
			return m_items + i;
		}
		public T* Add()
		{
			m_items = (T*) NativeMemory.Realloc(m_items, (nuint) ((m_count + 1) * sizeof(T)));
			m_items[m_count] = default;
			return m_items + m_count++;
		}
		public void RemoveAt(uint i)
		{
			if (m_items[i] is IFree owner)
				owner.Free();
			for (--m_count; i != m_count; ++i)
				m_items[i] = m_items[i + 1];
		}
		public void Free()
		{
			while (m_count != 0)
				RemoveAt(m_count - 1);
			NativeMemory.Free(m_items);
			m_items = null;
		}

		T* m_items;
		uint m_count;
	}

	#endregion

	#region Values

	public struct RGBA
	{
		public RGBA(byte r, byte g, byte b, byte a)
		{
			R = r;
			G = g;
			B = b;
			A = a;
		}
		public static implicit operator System.Drawing.Color(RGBA c)
		{
			return System.Drawing.Color.FromArgb(c.A, c.R, c.G, c.B);
		}

		public byte R, G, B, A;
	}

	public struct Vector2
	{
		public Vector2(float x, float y)
		{
			X = x;
			Y = y;
		}

		public float X, Y;
	}

	public struct Vector3
	{
		public Vector3(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public float X, Y, Z;
	}

	public struct Vector4
	{
		public float X, Y, Z, W;
	}

	// Four rows of four floats, row after row.
	public unsafe struct Matrix
	{
		public fixed float M[16];
	}

	public struct BoundingBox
	{
		public Vector3 Min;
		public Vector3 Max;
	}

	#endregion
}
