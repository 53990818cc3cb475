/*
 * Builds a native model with two bones, one mesh holding one submesh, one light, two proxies and
 * one dazzle, then wraps it in Model. Each bone or mesh index the test checks must come back as
 * the very same wrapper object found in Bones or Meshes, and -1 must come back as null. Enums
 * stored as plain ints must read back as their named values. Disposing the model at the end must
 * leave the wrapper unusable.
 */
using System;
using System.Drawing;
using Xunit;

namespace Alamo.CLI.Tests
{
	public class ModelTests
	{
		[Fact]
		public unsafe void ReadsANativeModelWithItsLinks()
		{
			Alamo.Model* native = Heap.New<Alamo.Model>();
			native->Format = 2;
			var root = native->Bones.Add();
			root->Name = Alamo.String.From("Root");
			// Parent -1 marks the root, and the test expects it to read back as a null Parent.
			root->Parent = -1;
			root->Visible = true;
			// In the row-major layout, M[12] is row 3, column 0, the X of the translation, so
			// RelTransform.GetTranslation().X is expected to be 5. M[13] below is the
			// translation's Y.
			root->RelTransform.M[12] = 5;
			var turret = native->Bones.Add();
			turret->Name = Alamo.String.From("Turret");
			turret->Parent = 0;
			// Billboard is stored as an int, so the enum is cast on the way in and expected back
			// as BillboardType.ZAxisView.
			turret->Billboard = (int) BillboardType.ZAxisView;
			turret->AbsTransform.M[13] = 7;

			var mesh = native->Meshes.Add();
			mesh->Bone = 1;
			mesh->Name = Alamo.String.From("TurretMesh");
			mesh->Bounds.Max = new Alamo.Vector3(1, 2, 3);
			mesh->Collidable = true;
			var sub = mesh->Submeshes.Add();
			sub->Material.Shader = Alamo.String.From("MeshGloss.fx");
			sub->VertexFormat = Alamo.String.From("alD3dVertNU2");
			var v = sub->Vertices.Add();
			v->Position = new Alamo.Vector3(1, 2, 3);
			v->TexCoord = new Alamo.Vector2(0.5f, 0.25f);
			v->Color = new RGBA(10, 20, 30, 255);
			// Only the second bone slot is set. The other indices and weights stay zero, because
			// List.Add clears each new item.
			v->BoneIndex1 = 3;
			v->BoneWeight1 = 0.75f;
			*sub->Faces.Add() = new Alamo.Model.Face { Vertex0 = 0, Vertex1 = 2, Vertex2 = 1 };
			*sub->Skin.Add() = 1;

			var light = native->Lights.Add();
			light->Bone = 0;
			light->Name = Alamo.String.From("Lamp");
			// Type 2 is expected to read back as Model.LightType.Spot.
			light->Type = 2;
			light->Color = new RGBA(255, 128, 0, 255);
			light->HotspotSize = 30;
			var proxy = native->Proxies.Add();
			proxy->Bone = 1;
			proxy->Name = Alamo.String.From("Muzzle");
			proxy->Mesh = 0;
			proxy = native->Proxies.Add();
			proxy->Name = Alamo.String.From("Smoke");
			// Mesh -1 means no mesh, so this proxy's Mesh is expected to be null. The first proxy,
			// with 0, must point to the one mesh.
			proxy->Mesh = -1;
			var dazzle = native->Dazzles.Add();
			dazzle->Bone = 1;
			dazzle->Name = Alamo.String.From("Blink");
			dazzle->Texture = Alamo.String.From("Flare.dds");
			dazzle->Position = new Alamo.Vector3(0, 0, 4);
			dazzle->Frequency = 2;
			dazzle->NightOnly = true;
			dazzle->TexSize = 16;

			// The test never calls Heap.Delete on native; model.Dispose at the end is the last
			// call made on it.
			var model = new Model(native);

			Assert.Equal(Model.FileFormat.Format2, model.Format);
			Assert.Equal(2, model.Bones.Length);
			Assert.Null(model.Bones[0].Parent);
			// Parent is compared by reference: bone 1's parent must be the object at Bones[0]
			// itself, not an equal copy.
			Assert.Same(model.Bones[0], model.Bones[1].Parent);
			// Visible was never set on the turret, and the allocation starts zeroed, so it is
			// expected to be false. The mesh's Visible below is false for the same reason.
			Assert.Equal((1, "Turret", false, BillboardType.ZAxisView), (model.Bones[1].Index, model.Bones[1].Name, model.Bones[1].Visible, model.Bones[1].Billboard));
			Assert.Equal(5, model.Bones[0].RelTransform.GetTranslation().X);
			Assert.Equal(7, model.Bones[1].AbsTransform.GetTranslation().Y);

			var readMesh = Assert.Single(model.Meshes);
			Assert.Same(model.Bones[1], readMesh.Bone);
			Assert.Equal(("TurretMesh", false, true), (readMesh.Name, readMesh.Visible, readMesh.Collidable));
			Assert.Equal(new Vector3(1, 2, 3), readMesh.Bounds.Max);
			var readSub = Assert.Single(readMesh.Submeshes);
			Assert.Equal("MeshGloss.fx", readSub.Material.Shader);
			Assert.Equal("alD3dVertNU2", readSub.VertexFormat);
			var readVertex = Assert.Single(readSub.Vertices);
			Assert.Equal(new Vector3(1, 2, 3), readVertex.Position);
			Assert.Equal(new Vector2(0.5, 0.25), readVertex.TexCoord);
			// RGBA(10, 20, 30, 255) is stored red first, but FromArgb takes alpha first, hence
			// 255, 10, 20, 30.
			Assert.Equal(Color.FromArgb(255, 10, 20, 30), readVertex.Color);
			Assert.Equal((3, 0.75f), (readVertex.BoneIndex1, readVertex.BoneWeight1));
			Assert.Equal(new Model.Face { Vertex0 = 0, Vertex1 = 2, Vertex2 = 1 }, Assert.Single(readSub.Faces));
			Assert.Equal(new[] { 1 }, readSub.Skin);

			var readLight = Assert.Single(model.Lights);
			Assert.Same(model.Bones[0], readLight.Bone);
			Assert.Equal(("Lamp", Model.LightType.Spot, 30f), (readLight.Name, readLight.Type, readLight.HotspotSize));
			Assert.Equal(Color.FromArgb(255, 255, 128, 0), readLight.Color);
			Assert.Same(readMesh, model.Proxies[0].Mesh);
			Assert.Same(model.Bones[1], model.Proxies[0].Bone);
			Assert.Equal("Smoke", model.Proxies[1].Name);
			Assert.Null(model.Proxies[1].Mesh);
			var readDazzle = Assert.Single(model.Dazzles);
			Assert.Same(model.Bones[1], readDazzle.Bone);
			// Frequency was set to 2, which is exact in float, so the check needs no tolerance.
			Assert.Equal(("Blink", "Flare.dds", 2.0, true, 16), (readDazzle.Name, readDazzle.Texture, readDazzle.Frequency, readDazzle.NightOnly, readDazzle.TexSize));
			Assert.Equal(new Vector3(0, 0, 4), readDazzle.Position);

			model.Dispose();
			// the wrapper no longer points at the freed model
			Assert.Throws<NullReferenceException>(() => model.Format);
		}
	}
}
