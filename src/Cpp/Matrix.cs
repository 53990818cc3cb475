/*
 * Represents a 4x4 matrix of doubles as four Vector4 rows, with translation kept in the last row
 * as in a row-vector convention. Builders make matrices from raw values, a native matrix, a
 * quaternion, or scale, rotation and translation. The op_ methods return new matrices for sum,
 * scaling and product and leave both operands as they were; only Transpose changes the matrix it
 * is called on.
 */
using System;
using Alamo;

namespace Alamo.CLI
{
	public struct Matrix
	{
		/// <summary>
		/// Copying this struct copies only the array reference, so copies share the same rows.
		/// </summary>
		public Vector4[] Rows;
		public static Matrix Identity
		{
			get
			{
				return new Matrix(
					1, 0, 0, 0,
					0, 1, 0, 0,
					0, 0, 1, 0,
					0, 0, 0, 1);
			}
		}

		public Vector4 GetRow(int i)
		{
			return Rows[i];
		}
		/// <summary>
		/// Clones Rows first so the swaps go into a new array, not one still held by other copies
		/// of this struct. Each entry above the diagonal is then swapped with its mirror, six swaps
		/// in all.
		/// </summary>
		public void Transpose()
		{
			Rows = (Vector4[]) Rows.Clone();
			double temp = Rows[0].Y;
			Rows[0].Y = Rows[1].X;
			Rows[1].X = temp;
			temp = Rows[0].Z;
			Rows[0].Z = Rows[2].X;
			Rows[2].X = temp;
			temp = Rows[0].W;
			Rows[0].W = Rows[3].X;
			Rows[3].X = temp;

			temp = Rows[1].Z;
			Rows[1].Z = Rows[2].Y;
			Rows[2].Y = temp;
			temp = Rows[1].W;
			Rows[1].W = Rows[3].Y;
			Rows[3].Y = temp;

			temp = Rows[2].W;
			Rows[2].W = Rows[3].Z;
			Rows[3].Z = temp;
		}

		public Vector3 GetTranslation()
		{
			// Row 3 holds translation, matching FromSRT, which writes translation.X, Y and Z
			// there.
			return new Vector3(Rows[3].X, Rows[3].Y, Rows[3].Z);
		}
		/// <summary>
		/// Keeps the upper-left 3x3 block and resets the last row and column to those of the
		/// identity, which drops translation.
		/// </summary>
		public Matrix GetRotationScale()
		{
			return new Matrix(Rows[0].X, Rows[0].Y, Rows[0].Z, 0,
				Rows[1].X, Rows[1].Y, Rows[1].Z, 0,
				Rows[2].X, Rows[2].Y, Rows[2].Z, 0,
				0,      0,      0,      1);
		}
		/// <summary>
		/// Each quaternion rotation row is multiplied by the matching scale component, and
		/// translation goes into row 3. With rotation (0,0,0,1) every product term is 0, so the
		/// diagonal is scale.X, scale.Y, scale.Z; scale (2,1,1) then doubles only the first row.
		/// </summary>
		public static Matrix FromSRT(Vector3 scale, Quaternion rotation, Vector3 translation)
		{
			return new Matrix(
				scale.X * (1 - 2*rotation.Y*rotation.Y - 2*rotation.Z*rotation.Z),
				scale.X * (2*rotation.X*rotation.Y +   2*rotation.W*rotation.Z),
				scale.X * (2*rotation.X*rotation.Z -   2*rotation.W*rotation.Y),
				0,
				scale.Y * (2*rotation.X*rotation.Y -   2*rotation.W*rotation.Z),
				scale.Y * (1 - 2*rotation.X*rotation.X - 2*rotation.Z*rotation.Z),
				scale.Y * (2*rotation.Y*rotation.Z +   2*rotation.W*rotation.X),
				0,
				scale.Z * (2*rotation.X*rotation.Z +   2*rotation.W*rotation.Y),
				scale.Z * (2*rotation.Y*rotation.Z -   2*rotation.W*rotation.X),
				scale.Z * (1 - 2*rotation.X*rotation.X - 2*rotation.Y*rotation.Y),
				0,
				translation.X, translation.Y, translation.Z, 1);
		}
		/// <summary>
		/// Same rotation block as FromSRT with unit scale and no translation; the formulas give a
		/// pure rotation only for a unit-length quaternion.
		/// </summary>
		public static Matrix FromQuaternion(Quaternion q)
		{
			return new Matrix(
				1 - 2*q.Y*q.Y - 2*q.Z*q.Z, 2*q.X*q.Y +   2*q.W*q.Z,       2*q.X*q.Z -   2*q.W*q.Y,       0,
				2*q.X*q.Y -   2*q.W*q.Z,   1 - 2*q.X*q.X - 2*q.Z*q.Z,     2*q.Y*q.Z +   2*q.W*q.X,       0,
				2*q.X*q.Z +   2*q.W*q.Y,   2*q.Y*q.Z -   2*q.W*q.X,       1 - 2*q.X*q.X - 2*q.Y*q.Y,     0,
				0,                                    0,                                        0,                                         1
				);
		}
		
		#region Operators

		[System.Runtime.CompilerServices.SpecialName()]
		public Matrix op_Addition(Matrix mat)
		{
			return new Matrix(Rows[0] + mat.Rows[0],
				Rows[1] + mat.Rows[1],
				Rows[2] + mat.Rows[2],
				Rows[3] + mat.Rows[3]);
		}

