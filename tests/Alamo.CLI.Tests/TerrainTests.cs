/*
 * Checks the Terrain wrapper over a native terrain: patch and vertex counts, height lookup in
 * world units, the bounding box over every height, and reading one texture layer. It then checks
 * that a Scene wrapper hands back the same native terrain it was given and passes its updates
 * through. Both wrappers are expected to set m_object to null on Dispose.
 */
using System.Drawing;
using Xunit;

namespace Alamo.CLI.Tests
{
	public class TerrainTests
	{
		[Fact]
		public unsafe void ReadsHeightsBoundsCountsAndLayers()
		{
			// 2 x 1 patches: 62 x 31 vertices, 20 units apart
			Alamo.Terrain* native = Alamo.Terrain.Create(2, 1);
			// At 20 units per vertex, vertex (3, 2) sits at world (60, 40), and (61, 30) is the
			// far corner at (1220, 600). The GetHeight calls below read these points back.
			Alamo.Terrain.SetHeight(native, 3, 2, 50);
			Alamo.Terrain.SetHeight(native, 61, 30, -10);
			// GetLayer gives the start of the layer array, so + 5 addresses layer 5, which
			// GetLayer(5) reads back below.
			Alamo.Terrain.Layer* layer = Alamo.Terrain.GetLayer(native) + 5;
			layer->ColorTexture = Alamo.String.From("Grass.dds");
			layer->NormalTexture = Alamo.String.From("Grass_B.dds");
			layer->ZAngle = 30;
			layer->Tilt = 15;
			layer->Scale = 2;
			layer->HardEdge = true;
			layer->Diffuse = new RGBA(100, 150, 200, 255);
			layer->Specular = new RGBA(1, 2, 3, 4);
			var terrain = new Terrain(native);

			Assert.Equal(2, terrain.GetNumPatchesHorz());
			Assert.Equal(1, terrain.GetNumPatchesVert());
			Assert.Equal(62, terrain.GetNumVerticesHorz());
			Assert.Equal(31, terrain.GetNumVerticesVert());

			Assert.Equal(50, terrain.GetHeight(60, 40));
			// GetHeight(40, 60) lands on vertex (2, 3), which was never set, so its height stays 0
			// from the zeroed allocation.
			Assert.Equal(0, terrain.GetHeight(40, 60));
			Assert.Equal(-10, terrain.GetHeight(1220, 600));

			var bounds = terrain.GetBounds();
			// The lowest height is -10 and the highest is 50. Max X and Y are (62 - 1) × 20 = 1220
			// and (31 - 1) × 20 = 600.
			Assert.Equal(new Vector3(0, 0, -10), bounds.Min);
			Assert.Equal(new Vector3(1220, 600, 50), bounds.Max);

			Assert.Equal(64, terrain.GetNumLayers());
			var read = terrain.GetLayer(5);
			Assert.Equal("Grass.dds", read.ColorTexture);
			Assert.Equal("Grass_B.dds", read.NormalTexture);
			Assert.Equal(30, read.ZAngle);
			Assert.Equal(15, read.Tilt);
			Assert.Equal(2, read.Scale);
			Assert.True(read.HardEdge);
			Assert.Equal(Color.FromArgb(255, 100, 150, 200), read.Diffuse);
			Assert.Equal(Color.FromArgb(4, 1, 2, 3), read.Specular);
			// Layer 6 was never filled, so its texture pointer is null, and the test expects it to
			// read as an empty string.
			Assert.Equal("", terrain.GetLayer(6).ColorTexture);

			terrain.Dispose();
			Assert.True(terrain.m_object == null);
		}

		[Fact]
		public unsafe void SceneHandsBackItsTerrainAndUpdates()
		{
			Alamo.Terrain* nativeTerrain = Alamo.Terrain.Create(1, 1);
			// Vertex (1, 0) sits at world (20, 0), which is read back below through the terrain
			// the scene returns.
			Alamo.Terrain.SetHeight(nativeTerrain, 1, 0, 7);
			var terrain = new Terrain(nativeTerrain);
			// The scene wrapper is handed a fresh, zeroed native scene directly through m_object.
			var scene = new Scene { m_object = Heap.New<Alamo.Scene>() };

			scene.SetTerrain(terrain);
			var got = scene.GetTerrain();
			Assert.True(got.m_object == nativeTerrain);
			Assert.Equal(7, got.GetHeight(20, 0));

			scene.Update();
			scene.Update();
			// Two Update calls are expected to reach the native scene, which counts them.
			Assert.Equal(2u, scene.m_object->NumUpdates);

			scene.Dispose();
			Assert.True(scene.m_object == null);
			// The terrain gets its own Dispose after the scene's.
			terrain.Dispose();
		}
	}
}
