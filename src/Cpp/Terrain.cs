/*
 * Wraps a native terrain pointer, forwarding size, height and bounds queries to Alamo.Terrain
 * functions. Layer settings are copied into managed Layer objects on request. Dispose passes the
 * pointer to Alamo.Terrain.Delete.
 */
using System;
using System.Runtime.InteropServices;

namespace Alamo.CLI
{
	#region Terrain

	public class Terrain : IDisposable
	{
		public static uint NUM_VERTICES_PER_PATCH = 31;
		public static uint NUM_LAYERS = 64;
		public static uint NUM_UNITS_PER_VERTEX = 20;


		public class Layer
		{
			public string ColorTexture;
			public string NormalTexture;
			public double ZAngle;
			public double Tilt;
			public double Scale;
			public bool HardEdge;
			public System.Drawing.Color Diffuse;
			public System.Drawing.Color Specular;


			public unsafe Layer(Alamo.Terrain.Layer* native)
			{
				// Texture names are copied into managed strings, so a Layer stays readable after
				// the native layer changes.
				ColorTexture = new string(native->ColorTexture.c_str());
				NormalTexture = new string(native->NormalTexture.c_str());
				ZAngle = native->ZAngle;
				Tilt = native->Tilt;
				Scale = native->Scale;
				HardEdge = native->HardEdge;
				Diffuse = native->Diffuse;
				Specular = native->Specular;
			}
		}

		#region .ctors

		public unsafe Terrain(Alamo.Terrain* native)
		{
			m_object = native;
		}

		#endregion

		public unsafe float GetHeight(double x, double y)
		{
			// Both coordinates are narrowed from double to float before the call, so precision
			// beyond float is lost.
			return Alamo.Terrain.GetHeight(m_object, (float) x, (float) y);
		}
		public unsafe BoundingBox GetBounds()
		{
			return new BoundingBox(Alamo.Terrain.GetBounds(m_object));
		}

		public unsafe int GetNumPatchesHorz()
		{
			return (int) Alamo.Terrain.GetNumPatchesHorz(m_object);
		}
		public unsafe int GetNumPatchesVert()
		{
			return (int) Alamo.Terrain.GetNumPatchesVert(m_object);
		}
		public unsafe int GetNumVerticesHorz()
		{
			return (int) Alamo.Terrain.GetNumVerticesHorz(m_object);
		}
		public unsafe int GetNumVerticesVert()
		{
			return (int) Alamo.Terrain.GetNumVerticesVert(m_object);
		}
		public int GetNumLayers()
		{
			// Returns the fixed NUM_LAYERS constant, 64, without asking the native terrain.
			return (int) NUM_LAYERS;
		}
		public unsafe Layer GetLayer(int i)
		{
			// GetLayer gives a pointer to the first layer; adding i steps over i whole native
			// layers, so the layers are read as one contiguous array.
			return new Layer(Alamo.Terrain.GetLayer(m_object) + i);
		}

		#region Dispose

		private void Dispose_impl()
		{
			Dispose_local();
		}
		private unsafe void Dispose_local()
		{
            Alamo.Terrain.Delete(ref m_object);
		}
		/// <summary>
		/// Both branches reach Dispose_local, so the native terrain is deleted either way.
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
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		public unsafe Alamo.Terrain* m_object;
	}
	#endregion
}
