/*
 * Wraps a native map pointer and owns it: queries forward to the Alamo.Map functions, and Dispose
 * hands the pointer to Alamo.Map.Delete. Properties and Environment results are copies taken at
 * call time.
 */
using System;
using System.Runtime.InteropServices;
using Alamo;

namespace Alamo.CLI
{
	#region Map

	public class Map : IDisposable
	{
		public static uint NUM_VERTICES_PER_PATCH = 31;
		public static uint NUM_UNITS_PER_VERTEX = 20;

		#region Types

		public class Properties
		{
			public unsafe Properties(Alamo.Map.Properties* native)
			{
				NumPatchesHorz = native->NumPatchesHorz;
				NumPatchesVert = native->NumPatchesVert;
			}
			public Properties()
			{
			}
			/// <summary>
			/// Writes the two patch counts back into a native struct supplied by the caller.
			/// </summary>
			public unsafe void ToNative(Alamo.Map.Properties* native)
			{
				native->NumPatchesHorz = NumPatchesHorz;
				native->NumPatchesVert = NumPatchesVert;
			}

			public uint NumPatchesHorz;
			public uint NumPatchesVert;
		}

		#endregion

		#region .ctors

		public unsafe Map(Alamo.Map* native)
		{
			m_object = native;
		}

		#endregion

		public unsafe Properties GetProperties()
		{
			return new Properties(Alamo.Map.GetProperties(m_object));
		}

		public unsafe Environment GetEnvironment(int i)
		{
			// The int index is cast to uint, so a negative value such as -1 reaches native code as
			// 4294967295.
			return new Environment(Alamo.Map.GetEnvironment(m_object, (uint) i));
		}

		public unsafe int GetNumEnvironments()
		{
			return (int) Alamo.Map.GetNumEnvironments(m_object);
		}

		public unsafe void DeleteEnvironment(int index)
		{
			Alamo.Map.DeleteEnvironment(m_object, (uint) index);
		}

		#region Dispose

		private void Dispose_impl()
		{
			Dispose_local();
		}
		private unsafe void Dispose_local()
		{
            Alamo.Map.Delete(ref m_object);
		}
		/// <summary>
		/// Both branches end in Dispose_local, so the native map is deleted whether disposal came
		/// from Dispose() or not.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
		{
			if (disposing)
			{
				// dispose managed resources
				Dispose_impl();
			}
			else
			{
				// cleanup if user forgot to call Dispose
				Dispose_local();
			}
		}

		public void Dispose()
		{
			// SuppressFinalize runs only after the native delete has been requested.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		unsafe Alamo.Map* m_object;
	}
	#endregion
}
