// Plays the engine's part: builds native objects in the stand-in of the Alamo engine,
// then prints what the Alamo.CLI wrappers read from them.
using System;
using Alamo;
using CLI = Alamo.CLI;

unsafe
{
	Map* nativeMap = Heap.New<Map>();
	nativeMap->Props.NumPatchesHorz = 2;
	nativeMap->Props.NumPatchesVert = 1;
	Alamo.Environment* day = nativeMap->Environments.Add();
	day->Name = Alamo.String.From("Day");
	day->Lighting.Sun.Direction = new Vector3(0, 0.6f, 0.8f);
	day->Lighting.Sun.Color = new RGBA(255, 240, 200, 255);
	day->Wind.Speed = 30;
	Alamo.Environment* night = nativeMap->Environments.Add();
	night->Name = Alamo.String.From("Night");
	night->Lighting.Sun.Direction = new Vector3(0, 0, -1);
	night->Lighting.Sun.Color = new RGBA(40, 40, 90, 255);
	night->Wind.Speed = 5;

	using (var map = new CLI.Map(nativeMap))
	{
		var properties = map.GetProperties();
		Console.WriteLine($"Map: {properties.NumPatchesHorz} x {properties.NumPatchesVert} patches, {map.GetNumEnvironments()} environments");
		for (int i = 0; i != map.GetNumEnvironments(); ++i)
		{
			var env = map.GetEnvironment(i);
			var sun = env.Lighting.Sun;
			Console.WriteLine($"  {env.Name}: sun from ({sun.Direction.X:0.##}, {sun.Direction.Y:0.##}, {sun.Direction.Z:0.##}) colour {sun.Color.R},{sun.Color.G},{sun.Color.B}, wind {env.Wind.Speed}");
		}
	}

	Terrain* nativeTerrain = Terrain.Create(2, 1);
	Terrain.SetHeight(nativeTerrain, 10, 5, 120);
	Terrain.GetLayer(nativeTerrain)->ColorTexture = Alamo.String.From("Sand.dds");
	using var terrain = new CLI.Terrain(nativeTerrain);
	var scene = new CLI.Scene { m_object = Heap.New<Scene>() };
	scene.SetTerrain(terrain);
	scene.Update();

	var seen = scene.GetTerrain();
	var bounds = seen.GetBounds();
	Console.WriteLine($"Scene terrain: {seen.GetNumVerticesHorz()} x {seen.GetNumVerticesVert()} vertices, height at (200, 100) = {seen.GetHeight(200, 100)}");
	Console.WriteLine($"  bounds ({bounds.Min.X}, {bounds.Min.Y}, {bounds.Min.Z}) to ({bounds.Max.X}, {bounds.Max.Y}, {bounds.Max.Z}), layer 0: {seen.GetLayer(0).ColorTexture}");
	Console.WriteLine($"  scene updated {scene.m_object->NumUpdates} time(s)");
	scene.Dispose();
}
