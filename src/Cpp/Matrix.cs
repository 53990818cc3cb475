using System;
using Alamo;

namespace Alamo.CLI
{
	public struct Matrix
	{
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
			return new Vector3(Rows[3].X, Rows[3].Y, Rows[3].Z);
		}
		public Matrix GetRotationScale()
		{
			return new Matrix(Rows[0].X, Rows[0].Y, Rows[0].Z, 0,
				Rows[1].X, Rows[1].Y, Rows[1].Z, 0,
				Rows[2].X, Rows[2].Y, Rows[2].Z, 0,
				0,      0,      0,      1);
		}
		public static Matrix FromSRT(System.ValueType scale, System.ValueType rotation, System.ValueType translation)
		{
			Vector3 s = (Vector3) scale;
			Quaternion r = (Quaternion) rotation;
			Vector3 t = (Vector3) translation;
			return new Matrix(
				s.X * (1 - 2*r.Y*r.Y - 2*r.Z*r.Z),
				s.X * (2*r.X*r.Y +   2*r.W*r.Z),
				s.X * (2*r.X*r.Z -   2*r.W*r.Y),
				0,
				s.Y * (2*r.X*r.Y -   2*r.W*r.Z),
				s.Y * (1 - 2*r.X*r.X - 2*r.Z*r.Z),
				s.Y * (2*r.Y*r.Z +   2*r.W*r.X),
				0,
				s.Z * (2*r.X*r.Z +   2*r.W*r.Y),
				s.Z * (2*r.Y*r.Z -   2*r.W*r.X),
				s.Z * (1 - 2*r.X*r.X - 2*r.Y*r.Y),
				0,
				t.X, t.Y, t.Z, 1);
		}
		public static Matrix FromQuaternion(System.ValueType q)
		{
			Quaternion quat = (Quaternion) q;
			return new Matrix(
				1 - 2*quat.Y*quat.Y - 2*quat.Z*quat.Z, 2*quat.X*quat.Y +   2*quat.W*quat.Z,       2*quat.X*quat.Z -   2*quat.W*quat.Y,       0,
				2*quat.X*quat.Y -   2*quat.W*quat.Z,   1 - 2*quat.X*quat.X - 2*quat.Z*quat.Z,     2*quat.Y*quat.Z +   2*quat.W*quat.X,       0,
				2*quat.X*quat.Z +   2*quat.W*quat.Y,   2*quat.Y*quat.Z -   2*quat.W*quat.X,       1 - 2*quat.X*quat.X - 2*quat.Y*quat.Y,     0,
				0,                                    0,                                        0,                                         1
				);
		}
		
		#region Operators

		[System.Runtime.CompilerServices.SpecialName()]
		public Matrix op_Addition(System.ValueType mat)
		{
			return new Matrix(Rows[0] + ((Matrix)mat).Rows[0],
				Rows[1] + ((Matrix)mat).Rows[1],
				Rows[2] + ((Matrix)mat).Rows[2],
				Rows[3] + ((Matrix)mat).Rows[3]);
		}

