/*
 * A four-double vector with component-wise addition and scaling by a double, built from components
 * or copied from a native Alamo.Vector4 pointer.
 */
using Alamo;

namespace Alamo.CLI
{
	public struct Vector4
	{
		#region Operators

		public static Vector4 operator +(Vector4 a, Vector4 b)
		{
			return new Vector4(a.X + b.X, a.Y + b.Y, a.Z + b.Z, a.W + b.W);
		}
		/// <summary>
		/// Scales all four components, W included, so (1, 2, 3, 1) * 2 gives (2, 4, 6, 2).
		/// </summary>
		public static Vector4 operator *(Vector4 v, double s)
		{
			return new Vector4(v.X * s, v.Y * s, v.Z * s, v.W * s);
		}

		#endregion

		#region .ctors

		public unsafe Vector4(Alamo.Vector4* native)
		{
			X = native->X;
			Y = native->Y;
			Z = native->Z;
			W = native->W;
		}
		public Vector4(double x, double y, double z, double w)
		{
			X = x;
			Y = y;
			Z = z;
			W = w;
		}

		#endregion

		#region Data

		public double X;
		public double Y;
		public double Z;
		public double W;

		#endregion
	}
}
