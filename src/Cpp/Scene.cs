/*
 * Thinly owns a native scene pointer: each method forwards to the matching Alamo.Scene function,
 * and Dispose passes the pointer to Alamo.Scene.Delete.
 */
using System;
using System.Runtime.InteropServices;
using Alamo;

namespace Alamo.CLI
{
	#region Scene

	public class Scene : IDisposable
	{
		public unsafe void SetTerrain(Terrain terrain)
		{
			Alamo.Scene.SetTerrain(m_object, terrain.m_object);
		}
		public unsafe Terrain GetTerrain()
		{
			// Wraps the returned pointer in a new Terrain on each call. Disposing that wrapper
			// runs Alamo.Terrain.Delete on the same native terrain.
			return new Terrain(Alamo.Scene.GetTerrain(m_object));
		}
		public unsafe void Update()
		{
            Alamo.Scene.Update(m_object);
		}

		#region Dispose

		private void Dispose_impl()
		{
			Dispose_local();
		}
		private unsafe void Dispose_local()
		{
            Alamo.Scene.Delete(ref m_object);
		}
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
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		public unsafe Alamo.Scene* m_object;
	}
	#endregion
}
