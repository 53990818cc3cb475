/*
 * Checks that RenderMode and RenderSettings copy each field between managed and native form. A
 * native mode is read and written back unchanged, and settings are written so that their mode
 * fields can be compared with native.Mode as a whole.
 */
using Xunit;

namespace Alamo.CLI.Tests
{
	public class RenderModeTests
	{
		[Fact]
		public unsafe void ModeRoundTripsThroughNative()
		{
			var native = new Alamo.RenderMode { Width = 1024, Height = 768, BitDepth = 32, RefreshRate = 60, AntiAliasLevel = 4 };

			var mode = new RenderMode(&native);
			Assert.Equal((1024, 768, 32, 60, 4), (mode.Width, mode.Height, mode.BitDepth, mode.RefreshRate, mode.AntiAliasLevel));

			var back = new Alamo.RenderMode();
			mode.ToNative(&back);
			// Assert.Equal on two structs compares their fields, so all five fields must survive
			// the round trip.
			Assert.Equal(native, back);
		}

		[Fact]
		public unsafe void SettingsWriteTheModeVSyncAndShaderDetail()
		{
			// RenderSettings takes the mode fields directly. ToNative is expected to place them in
			// the leading Mode of the native settings, next to VSync and ShaderDetail.
			var settings = new RenderSettings { Width = 1920, Height = 1080, BitDepth = 32, RefreshRate = 144, AntiAliasLevel = 8, VSync = true, ShaderDetail = ShaderDetail.High };

			var native = new Alamo.RenderSettings();
			settings.ToNative(&native);

			Assert.Equal(new Alamo.RenderMode { Width = 1920, Height = 1080, BitDepth = 32, RefreshRate = 144, AntiAliasLevel = 8 }, native.Mode);
			Assert.True(native.VSync);
			Assert.Equal(ShaderDetail.High, native.ShaderDetail);
		}
	}
}
