// Stand-in for the native Alamo engine, which is not here: a terrain keeps a height per vertex,
// vertices NUM_UNITS_PER_VERTEX apart, and NUM_LAYERS texture layers; it renders nothing.
using System;
using System.Runtime.InteropServices;

namespace Alamo
{
	public unsafe struct Terrain : IFree
	{
		#region Types

		public struct Layer : IFree
		{
			public String ColorTexture;
			public String NormalTexture;
			public float ZAngle;
			public float Tilt;
			public float Scale;
			public bool HardEdge;
			public RGBA Diffuse;
			public RGBA Specular;

			public void Free()
			{
				ColorTexture.Free();
				NormalTexture.Free();
			}
		}

		#endregion

		public static Terrain* Create(uint numPatchesHorz, uint numPatchesVert)
		{
			Terrain* terrain = Heap.New<Terrain>();
			terrain->NumPatchesHorz = numPatchesHorz;
			terrain->NumPatchesVert = numPatchesVert;
			terrain->Heights = (float*) NativeMemory.AllocZeroed(GetNumVerticesHorz(terrain) * GetNumVerticesVert(terrain), sizeof(float));
			terrain->Layers = (Layer*) NativeMemory.AllocZeroed(CLI.Terrain.NUM_LAYERS, (nuint) sizeof(Layer));
			return terrain;
		}

		public static uint GetNumPatchesHorz(Terrain* terrain)
		{
			return terrain->NumPatchesHorz;
		}
		public static uint GetNumPatchesVert(Terrain* terrain)
		{
			return terrain->NumPatchesVert;
		}
		public static uint GetNumVerticesHorz(Terrain* terrain)
		{
			return terrain->NumPatchesHorz * CLI.Terrain.NUM_VERTICES_PER_PATCH;
		}
		public static uint GetNumVerticesVert(Terrain* terrain)
		{
			return terrain->NumPatchesVert * CLI.Terrain.NUM_VERTICES_PER_PATCH;
		}

		public static void SetHeight(Terrain* terrain, uint x, uint y, float height)
		{
			terrain->Heights[y * GetNumVerticesHorz(terrain) + x] = height;
		}
		// The height of the vertex nearest to (x, y), in world units.
		public static float GetHeight(Terrain* terrain, float x, float y)
		{
			uint vx = (uint) MathF.Round(x / CLI.Terrain.NUM_UNITS_PER_VERTEX);
			uint vy = (uint) MathF.Round(y / CLI.Terrain.NUM_UNITS_PER_VERTEX);
			return terrain->Heights[vy * GetNumVerticesHorz(terrain) + vx];
		}
		public static BoundingBox* GetBounds(Terrain* terrain)
		{
			uint count = GetNumVerticesHorz(terrain) * GetNumVerticesVert(terrain);
			float min = terrain->Heights[0], max = terrain->Heights[0];
			for (uint i = 1; i < count; ++i)
			{
				min = MathF.Min(min, terrain->Heights[i]);
				max = MathF.Max(max, terrain->Heights[i]);
			}
			terrain->Bounds.Min = new Vector3(0, 0, min);
			terrain->Bounds.Max = new Vector3(
				(GetNumVerticesHorz(terrain) - 1) * CLI.Terrain.NUM_UNITS_PER_VERTEX,
				(GetNumVerticesVert(terrain) - 1) * CLI.Terrain.NUM_UNITS_PER_VERTEX,
				max);
			return &terrain->Bounds;
		}
		public static Layer* GetLayer(Terrain* terrain)
		{
			return terrain->Layers;
		}
		public static void Delete(ref Terrain* terrain)
		{
			Heap.Delete(ref terrain);
		}

		public void Free()
		{
			for (uint i = 0; i != CLI.Terrain.NUM_LAYERS; ++i)
				Layers[i].Free();
			NativeMemory.Free(Layers);
			NativeMemory.Free(Heights);
		}

		#region Data

		public uint NumPatchesHorz;
		public uint NumPatchesVert;
		public float* Heights;
		public Layer* Layers;
		public BoundingBox Bounds;

		#endregion
	}
}
