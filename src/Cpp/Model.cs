using System;
using System.Runtime.InteropServices;
using Alamo;

namespace Alamo.CLI
{
	public unsafe class Model : IDisposable
	{
		public FileFormat Format
		{
			get
			{
				return (FileFormat) m_object->Format;
			}
		}
		public Bone[] Bones
		{
			get
			{
				return m_bones;
			}
		}
		public Mesh[] Meshes
		{
			get
			{
				return m_meshes;
			}
		}
		public Light[] Lights
		{
			get
			{
				return m_lights;
			}
		}
		public Proxy[] Proxies
		{
			get
			{
				return m_proxies;
			}
		}
		public Dazzle[] Dazzles
		{
			get
			{
				return m_dazzles;
			}
		}

		#region Types

		public enum FileFormat
		{
			Unknown = 0,
			Format1 = 1,
			Format2 = 2,
		};

		public enum LightType
		{
			Omni = 0,
			Directional = 1,
			Spot = 2,
		}

		public class Bone
		{
			public int Index;
			public Bone Parent;

			public string Name;
			public bool Visible;
			public BillboardType Billboard;

			public Matrix RelTransform;
			public Matrix AbsTransform;
		}

		public class Mesh
		{
			public Bone Bone;
			public string Name;
			public BoundingBox Bounds;
			public bool Visible;
			public bool Collidable;

			public SubMesh[] Submeshes;
		}

		public class SubMesh
		{
			public MaterialDesc Material;
			public string VertexFormat;
			public Vertex[] Vertices;
			public Face[] Faces;

			public int[] Skin;
		}

		public struct Face
		{
			public int Vertex0, Vertex1, Vertex2;
		}

		public struct Light
		{
			public Bone Bone;
			public string Name;
			public LightType Type;
			public System.Drawing.Color Color;
			public float Intensity;

			public float FarAttenuationEnd;
			public float FarAttenuationStart;
			public float HotspotSize;
			public float FalloffSize;
		}
		public struct Proxy
		{
			public Bone Bone;
			public string Name;
			public bool Visible;
			public bool AltDecreaseStayHidden;

			public Mesh Mesh;
		}
		public struct Dazzle
		{
			public Bone Bone;
			public Vector3 Position;
			public System.Drawing.Color Color;
			public string Name;
			public string Texture;
			public double Radius;
			public double Phase;
			public double Bias;
			public double Frequency;
			public bool NightOnly;
			public bool Visible;
			public bool Colorize;
			public int TexX;
			public int TexY;
			public int TexSize;
		}

		#endregion

		#region Data

		public static uint MAX_NUM_SKIN_BONES = 24;

		private Alamo.Model* m_object;
		
		private Bone[] m_bones;
		private Mesh[] m_meshes;
		private Light[] m_lights;
		private Proxy[] m_proxies;
		private Dazzle[] m_dazzles;

		#endregion

		#region Dispose

		private void Dispose_impl()
		{
			Dispose_local();
		}
		private unsafe void Dispose_local()
		{
            Alamo.Model.Delete(ref m_object);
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
	}
}
