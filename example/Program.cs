// Plays the engine's part: builds native objects in the stand-in of the Alamo engine,
// then prints what the Alamo.CLI wrappers read from them.
using System;
using Alamo;
using CLI = Alamo.CLI;

unsafe
{
	// Builds a native map of 2 by 1 patches holding two environments, Day and Night, each with its
	// own sun direction, sun colour and wind speed.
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

	// The wrapper is handed the native pointer and disposed when the block ends; the loop asks for
	// the environment count on each pass and prints one line per environment.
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

	// Creates a 2 by 1 native terrain, calls SetHeight with 10, 5 and 120, and names the first
	// layer's colour texture before wrapping it.
	Terrain* nativeTerrain = Terrain.Create(2, 1);
	Terrain.SetHeight(nativeTerrain, 10, 5, 120);
	Terrain.GetLayer(nativeTerrain)->ColorTexture = Alamo.String.From("Sand.dds");
	using var terrain = new CLI.Terrain(nativeTerrain);
	// The scene wrapper gets its native object by setting m_object directly, and it is disposed
	// explicitly at the end of the block instead of through using.
	var scene = new CLI.Scene { m_object = Heap.New<Scene>() };
	scene.SetTerrain(terrain);
	// Update is called once, after the terrain is attached; the NumUpdates line below prints the
	// count the native scene recorded.
	scene.Update();

	// Reads the terrain back through the scene rather than through the original wrapper, then
	// prints vertex counts, the height sample at (200, 100), the bounds and layer 0's texture.
	var seen = scene.GetTerrain();
	var bounds = seen.GetBounds();
	Console.WriteLine($"Scene terrain: {seen.GetNumVerticesHorz()} x {seen.GetNumVerticesVert()} vertices, height at (200, 100) = {seen.GetHeight(200, 100)}");
	Console.WriteLine($"  bounds ({bounds.Min.X}, {bounds.Min.Y}, {bounds.Min.Z}) to ({bounds.Max.X}, {bounds.Max.Y}, {bounds.Max.Z}), layer 0: {seen.GetLayer(0).ColorTexture}");
	Console.WriteLine($"  scene updated {scene.m_object->NumUpdates} time(s)");
	scene.Dispose();
}

unsafe
{
	// Builds a native model with two bones, Hull as the root (parent -1) and Turret parented to
	// bone 0, plus one mesh attached to bone 1 that holds a single submesh.
	Alamo.Model* nativeModel = Heap.New<Alamo.Model>();
	nativeModel->Format = 2;
	var hull = nativeModel->Bones.Add();
	hull->Name = Alamo.String.From("Hull");
	hull->Parent = -1;
	var turret = nativeModel->Bones.Add();
	turret->Name = Alamo.String.From("Turret");
	turret->Parent = 0;
	// Sets element 14 of Turret's relative transform to 2; the bone offset printed below is
	// GetTranslation().Z of this transform.
	turret->RelTransform.M[14] = 2;
	var mesh = nativeModel->Meshes.Add();
	mesh->Bone = 1;
	mesh->Name = Alamo.String.From("TurretMesh");
	mesh->Bounds.Max = new Vector3(1, 1, 0.5f);
	var sub = mesh->Submeshes.Add();
	sub->Material.Shader = Alamo.String.From("MeshGloss.fx");
	sub->VertexFormat = Alamo.String.From("alD3dVertNU2");
	// Three vertices and one face indexing 0, 1 and 2 form a single triangle.
	sub->Vertices.Add()->Position = new Vector3(0, 0, 0);
	sub->Vertices.Add()->Position = new Vector3(1, 0, 0);
	sub->Vertices.Add()->Position = new Vector3(0, 1, 0);
	*sub->Faces.Add() = new Alamo.Model.Face { Vertex0 = 0, Vertex1 = 1, Vertex2 = 2 };

	// Bones and Meshes are read as arrays; a bone whose Parent is null prints "none", and each
	// mesh's Bone is printed by name.
	using var model = new CLI.Model(nativeModel);
	Console.WriteLine($"Model: {model.Format}, {model.Bones.Length} bones, {model.Meshes.Length} mesh(es)");
	foreach (var bone in model.Bones)
		Console.WriteLine($"  bone {bone.Index} {bone.Name}, parent {bone.Parent?.Name ?? "none"}, offset {bone.RelTransform.GetTranslation().Z}");
	foreach (var m in model.Meshes)
	{
		Console.WriteLine($"  mesh {m.Name} on bone {m.Bone.Name}, bounds up to ({m.Bounds.Max.X}, {m.Bounds.Max.Y}, {m.Bounds.Max.Z})");
		foreach (var s in m.Submeshes)
			Console.WriteLine($"    submesh: {s.Material.Shader}, {s.VertexFormat}, {s.Vertices.Length} vertices, {s.Faces.Length} face(s)");
	}
}
