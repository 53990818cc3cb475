/*
 * Holds an angle in radians; FromDegrees scales degrees by pi/180, so 180 degrees gives pi.
 */
using System;

namespace Alamo.CLI
{
	public struct Angle
	{
		public static Angle FromDegrees(double degrees)
		{
			return new Angle { Radians = degrees * Math.PI / 180 };
		}

		#region Data

		public double Radians;

		#endregion
	}
}
