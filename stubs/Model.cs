// Stand-in for the native Alamo engine, which is not here: a model's bones, meshes, lights,
// proxies and dazzles, as the engine holds them once a model file is loaded.
namespace Alamo
{
	public struct Model : IFree
	{
		#region Types

		public struct Bone : IFree
		{
			public String Name;
			public int Parent;		// index of the parent bone, -1 for none
			public bool Visible;
			public int Billboard;
			public Matrix RelTransform;
			public Matrix AbsTransform;

			public void Free()
			{
				Name.Free();
			}
		}

		public struct Vertex
		{
			public Vector3 Position;
			public Vector3 Normal;
			public Vector2 TexCoord;
			public Vector3 Tangent;
			public Vector3 Binormal;
			public RGBA Color;
			public byte BoneIndex0, BoneIndex1, BoneIndex2, BoneIndex3;
			public float BoneWeight0, BoneWeight1, BoneWeight2, BoneWeight3;
		}

		public struct Face
		{
			public int Vertex0, Vertex1, Vertex2;
		}

		public struct SubMesh : IFree
		{
			public MaterialDesc Material;
			public String VertexFormat;
			public List<Vertex> Vertices;
			public List<Face> Faces;
			public List<int> Skin;

			public void Free()
			{
				Material.Free();
				VertexFormat.Free();
				Vertices.Free();
				Faces.Free();
				Skin.Free();
			}
		}

		public struct Mesh : IFree
		{
			public int Bone;
			public String Name;
			public BoundingBox Bounds;
			public bool Visible;
			public bool Collidable;
			public List<SubMesh> Submeshes;

			public void Free()
			{
				Name.Free();
				Submeshes.Free();
			}
		}

		public struct Light : IFree
		{
			public int Bone;
			public String Name;
			public int Type;
			public RGBA Color;
			public float Intensity;
			public float FarAttenuationEnd;
			public float FarAttenuationStart;
			public float HotspotSize;
			public float FalloffSize;

			public void Free()
			{
				Name.Free();
			}
		}

		public struct Proxy : IFree
		{
			public int Bone;
			public String Name;
			public bool Visible;
			public bool AltDecreaseStayHidden;
			public int Mesh;		// index of the mesh, -1 for none

			public void Free()
			{
				Name.Free();
			}
		}

		public struct Dazzle : IFree
		{
			public int Bone;
			public Vector3 Position;
			public RGBA Color;
			public String Name;
			public String Texture;
			public float Radius;
			public float Phase;
			public float Bias;
			public float Frequency;
			public bool NightOnly;
			public bool Visible;
			public bool Colorize;
			public int TexX;
			public int TexY;
			public int TexSize;

			public void Free()
			{
				Name.Free();
				Texture.Free();
			}
		}

		#endregion

		public static unsafe void Delete(ref Model* model)
		{
			Heap.Delete(ref model);
		}

		public void Free()
		{
			Bones.Free();
			Meshes.Free();
			Lights.Free();
			Proxies.Free();
			Dazzles.Free();
		}

		#region Data

		public int Format;
		public List<Bone> Bones;
		public List<Mesh> Meshes;
		public List<Light> Lights;
		public List<Proxy> Proxies;
		public List<Dazzle> Dazzles;

		#endregion
	}
}
