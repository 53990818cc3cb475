// Stand-in for the native Alamo engine, which is not here: a material, its shader and parameters.
namespace Alamo
{
	public struct MaterialDesc : IFree
	{
		public struct Parameter : IFree
		{
			public String Name;
			public int Type;
			public int Int;
			public float Float;
			public Vector3 Float3;
			public Vector4 Float4;
			public String Texture;

			public void Free()
			{
				Name.Free();
				Texture.Free();
			}
		}

		public String Shader;
		public List<Parameter> Parameters;

		public void Free()
		{
			Shader.Free();
			Parameters.Free();
		}
	}
}
