// Stand-in for the native Alamo engine, which is not here: a display mode and the renderer's settings.
namespace Alamo
{
	public struct RenderMode
	{
		public int Width;
		public int Height;
		public int BitDepth;
		public int RefreshRate;
		public int AntiAliasLevel;
	}

	// Begins with a RenderMode, so that a RenderSettings* is a RenderMode* too.
	public struct RenderSettings
	{
		public RenderMode Mode;
		public bool VSync;
		public CLI.ShaderDetail ShaderDetail;
	}
}
