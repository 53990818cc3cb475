// Stand-in for the native Alamo engine, which is not here: a map's environment.
namespace Alamo
{
	public struct DirectionalLight
	{
		public Vector3 Direction;
		public RGBA Color;
	}

	public struct Lighting
	{
		public RGBA Background;
		public RGBA Ambient;
		public RGBA Shadow;
		public DirectionalLight Sun;
		public DirectionalLight Fill1;
		public DirectionalLight Fill2;
	}

	public struct Wind : IFree
	{
		public String CloudsTexture;
		public float CloudsSize;
		public Vector2 Heading;
		public float Speed;

		public void Free()
		{
			CloudsTexture.Free();
		}
	}

	public struct Environment : IFree
	{
		public String Name;
		public Lighting Lighting;
		public Wind Wind;

		public void Free()
		{
			Name.Free();
			Wind.Free();
		}
	}
}
