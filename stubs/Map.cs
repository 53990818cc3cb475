// Stand-in for the native Alamo engine, which is not here: a map, its properties and environments.
namespace Alamo
{
	public unsafe struct Map : IFree
	{
		#region Types

		public struct Properties
		{
			public uint NumPatchesHorz;
			public uint NumPatchesVert;
		}

		#endregion

		public static Properties* GetProperties(Map* map)
		{
			return &map->Props;
		}
		public static uint GetNumEnvironments(Map* map)
		{
			return map->Environments.size();
		}
		public static Environment* GetEnvironment(Map* map, uint i)
		{
			return map->Environments.at(i);
		}
		public static void DeleteEnvironment(Map* map, uint i)
		{
			map->Environments.RemoveAt(i);
		}
		public static void Delete(ref Map* map)
		{
			Heap.Delete(ref map);
		}

		public void Free()
		{
			Environments.Free();
		}

		#region Data

		public Properties Props;
		public List<Environment> Environments;

		#endregion
	}
}
