/*
 * Builds a managed copy of a native model's bones, meshes and their submeshes, lights, proxies and
 * dazzles in one constructor pass. It keeps the native pointer for Format and for Dispose. Bones
 * are built first because each of the other parts refers to a bone by index into the bone list.
 * Proxies come after meshes because they refer to meshes the same way. The array properties return
 * the internal arrays themselves, so a caller who changes an element changes what later callers
 * see.
 */
using System;
using System.Runtime.InteropServices;
using Alamo;

namespace Alamo.CLI
{
	public unsafe class Model : IDisposable
	{
		/// <summary>
		/// Read from the native model on each access, unlike the other properties, which return
		/// data copied in the constructor.
		/// </summary>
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

		/// <summary>
		/// Index is the bone's position in Bones; Parent is null for a root bone.
		/// </summary>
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
			/// <summary>
			/// Allocates each array at the size of its native vector and then fills it element by
			/// element; an empty native vector gives an empty array.
			/// </summary>
			public static SubMesh FromNative(Alamo.Model.SubMesh* native)
			{
				var s = new SubMesh
				{
					Material = new MaterialDesc(&native->Material),
					VertexFormat = new string(native->VertexFormat.c_str()),
					Vertices = new Vertex[native->Vertices.size()],
					Faces = new Face[native->Faces.size()],
					Skin = new int[native->Skin.size()],
				};
				for (int i = 0; i != s.Vertices.Length; ++i)
				{
					var v = native->Vertices.at((uint) i);
					s.Vertices[i] = new Vertex
					{
						Position = new Vector3(&v->Position),
						Normal = new Vector3(&v->Normal),
						TexCoord = new Vector2(&v->TexCoord),
						Tangent = new Vector3(&v->Tangent),
						Binormal = new Vector3(&v->Binormal),
						Color = v->Color,
						BoneIndex0 = v->BoneIndex0,
						BoneIndex1 = v->BoneIndex1,
						BoneIndex2 = v->BoneIndex2,
						BoneIndex3 = v->BoneIndex3,
						BoneWeight0 = v->BoneWeight0,
						BoneWeight1 = v->BoneWeight1,
						BoneWeight2 = v->BoneWeight2,
						BoneWeight3 = v->BoneWeight3,
					};
				}
				for (int i = 0; i != s.Faces.Length; ++i)
				{
					var f = native->Faces.at((uint) i);
					// Face entries are vertex indices copied as they are; nothing checks them
					// against the vertex count.
					s.Faces[i] = new Face { Vertex0 = f->Vertex0, Vertex1 = f->Vertex1, Vertex2 = f->Vertex2 };
				}
				for (int i = 0; i != s.Skin.Length; ++i)
				{
					s.Skin[i] = *native->Skin.at((uint) i);
				}
				return s;
			}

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

		#region .ctors

		public Model(Alamo.Model* native)
		{
			m_object = native;

			m_bones = new Bone[native->Bones.size()];
			for (int i = 0; i != m_bones.Length; ++i)
			{
				var b = native->Bones.at((uint) i);
				m_bones[i] = new Bone
				{
					Index = i,
					Name = new string(b->Name.c_str()),
					Visible = b->Visible,
					Billboard = (BillboardType) b->Billboard,
					RelTransform = new Matrix(&b->RelTransform),
					AbsTransform = new Matrix(&b->AbsTransform),
				};
			}
			// A second pass is needed because a bone's parent may come later in the list and would
			// not exist yet during the first loop. A negative parent index marks a root.
			for (int i = 0; i != m_bones.Length; ++i)
			{
				int parent = native->Bones.at((uint) i)->Parent;
				m_bones[i].Parent = (parent < 0) ? null : m_bones[parent];
			}

			m_meshes = new Mesh[native->Meshes.size()];
			for (int i = 0; i != m_meshes.Length; ++i)
			{
				var m = native->Meshes.at((uint) i);
				m_meshes[i] = new Mesh
				{
					Bone = m_bones[m->Bone],
					Name = new string(m->Name.c_str()),
					Bounds = new BoundingBox(&m->Bounds),
					Visible = m->Visible,
					Collidable = m->Collidable,
					Submeshes = new SubMesh[m->Submeshes.size()],
				};
				for (int j = 0; j != m_meshes[i].Submeshes.Length; ++j)
				{
					// Submeshes are converted through SubMesh.FromNative in native order.
					m_meshes[i].Submeshes[j] = SubMesh.FromNative(m->Submeshes.at((uint) j));
				}
			}

			m_lights = new Light[native->Lights.size()];
			for (int i = 0; i != m_lights.Length; ++i)
			{
				var l = native->Lights.at((uint) i);
				m_lights[i] = new Light
				{
					Bone = m_bones[l->Bone],
					Name = new string(l->Name.c_str()),
					Type = (LightType) l->Type,
					Color = l->Color,
					Intensity = l->Intensity,
					FarAttenuationEnd = l->FarAttenuationEnd,
					FarAttenuationStart = l->FarAttenuationStart,
					HotspotSize = l->HotspotSize,
					FalloffSize = l->FalloffSize,
				};
			}

			m_proxies = new Proxy[native->Proxies.size()];
			for (int i = 0; i != m_proxies.Length; ++i)
			{
				var p = native->Proxies.at((uint) i);
				m_proxies[i] = new Proxy
				{
					Bone = m_bones[p->Bone],
					Name = new string(p->Name.c_str()),
					Visible = p->Visible,
					AltDecreaseStayHidden = p->AltDecreaseStayHidden,
					Mesh = (p->Mesh < 0) ? null : m_meshes[p->Mesh],
				};
			}

			m_dazzles = new Dazzle[native->Dazzles.size()];
			for (int i = 0; i != m_dazzles.Length; ++i)
			{
				var d = native->Dazzles.at((uint) i);
				m_dazzles[i] = new Dazzle
				{
					Bone = m_bones[d->Bone],
					Position = new Vector3(&d->Position),
					Color = d->Color,
					Name = new string(d->Name.c_str()),
					Texture = new string(d->Texture.c_str()),
					Radius = d->Radius,
					Phase = d->Phase,
					Bias = d->Bias,
					Frequency = d->Frequency,
					NightOnly = d->NightOnly,
					Visible = d->Visible,
					Colorize = d->Colorize,
					TexX = d->TexX,
					TexY = d->TexY,
					TexSize = d->TexSize,
				};
			}
		}

		#endregion

		#region Data

		public static uint MAX_NUM_SKIN_BONES = 24;

		/// <summary>
		/// This is the only link back to native memory after construction; Format and disposal use
		/// it.
		/// </summary>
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
		/// <summary>
		/// Both branches reach Dispose_local, which passes the native model to Alamo.Model.Delete.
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
	}
}
