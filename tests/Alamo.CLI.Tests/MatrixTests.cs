/*
 * Checks the managed Matrix against small matrices whose results are easy to work out by hand. The
 * tests cover reading sixteen native floats in row order, transposing, keeping the rotation-scale
 * part, building from a quaternion and from scale, rotation and translation, and the arithmetic
 * operators, which are called by their op_ names. Counting, the values 1 to 16 row after row, is
 * the usual input. AssertRows compares all sixteen entries to nine decimal places.
 */
using Xunit;

namespace Alamo.CLI.Tests
{
	public class MatrixTests
	{
		static Matrix Counting()
		{
			return new Matrix(
				1, 2, 3, 4,
				5, 6, 7, 8,
				9, 10, 11, 12,
				13, 14, 15, 16);
		}

		static void AssertRows(Matrix expected, Matrix actual)
		{
			for (int r = 0; r != 4; ++r)
			{
				Assert.Equal(expected.Rows[r].X, actual.Rows[r].X, 9);
				Assert.Equal(expected.Rows[r].Y, actual.Rows[r].Y, 9);
				Assert.Equal(expected.Rows[r].Z, actual.Rows[r].Z, 9);
				Assert.Equal(expected.Rows[r].W, actual.Rows[r].W, 9);
			}
		}

		[Fact]
		public unsafe void ReadsNativeRowsInOrder()
		{
			Alamo.Matrix native = default;
			for (int i = 0; i != 16; ++i)
				native.M[i] = i + 1;

			// native.M[0..15] holds 1 to 16, so reading it row after row must give Counting(). Row
			// 1 is then 5, 6, 7, 8, and the translation, the first three entries of row 3, is 13,
			// 14, 15.
			var m = new Matrix(&native);

			AssertRows(Counting(), m);
			Assert.Equal(new Vector4(5, 6, 7, 8), m.GetRow(1));
			Assert.Equal(new Vector3(13, 14, 15), m.GetTranslation());
		}

		[Fact]
		public void TransposeSwapsEveryPairAcrossTheDiagonal()
		{
			var m = Counting();
			m.Transpose();
			AssertRows(new Matrix(
				1, 5, 9, 13,
				2, 6, 10, 14,
				3, 7, 11, 15,
				4, 8, 12, 16), m);

			// a copy transposes alone
			var copy = m;
			// Transposing the copy a second time must restore Counting, while m's row 0 must still
			// read 1, 5, 9, 13.
			copy.Transpose();
			AssertRows(Counting(), copy);
			Assert.Equal(new Vector4(1, 5, 9, 13), m.GetRow(0));
		}

		[Fact]
		public void GetRotationScaleKeepsTheUpper3x3()
		{
			// Rows 0 to 2 keep their first three entries, and column 3 and row 3 become those of
			// the identity. So 4, 8, 12 and 13, 14, 15 are dropped.
			AssertRows(new Matrix(
				1, 2, 3, 0,
				5, 6, 7, 0,
				9, 10, 11, 0,
				0, 0, 0, 1), Counting().GetRotationScale());
		}

		[Fact]
		public void FromQuaternionRotatesAboutZ()
		{
			// a quarter turn about Z: X goes to Y
			double h = System.Math.Sqrt(0.5);
			// With Z and W both √0.5, the quaternion is cos 45° + k sin 45°, a 90° turn. Row 0 is
			// the image of X, (0, 1, 0), and row 1 is the image of Y, (-1, 0, 0).
			var q = new Quaternion { X = 0, Y = 0, Z = h, W = h };

			AssertRows(new Matrix(
				0, 1, 0, 0,
				-1, 0, 0, 0,
				0, 0, 1, 0,
				0, 0, 0, 1), Matrix.FromQuaternion(q));
		}

		[Fact]
		public void FromSRTScalesEachRotationRowAndTranslatesInRow3()
		{
			double h = System.Math.Sqrt(0.5);
			var q = new Quaternion { X = h, Y = 0, Z = 0, W = h };

			// This quaternion is a quarter turn about X. The expected result scales each rotation
			// row by its own scale component (2, 3 and 4) and puts the translation 7, 8, 9 in row
			// 3, with 1 in W.
			var m = Matrix.FromSRT(new Vector3(2, 3, 4), q, new Vector3(7, 8, 9));

			var r = Matrix.FromQuaternion(q);
			AssertRows(new Matrix(
				r.Rows[0] * 2,
				r.Rows[1] * 3,
				r.Rows[2] * 4,
				new Vector4(7, 8, 9, 1)), m);
		}

		[Fact]
		public void ArithmeticFollowsTheMatrixRules()
		{
			var m = Counting();

			// Identity times m and m times Identity must both give m.
			AssertRows(m, Matrix.Identity.op_Multiply(m));
			AssertRows(m, m.op_Multiply(Matrix.Identity));

			// writing into a copy of Identity leaves Identity as it was
			var id = Matrix.Identity;
			id.Rows[0].X = 5;
			Assert.Equal(new Vector4(1, 0, 0, 0), Matrix.Identity.GetRow(0));
			// m × 2 must equal m + m, and m × 4 / 4 must give m back. All of these values are
			// exact in binary, so rounding does not enter.
			AssertRows(m.op_Multiply(2.0), m.op_Addition(m));
			AssertRows(m, m.op_Multiply(4.0).op_Division(4));

			// row times column, not column times row
			var swapXY = new Matrix(
				0, 1, 0, 0,
				1, 0, 0, 0,
				0, 0, 1, 0,
				0, 0, 0, 1);
			// m times swapXY swaps columns 0 and 1 of m, so row 0 goes from 1, 2, 3, 4 to 2, 1, 3,
			// 4. swapXY times m swaps rows instead, so its row 0 is m's row 1: 5, 6, 7, 8.
			Assert.Equal(new Vector4(2, 1, 3, 4), m.op_Multiply(swapXY).GetRow(0));
			Assert.Equal(new Vector4(5, 6, 7, 8), swapXY.op_Multiply(m).GetRow(0));
		}
	}
}
