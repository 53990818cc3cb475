/*
 * Checks the Environment wrapper in two ways. A default-constructed environment must carry a fixed
 * set of defaults. One built from a native Alamo.Environment, filled by hand in unmanaged memory
 * and freed right away, must keep every value it was given. Colors are compared as
 * System.Drawing.Color, so each native RGBA that is read back must match Color.FromArgb, which
 * takes alpha first.
 */
using System;
using System.Drawing;
using Xunit;

namespace Alamo.CLI.Tests
{
	public class EnvironmentTests
	{
		/// <summary>
		/// Each component is compared to six decimal places, because the expected values come from
		/// Math.Sqrt, Math.Cos and Math.Sin and cannot match exactly.
		/// </summary>
		static void AssertDirection(double x, double y, double z, Vector3 v)
		{
			Assert.Equal(x, v.X, 6);
			Assert.Equal(y, v.Y, 6);
			Assert.Equal(z, v.Z, 6);
		}

		[Fact]
		public void DefaultHasNoNameDefaultWindAndThreeLights()
		{
			var env = new Environment();

			Assert.Equal("", env.Name);
			Assert.Equal("WC_Clouds00", env.Wind.CloudsTexture);
			Assert.Equal(new Vector2(1, 0), env.Wind.Heading);
			Assert.Equal(Color.Black, env.Lighting.Ambient);
			// the sun at z angle 0 and tilt 45: half way between +X and +Z
			AssertDirection(Math.Sqrt(0.5), 0, Math.Sqrt(0.5), env.Lighting.Sun.Direction);
			// fill 1 at z angle 120 and tilt -10
			double c = Math.Cos(10 * Math.PI / 180);
			// cos 120° = -0.5 and sin 120° = √0.75 give the horizontal part, and both are scaled
			// by cos 10° ≈ 0.9848. The expected direction is therefore about (-0.4924, 0.8529,
			// -0.1736), and the negative tilt puts Z below zero.
			AssertDirection(-0.5 * c, Math.Sqrt(0.75) * c, -Math.Sin(10 * Math.PI / 180), env.Lighting.Fill1.Direction);
			// FromArgb takes alpha first, so 0x80 (128) is the expected alpha and 63, 63, 127 are
			// the expected red, green and blue.
			Assert.Equal(Color.FromArgb(0x80, 63, 63, 127), env.Lighting.Fill2.Color);
		}

		[Fact]
		public unsafe void ReadsANativeEnvironment()
		{
			Alamo.Environment* native = Heap.New<Alamo.Environment>();
			native->Name = Alamo.String.From("Dusk");
			native->Lighting.Background = new RGBA(1, 2, 3, 255);
			native->Lighting.Ambient = new RGBA(10, 20, 30, 40);
			native->Lighting.Shadow = new RGBA(5, 6, 7, 8);
			native->Lighting.Sun.Direction = new Alamo.Vector3(0, 0, -1);
			native->Lighting.Sun.Color = new RGBA(255, 200, 100, 128);
			native->Lighting.Fill2.Direction = new Alamo.Vector3(0, 1, 0);
			native->Wind.CloudsTexture = Alamo.String.From("WC_Clouds02");
			native->Wind.CloudsSize = 250;
			native->Wind.Heading = new Alamo.Vector2(0, -1);
			native->Wind.Speed = 12.5f;

			// Heap.Delete frees the native environment and, through Free, its Name and
			// CloudsTexture strings before any assertion runs. The checks below can therefore pass
			// only if the wrapper kept values of its own.
			var env = new Environment(native);
			Heap.Delete(ref native);

			Assert.Equal("Dusk", env.Name);
			// RGBA(1, 2, 3, 255) is stored as red, green, blue, alpha, but FromArgb takes alpha
			// first, hence 255, 1, 2, 3.
			Assert.Equal(Color.FromArgb(255, 1, 2, 3), env.Lighting.Background);
			Assert.Equal(Color.FromArgb(40, 10, 20, 30), env.Lighting.Ambient);
			Assert.Equal(Color.FromArgb(8, 5, 6, 7), env.Lighting.Shadow);
			Assert.Equal(new Vector3(0, 0, -1), env.Lighting.Sun.Direction);
			Assert.Equal(Color.FromArgb(128, 255, 200, 100), env.Lighting.Sun.Color);
			Assert.Equal(new Vector3(0, 1, 0), env.Lighting.Fill2.Direction);
			Assert.Equal("WC_Clouds02", env.Wind.CloudsTexture);
			Assert.Equal(250, env.Wind.CloudsSize);
			Assert.Equal(new Vector2(0, -1), env.Wind.Heading);
			Assert.Equal(12.5, env.Wind.Speed);
		}
	}
}
