/*
 * Checks the Map wrapper over a native map built with Heap.New. It reads and writes back the patch
 * counts, counts and reads environments by index, and deletes one environment. After Dispose, the
 * wrapper must throw on use.
 */
using System;
using Xunit;

namespace Alamo.CLI.Tests
{
	public class MapTests
	{
		[Fact]
		public unsafe void ReadsAndWritesNativeProperties()
		{
			Alamo.Map* native = Heap.New<Alamo.Map>();
			native->Props.NumPatchesHorz = 4;
			native->Props.NumPatchesVert = 2;
			using var map = new Map(native);

			var properties = map.GetProperties();
			Assert.Equal(4u, properties.NumPatchesHorz);
			Assert.Equal(2u, properties.NumPatchesVert);

			properties.NumPatchesHorz = 8;
			// ToNative writes the managed properties back through the pointer from
			// Alamo.Map.GetProperties. The check on NumPatchesVert expects the field left
			// untouched to come back as 2.
			properties.ToNative(Alamo.Map.GetProperties(native));
			Assert.Equal(8u, native->Props.NumPatchesHorz);
			Assert.Equal(2u, native->Props.NumPatchesVert);
		}

		[Fact]
		public unsafe void DeletingAnEnvironmentShiftsTheRestDown()
		{
			Alamo.Map* native = Heap.New<Alamo.Map>();
			foreach (var name in new[] { "Day", "Night", "Dusk" })
				native->Environments.Add()->Name = Alamo.String.From(name);
			// This map is built without using, so the test can call Dispose itself and then check
			// that the wrapper fails afterwards.
			var map = new Map(native);

			Assert.Equal(3, map.GetNumEnvironments());
			Assert.Equal("Night", map.GetEnvironment(1).Name);

			// Deleting index 0 of Day, Night, Dusk is expected to leave Night at 0 and Dusk at 1,
			// with the count falling from 3 to 2.
			map.DeleteEnvironment(0);
			Assert.Equal(2, map.GetNumEnvironments());
			Assert.Equal("Night", map.GetEnvironment(0).Name);
			Assert.Equal("Dusk", map.GetEnvironment(1).Name);

			map.Dispose();
			// the wrapper no longer points at the freed map
			Assert.Throws<NullReferenceException>(() => map.GetNumEnvironments());
		}
	}
}
