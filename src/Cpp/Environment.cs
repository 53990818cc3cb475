/*
 * Holds one map environment as plain managed values: a name, lighting made of three colors and
 * three directional lights, and wind settings. Each nested struct's FromNative copies out of a
 * native struct, so a built Environment keeps no native pointer. The parameterless constructor
 * fills in built-in defaults instead.
 */
using System;
using Alamo;

namespace Alamo.CLI
{
	public class Environment
	{
		#region Types

		public struct LightingDesc
		{
			public System.Drawing.Color Background;
			public System.Drawing.Color Ambient;
			public System.Drawing.Color Shadow;
			public DirectionalLight Sun;
			public DirectionalLight Fill1;
			public DirectionalLight Fill2;

			/// <summary>
			/// Colors are assigned directly. Each light goes through DirectionalLight.FromNative
			/// with the address of the matching native field.
			/// </summary>
			public static unsafe LightingDesc FromNative(Alamo.Lighting* native)
			{
				return new LightingDesc
				{
					Background = native->Background,
					Ambient = native->Ambient,
					Shadow = native->Shadow,
					
					Sun = DirectionalLight.FromNative(&native->Sun),
					Fill1 = DirectionalLight.FromNative(&native->Fill1),
					Fill2 = DirectionalLight.FromNative(&native->Fill2),
				};
			}
			/// <summary>
			/// Returns a fresh value on every read: black background, ambient and shadow, a sun at
			/// Z angle 0 tilted 45 degrees, and fills at Z angles 120 and 210 tilted -10 degrees.
			/// All three light colors use alpha 0x80, which is 128 of 255.
			/// </summary>
			public static LightingDesc Default
			{
				get
				{
					return new LightingDesc
					{
						Background = System.Drawing.Color.Black,
						Ambient = System.Drawing.Color.Black,
						Shadow = System.Drawing.Color.Black,

						Sun = new DirectionalLight
						{
							Direction = Vector3.FromZAngleTilt(Angle.FromDegrees(0), Angle.FromDegrees(45)),
							Color = System.Drawing.Color.FromArgb(0x80, 0xFF, 0xFF, 0xFF),
						},
						Fill1 = new DirectionalLight
						{
							Direction = Vector3.FromZAngleTilt(Angle.FromDegrees(120), Angle.FromDegrees(-10)),
							Color = System.Drawing.Color.FromArgb(0x80, 63, 63, 127),
						},
						Fill2 = new DirectionalLight
						{
							Direction = Vector3.FromZAngleTilt(Angle.FromDegrees(210), Angle.FromDegrees(-10)),
							Color = System.Drawing.Color.FromArgb(0x80, 63, 63, 127),
						},
					};
				}
			}
		}

		public struct DirectionalLight
		{
			public Vector3 Direction;
			public System.Drawing.Color Color;

			public static unsafe DirectionalLight FromNative(Alamo.DirectionalLight* native)
			{
				return new DirectionalLight
				{
					Direction = new Vector3(&native->Direction),
					Color = native->Color,
				};
			}
		}

		public struct WindDesc
		{
			public string CloudsTexture;
			public double CloudsSize;
			public Vector2 Heading;
			public double Speed;
			
			/// <summary>
			/// The cloud texture name is copied into a new managed string, so it stays valid after
			/// the native wind data changes.
			/// </summary>
			public static unsafe WindDesc FromNative(Wind* native)
			{
				return new WindDesc
				{
					CloudsTexture = new string(native->CloudsTexture.c_str()),
					CloudsSize = native->CloudsSize,
					Heading = new Vector2(&native->Heading),
					Speed = native->Speed,
				};
			}
			public static WindDesc Default
			{
				get
				{
					return new WindDesc
					{
						CloudsTexture = "WC_Clouds00",
						CloudsSize = 500,
						Heading = new Vector2(1, 0),
						Speed = 30,
					};
				}
			}
		}
		#endregion

		#region .ctors

		/// <summary>
		/// An empty name plus the two Default descriptions give a usable environment with no native
		/// source.
		/// </summary>
		public Environment()
		{
			Name = "";
			Wind = WindDesc.Default;
			Lighting = LightingDesc.Default;
		}

		public unsafe Environment(Alamo.Environment* native)
		{
			Name = new string(native->Name.c_str());
			// Lighting and wind are copied through their FromNative helpers, using the addresses
			// of the structs embedded in the native environment.
			Lighting = LightingDesc.FromNative(&native->Lighting);
			Wind = WindDesc.FromNative(&native->Wind);
		}

		#endregion

		#region Data

		public string		Name;
		public LightingDesc	Lighting;
		public WindDesc		Wind;

		#endregion
	}
}