		[System.Runtime.CompilerServices.SpecialName()]
		public Matrix op_Multiply(double s)
		{
			return new Matrix(Rows[0] * s,
				Rows[1] * s,
				Rows[2] * s,
				Rows[3] * s);
		}
		/// <summary>
		/// Entry (r, c) is the dot product of row r of this matrix with column c of mat. For a row
		/// vector v, v times the result equals applying this matrix first and mat second.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName()]
		public Matrix op_Multiply(Matrix mat)
		{
			return new Matrix(
				Rows[0].X*mat.Rows[0].X + Rows[0].Y*mat.Rows[1].X + Rows[0].Z*mat.Rows[2].X + Rows[0].W*mat.Rows[3].X,
				Rows[0].X*mat.Rows[0].Y + Rows[0].Y*mat.Rows[1].Y + Rows[0].Z*mat.Rows[2].Y + Rows[0].W*mat.Rows[3].Y,
				Rows[0].X*mat.Rows[0].Z + Rows[0].Y*mat.Rows[1].Z + Rows[0].Z*mat.Rows[2].Z + Rows[0].W*mat.Rows[3].Z,
				Rows[0].X*mat.Rows[0].W + Rows[0].Y*mat.Rows[1].W + Rows[0].Z*mat.Rows[2].W + Rows[0].W*mat.Rows[3].W,

				Rows[1].X*mat.Rows[0].X + Rows[1].Y*mat.Rows[1].X + Rows[1].Z*mat.Rows[2].X + Rows[1].W*mat.Rows[3].X,
				Rows[1].X*mat.Rows[0].Y + Rows[1].Y*mat.Rows[1].Y + Rows[1].Z*mat.Rows[2].Y + Rows[1].W*mat.Rows[3].Y,
				Rows[1].X*mat.Rows[0].Z + Rows[1].Y*mat.Rows[1].Z + Rows[1].Z*mat.Rows[2].Z + Rows[1].W*mat.Rows[3].Z,
				Rows[1].X*mat.Rows[0].W + Rows[1].Y*mat.Rows[1].W + Rows[1].Z*mat.Rows[2].W + Rows[1].W*mat.Rows[3].W,

				Rows[2].X*mat.Rows[0].X + Rows[2].Y*mat.Rows[1].X + Rows[2].Z*mat.Rows[2].X + Rows[2].W*mat.Rows[3].X,
				Rows[2].X*mat.Rows[0].Y + Rows[2].Y*mat.Rows[1].Y + Rows[2].Z*mat.Rows[2].Y + Rows[2].W*mat.Rows[3].Y,
				Rows[2].X*mat.Rows[0].Z + Rows[2].Y*mat.Rows[1].Z + Rows[2].Z*mat.Rows[2].Z + Rows[2].W*mat.Rows[3].Z,
				Rows[2].X*mat.Rows[0].W + Rows[2].Y*mat.Rows[1].W + Rows[2].Z*mat.Rows[2].W + Rows[2].W*mat.Rows[3].W,

				Rows[3].X*mat.Rows[0].X + Rows[3].Y*mat.Rows[1].X + Rows[3].Z*mat.Rows[2].X + Rows[3].W*mat.Rows[3].X,
				Rows[3].X*mat.Rows[0].Y + Rows[3].Y*mat.Rows[1].Y + Rows[3].Z*mat.Rows[2].Y + Rows[3].W*mat.Rows[3].Y,
				Rows[3].X*mat.Rows[0].Z + Rows[3].Y*mat.Rows[1].Z + Rows[3].Z*mat.Rows[2].Z + Rows[3].W*mat.Rows[3].Z,
				Rows[3].X*mat.Rows[0].W + Rows[3].Y*mat.Rows[1].W + Rows[3].Z*mat.Rows[2].W + Rows[3].W*mat.Rows[3].W);
		}

		[System.Runtime.CompilerServices.SpecialName()]
		public Matrix op_Division(double s)
		{
			// A zero s gives 1/s = infinity, so nonzero entries become infinite and zero entries
			// become NaN.
			return op_Multiply(1d / s);
		}

		#endregion

		#region .ctors

		/// <summary>
		/// Reads four consecutive native Vector4 values starting at n, so the native matrix is
		/// taken as four rows laid out back to back.
		/// </summary>
		public unsafe Matrix(Alamo.Matrix* n)
		{
			Rows = new Vector4[4];
			for (int i = 0; i != 4; ++i)
			{
				Rows[i] = new Vector4((Alamo.Vector4*) n + i);
			}
		}
		/// <summary>
		/// Arguments are in row order: fRC is row R, column C.
		/// </summary>
		public Matrix(
			double f00, double f01, double f02, double f03,
			double f10, double f11, double f12, double f13,
			double f20, double f21, double f22, double f23,
			double f30, double f31, double f32, double f33)
		{
			Rows = new Vector4[4];
			Rows[0] = new Vector4(f00, f01, f02, f03);
			Rows[1] = new Vector4(f10, f11, f12, f13);
			Rows[2] = new Vector4(f20, f21, f22, f23);
			Rows[3] = new Vector4(f30, f31, f32, f33);
		}
		public Matrix(Vector4 r0, Vector4 r1, Vector4 r2, Vector4 r3)
		{
			Rows = new Vector4[4];
			Rows[0] = r0;
			Rows[1] = r1;
			Rows[2] = r2;
			Rows[3] = r3;
		}

		#endregion
	}
}
