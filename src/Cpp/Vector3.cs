/*
 * A three-double vector, built from components, copied from a native Alamo.Vector3 pointer, or
 * derived as a unit direction from a heading and a tilt angle.
 */
using System;
using Alamo;

namespace Alamo.CLI
{
	public struct Vector3
	{
		/// <summary>
		/// The heading about Z splits X and Y, and the tilt lifts the vector toward Z; a zAngle of
		/// 90 degrees with a tilt of 0 gives roughly (0, 1, 0).
		/// </summary>
		public static Vector3 FromZAngleTilt(Angle zAngle, Angle tilt)
		{
			return new Vector3(
				Math.Cos(tilt.Radians) * Math.Cos(zAngle.Radians),
				Math.Cos(tilt.Radians) * Math.Sin(zAngle.Radians),
				Math.Sin(tilt.Radians));
		}

		#region .ctors

		public unsafe Vector3(Alamo.Vector3* native)
		{
			X = native->X;
			Y = native->Y;
			Z = native->Z;
		}
		public Vector3(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		#endregion

		#region Data

		public double X;
		public double Y;
		public double Z;

		#endregion
	}
}
