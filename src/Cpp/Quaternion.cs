/*
 * A plain quaternion value made of four doubles, X, Y, Z and W, with no behaviour of its own.
 */
namespace Alamo.CLI
{
	public struct Quaternion
	{
		#region Data

		public double X;
		public double Y;
		public double Z;
		public double W;

		#endregion
	}
}
