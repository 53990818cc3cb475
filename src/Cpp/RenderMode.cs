/*
 * Carries display mode and render settings between managed and native code by copying fields one
 * by one. Also holds a plain description of a monitor's edges, whether it is primary, and its
 * modes.
 */
using Alamo;

namespace Alamo.CLI
{
	public class RenderMode
	{
		#region .ctors

		public unsafe void ToNative(Alamo.RenderMode* native)
		{
			native->Width = Width;
			native->Height = Height;
			native->BitDepth = BitDepth;
			native->RefreshRate = RefreshRate;
			native->AntiAliasLevel = AntiAliasLevel;
		}
		public unsafe RenderMode(Alamo.RenderMode* native)
		{
			Width = native->Width;
			Height = native->Height;
			BitDepth = native->BitDepth;
			RefreshRate = native->RefreshRate;
			AntiAliasLevel = native->AntiAliasLevel;
		}

		public RenderMode() {}

		#endregion

		#region Data
		public int Width;
		public int Height;
		public int BitDepth;
		public int RefreshRate;
		public int AntiAliasLevel;
		#endregion
	}

	public class RenderSettings : RenderMode
	{
		#region .ctors

		public unsafe void ToNative(Alamo.RenderSettings* native)
		{
			// The cast lets the base copy fill the shared mode fields, treating the start of the
			// native settings as a RenderMode. VSync and ShaderDetail are then written separately.
			base.ToNative((Alamo.RenderMode*) native);
			native->VSync = VSync;
			native->ShaderDetail = this.ShaderDetail;
		}

		public RenderSettings() {}

		#endregion

		#region Data
		public bool VSync;
		public ShaderDetail ShaderDetail;
		#endregion
	}

	public class MonitorDesc
	{
		public int Top;
		public int Left;
		public int Right;
		public int Bottom;
		public bool Primary;
		public RenderMode[] Modes;
	}
}