		[System.Runtime.CompilerServices.SpecialName()]
		public Matrix op_Multiply(double s)
		{
			return new Matrix(Rows[0] * s,
				Rows[1] * s,
				Rows[2] * s,
				Rows[3] * s);
		}
		[System.Runtime.CompilerServices.SpecialName()]
		public Matrix op_Multiply(System.ValueType mat)
		{
			return new Matrix(
				Rows[0].X*((Matrix)mat).Rows[0].X + Rows[0].Y*((Matrix)mat).Rows[1].X + Rows[0].Z*((Matrix)mat).Rows[2].X + Rows[0].W*((Matrix)mat).Rows[3].X,
				Rows[0].X*((Matrix)mat).Rows[0].Y + Rows[0].Y*((Matrix)mat).Rows[1].Y + Rows[0].Z*((Matrix)mat).Rows[2].Y + Rows[0].W*((Matrix)mat).Rows[3].Y,
				Rows[0].X*((Matrix)mat).Rows[0].Z + Rows[0].Y*((Matrix)mat).Rows[1].Z + Rows[0].Z*((Matrix)mat).Rows[2].Z + Rows[0].W*((Matrix)mat).Rows[3].Z,
				Rows[0].X*((Matrix)mat).Rows[0].W + Rows[0].Y*((Matrix)mat).Rows[1].W + Rows[0].Z*((Matrix)mat).Rows[2].W + Rows[0].W*((Matrix)mat).Rows[3].W,

				Rows[1].X*((Matrix)mat).Rows[0].X + Rows[1].Y*((Matrix)mat).Rows[1].X + Rows[1].Z*((Matrix)mat).Rows[2].X + Rows[1].W*((Matrix)mat).Rows[3].X,
				Rows[1].X*((Matrix)mat).Rows[0].Y + Rows[1].Y*((Matrix)mat).Rows[1].Y + Rows[1].Z*((Matrix)mat).Rows[2].Y + Rows[1].W*((Matrix)mat).Rows[3].Y,
				Rows[1].X*((Matrix)mat).Rows[0].Z + Rows[1].Y*((Matrix)mat).Rows[1].Z + Rows[1].Z*((Matrix)mat).Rows[2].Z + Rows[1].W*((Matrix)mat).Rows[3].Z,
				Rows[1].X*((Matrix)mat).Rows[0].W + Rows[1].Y*((Matrix)mat).Rows[1].W + Rows[1].Z*((Matrix)mat).Rows[2].W + Rows[1].W*((Matrix)mat).Rows[3].W,

				Rows[2].X*((Matrix)mat).Rows[0].X + Rows[2].Y*((Matrix)mat).Rows[1].X + Rows[2].Z*((Matrix)mat).Rows[2].X + Rows[2].W*((Matrix)mat).Rows[3].X,
				Rows[2].X*((Matrix)mat).Rows[0].Y + Rows[2].Y*((Matrix)mat).Rows[1].Y + Rows[2].Z*((Matrix)mat).Rows[2].Y + Rows[2].W*((Matrix)mat).Rows[3].Y,
				Rows[2].X*((Matrix)mat).Rows[0].Z + Rows[2].Y*((Matrix)mat).Rows[1].Z + Rows[2].Z*((Matrix)mat).Rows[2].Z + Rows[2].W*((Matrix)mat).Rows[3].Z,
				Rows[2].X*((Matrix)mat).Rows[0].W + Rows[2].Y*((Matrix)mat).Rows[1].W + Rows[2].Z*((Matrix)mat).Rows[2].W + Rows[2].W*((Matrix)mat).Rows[3].W,

				Rows[3].X*((Matrix)mat).Rows[0].X + Rows[3].Y*((Matrix)mat).Rows[1].X + Rows[3].Z*((Matrix)mat).Rows[2].X + Rows[3].W*((Matrix)mat).Rows[3].X,
				Rows[3].X*((Matrix)mat).Rows[0].Y + Rows[3].Y*((Matrix)mat).Rows[1].Y + Rows[3].Z*((Matrix)mat).Rows[2].Y + Rows[3].W*((Matrix)mat).Rows[3].Y,
				Rows[3].X*((Matrix)mat).Rows[0].Z + Rows[3].Y*((Matrix)mat).Rows[1].Z + Rows[3].Z*((Matrix)mat).Rows[2].Z + Rows[3].W*((Matrix)mat).Rows[3].Z,
				Rows[3].X*((Matrix)mat).Rows[0].W + Rows[3].Y*((Matrix)mat).Rows[1].W + Rows[3].Z*((Matrix)mat).Rows[2].W + Rows[3].W*((Matrix)mat).Rows[3].W);
		}

		[System.Runtime.CompilerServices.SpecialName()]
		public Matrix op_Division(double s)
		{
			Matrix self = this;
			return self.op_Multiply(1d / s);
		}

		#endregion

		#region .ctors

		public unsafe Matrix(Alamo.Matrix* n)
		{
			Rows = new Vector4[4];
			for (int i = 0; i != 4; ++i)
			{
				Rows[i] = new Vector4((Alamo.Vector4*) n + i);
			}
		}
		public Matrix(
			double f00, double f01, double f02, double f03,
			double f10, double f11, double f12, double f13,
			double f20, double f21, double f22, double f23,
			double f30, double f31, double f32, double f33)
		{
			Vector4[] rows = new Vector4[4];
			rows[0] = new Vector4(f00, f01, f02, f03);
			rows[1] = new Vector4(f10, f11, f12, f13);
			rows[2] = new Vector4(f20, f21, f22, f23);
			rows[3] = new Vector4(f30, f31, f32, f33);
			Rows = rows;
		}
		public Matrix(System.ValueType r0, System.ValueType r1, System.ValueType r2, System.ValueType r3)
		{
			Vector4[] rows = new Vector4[4];
			rows[0] = (Vector4) r0;
			rows[1] = (Vector4) r1;
			rows[2] = (Vector4) r2;
			rows[3] = (Vector4) r3;
			Rows = rows;
		}

		#endregion
	}
}
