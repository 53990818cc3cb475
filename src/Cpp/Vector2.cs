/*
 * A two-double vector, built from components or copied field by field from a native Alamo.Vector2
 * pointer.
 */
using Alamo;

namespace Alamo.CLI
{
	public struct Vector2
	{
		#region .ctors

		/// <summary>
		/// Reads through the pointer, so it must point to a live native vector.
		/// </summary>
		public unsafe Vector2(Alamo.Vector2* native)
		{
			X = native->X;
			Y = native->Y;
		}
		public Vector2(double x, double y)
		{
			X = x;
			Y = y;
		}

		#endregion

		#region Data

		public double X;
		public double Y;

		#endregion
	}
}
