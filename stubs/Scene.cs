// Stand-in for the native Alamo engine, which is not here: a scene holds a terrain and
// counts its updates; it renders nothing.
namespace Alamo
{
	public unsafe struct Scene
	{
		public static void SetTerrain(Scene* scene, Terrain* terrain)
		{
			scene->Terrain = terrain;
		}
		public static Terrain* GetTerrain(Scene* scene)
		{
			return scene->Terrain;
		}
		public static void Update(Scene* scene)
		{
			++scene->NumUpdates;
		}
		public static void Delete(ref Scene* scene)
		{
			Heap.Delete(ref scene);
		}

		#region Data

		public Terrain* Terrain;
		public uint NumUpdates;

		#endregion
	}
}
