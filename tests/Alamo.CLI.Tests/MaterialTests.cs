/*
 * Builds a native material with one parameter for each Type value from 0 to 4 and wraps it in
 * MaterialDesc. For each parameter it checks the name, the ParamType the number maps to, and the
 * one value field that belongs to that type.
 */
using Xunit;

namespace Alamo.CLI.Tests
{
	public class MaterialTests
	{
		[Fact]
		public unsafe void ReadsTheShaderAndEachParameter()
		{
			Alamo.MaterialDesc* native = Heap.New<Alamo.MaterialDesc>();
			native->Shader = Alamo.String.From("MeshBumpColorize.fx");
			var p = native->Parameters.Add();
			p->Name = Alamo.String.From("Passes");
			// Type 0 is expected to read back as ParamType.Int, 1 as Float, 2 as Float3, 3 as
			// Float4 and 4 as Texture, each with its value in the field of the same name.
			p->Type = 0;
			p->Int = 2;
			p = native->Parameters.Add();
			p->Name = Alamo.String.From("Shininess");
			p->Type = 1;
			p->Float = 16;
			p = native->Parameters.Add();
			p->Name = Alamo.String.From("Glow");
			p->Type = 2;
			p->Float3 = new Alamo.Vector3(1, 0.5f, 0.25f);
			p = native->Parameters.Add();
			p->Name = Alamo.String.From("Color");
			p->Type = 3;
			p->Float4 = new Alamo.Vector4 { X = 1, Y = 2, Z = 3, W = 4 };
			p = native->Parameters.Add();
			p->Name = Alamo.String.From("BaseTexture");
			p->Type = 4;
			p->Texture = Alamo.String.From("tank.dds");

			// The native material, with its shader and every parameter string, is freed before the
			// assertions run, so the wrapper must hold its own values.
			var material = new MaterialDesc(native);
			Heap.Delete(ref native);

			Assert.Equal("MeshBumpColorize.fx", material.Shader);
			Assert.Equal(5, material.Parameters.Length);
			var passes = material.Parameters[0];
			Assert.Equal(("Passes", MaterialDesc.ParamType.Int, 2), (passes.Name, passes.Type, passes.Int));
			var shininess = material.Parameters[1];
			Assert.Equal(("Shininess", MaterialDesc.ParamType.Float, 16.0), (shininess.Name, shininess.Type, shininess.Float));
			var glow = material.Parameters[2];
			// 1, 0.5 and 0.25 are exact in float, so the native components can be compared with
			// these values without a tolerance.
			Assert.Equal(("Glow", MaterialDesc.ParamType.Float3, new Vector3(1, 0.5, 0.25)), (glow.Name, glow.Type, glow.Float3));
			var color = material.Parameters[3];
			Assert.Equal(("Color", MaterialDesc.ParamType.Float4, new Vector4(1, 2, 3, 4)), (color.Name, color.Type, color.Float4));
			var texture = material.Parameters[4];
			Assert.Equal(("BaseTexture", MaterialDesc.ParamType.Texture, "tank.dds"), (texture.Name, texture.Type, texture.Texture));
		}
	}
}
