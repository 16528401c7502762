// The 3D matrix, rotation, rigid and linear transforms computed in managed code. They stand for the
// engine-wrapper halves of these classes (370's Cog3DTransformRotation.cs, Cog3DTransformRigid.cs,
// Cog3DTransformLinear.cs, Cog3DCore.cs; 267's 3d_shape.cs, Cog3DMatrix3x3.cs), which hold only native
// pointers into the engine (not rebuilt). Only the members that the parts call are here.
using System;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro3D
{
	/// <summary>Roll, pitch and yaw about the static X, then Y, then Z axes (rotation = Rz·Ry·Rx).</summary>
	[Serializable]
	public struct Cog3DEulerPELVILIA
	{
		private double mX, mY, mZ;

		public Cog3DEulerPELVILIA(double angleX, double angleY, double angleZ)
		{
			mX = angleX;
			mY = angleY;
			mZ = angleZ;
		}

		public double X { get { return mX; } }
		public double Y { get { return mY; } }
		public double Z { get { return mZ; } }

		public override string ToString() { return new Cog3DVect3(mX, mY, mZ).ToString(); }
		public static bool operator ==(Cog3DEulerPELVILIA a, Cog3DEulerPELVILIA b) { return a.mX == b.mX && a.mY == b.mY && a.mZ == b.mZ; }
		public static bool operator !=(Cog3DEulerPELVILIA a, Cog3DEulerPELVILIA b) { return !(a == b); }
		public override bool Equals(object obj) { return obj is Cog3DEulerPELVILIA && this == (Cog3DEulerPELVILIA)obj; }
		public override int GetHashCode() { return mX.GetHashCode() ^ mY.GetHashCode() ^ mZ.GetHashCode(); }
	}

	/// <summary>A 3x3 matrix of doubles, row by row; a new one is the identity.</summary>
	[Serializable]
	public class Cog3DMatrix3x3 : CogSerializableObjectBase, IDisposable
	{
		private double[] mE = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };

		public Cog3DMatrix3x3() { }

		public Cog3DMatrix3x3(double e00, double e01, double e02, double e10, double e11, double e12, double e20, double e21, double e22)
		{
			mE = new[] { e00, e01, e02, e10, e11, e12, e20, e21, e22 };
		}

		public Cog3DMatrix3x3(Cog3DMatrix3x3 other)
		{
			if (other == null)
				throw new ArgumentNullException("other");
			mE = (double[])other.mE.Clone();
		}

		public double this[int rowIndex, int colIndex]
		{
			get { return mE[Index(rowIndex, colIndex)]; }
			set { mE[Index(rowIndex, colIndex)] = value; }
		}

		private static int Index(int row, int col)
		{
			if (row < 0 || row > 2)
				throw new ArgumentOutOfRangeException("rowIndex");
			if (col < 0 || col > 2)
				throw new ArgumentOutOfRangeException("colIndex");
			return row * 3 + col;
		}

		public double GetElement(int rowIndex, int colIndex) { return this[rowIndex, colIndex]; }

		public void SetElement(int rowIndex, int colIndex, double value) { this[rowIndex, colIndex] = value; }

		public virtual bool IsIdentity
		{
			get
			{
				for (int i = 0; i < 9; i++)
					if (mE[i] != (i % 4 == 0 ? 1.0 : 0.0))
						return false;
				return true;
			}
		}

		public double Determinant
		{
			get
			{
				double[] e = mE;
				return e[0] * (e[4] * e[8] - e[5] * e[7]) - e[1] * (e[3] * e[8] - e[5] * e[6]) + e[2] * (e[3] * e[7] - e[4] * e[6]);
			}
		}

		public bool IsSingular { get { return Determinant == 0.0; } }

		/// <summary>The lengths of the images of the unit X, Y and Z axes (the columns).</summary>
		public double ScaleX { get { return ColumnLength(0); } }
		public double ScaleY { get { return ColumnLength(1); } }
		public double ScaleZ { get { return ColumnLength(2); } }

		private double ColumnLength(int c)
		{
			return Math.Sqrt(mE[c] * mE[c] + mE[3 + c] * mE[3 + c] + mE[6 + c] * mE[6 + c]);
		}

		public Cog3DMatrix3x3 Transpose()
		{
			double[] e = mE;
			return new Cog3DMatrix3x3(e[0], e[3], e[6], e[1], e[4], e[7], e[2], e[5], e[8]);
		}

		/// <summary>The inverse (adjugate over determinant); a singular matrix throws.</summary>
		public Cog3DMatrix3x3 Inverse()
		{
			double det = Determinant;
			if (det == 0.0)
				throw new Cog3DException("The matrix is singular and has no inverse.");
			double[] e = mE;
			return new Cog3DMatrix3x3(
				(e[4] * e[8] - e[5] * e[7]) / det, (e[2] * e[7] - e[1] * e[8]) / det, (e[1] * e[5] - e[2] * e[4]) / det,
				(e[5] * e[6] - e[3] * e[8]) / det, (e[0] * e[8] - e[2] * e[6]) / det, (e[2] * e[3] - e[0] * e[5]) / det,
				(e[3] * e[7] - e[4] * e[6]) / det, (e[1] * e[6] - e[0] * e[7]) / det, (e[0] * e[4] - e[1] * e[3]) / det);
		}

		/// <summary>The X-then-Y-then-Z static angles of a rotation matrix: X and Z in (-π, π], Y in [-π/2, π/2].</summary>
		public Cog3DEulerPELVILIA ToEulerPELVILIA()
		{
			double[] e = mE;
			double y = Math.Asin(Math.Max(-1.0, Math.Min(1.0, -e[6])));
			double x, z;
			if (Math.Abs(e[6]) < 1.0 - 1e-12)
			{
				x = Math.Atan2(e[7], e[8]);
				z = Math.Atan2(e[3], e[0]);
			}
			else
			{
				// Gimbal lock: only x - z (or x + z) is defined; z is taken as 0.
				x = Math.Atan2(-e[5], e[4]);
				z = 0.0;
			}
			return new Cog3DEulerPELVILIA(x, y, z);
		}

		public static Cog3DMatrix3x3 operator *(Cog3DMatrix3x3 a, Cog3DMatrix3x3 b)
		{
			if (a == null || b == null)
				throw new ArgumentNullException(a == null ? "a" : "b");
			Cog3DMatrix3x3 r = new Cog3DMatrix3x3();
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++)
					r.mE[i * 3 + j] = a.mE[i * 3] * b.mE[j] + a.mE[i * 3 + 1] * b.mE[3 + j] + a.mE[i * 3 + 2] * b.mE[6 + j];
			return r;
		}

		/// <summary>The matrix times a column vector.</summary>
		public static Cog3DVect3 operator *(Cog3DMatrix3x3 m, Cog3DVect3 v)
		{
			if (m == null)
				throw new ArgumentNullException("m");
			double[] e = m.mE;
			return new Cog3DVect3(e[0] * v.X + e[1] * v.Y + e[2] * v.Z, e[3] * v.X + e[4] * v.Y + e[5] * v.Z, e[6] * v.X + e[7] * v.Y + e[8] * v.Z);
		}

		/// <summary>A row vector times the matrix.</summary>
		public static Cog3DVect3 operator *(Cog3DVect3 v, Cog3DMatrix3x3 m)
		{
			if (m == null)
				throw new ArgumentNullException("m");
			double[] e = m.mE;
			return new Cog3DVect3(v.X * e[0] + v.Y * e[3] + v.Z * e[6], v.X * e[1] + v.Y * e[4] + v.Z * e[7], v.X * e[2] + v.Y * e[5] + v.Z * e[8]);
		}

		public override string ToString()
		{
			string s = "<Cog3DMatrix3x3> [";
			for (int i = 0; i < 3; i++)
				s += (i > 0 ? " ," : "") + " [" + Cog3DHelper.CreateStringMatrixElement(this[i, 0]) + ", " + Cog3DHelper.CreateStringMatrixElement(this[i, 1]) + ", " + Cog3DHelper.CreateStringMatrixElement(this[i, 2]) + " ] ";
			return s + " ]";
		}

		public void Dispose() { GC.SuppressFinalize(this); }
	}

	/// <summary>A rotation about the origin, held as an orthonormal matrix.</summary>
	[Serializable]
	public class Cog3DTransformRotation : CogSerializableObjectBase, ICog3DTransform, IDisposable, ICloneable
	{
		private Cog3DMatrix3x3 mMatrix;

		public Cog3DTransformRotation() { mMatrix = new Cog3DMatrix3x3(); }

		public Cog3DTransformRotation(Cog3DTransformRotation other)
		{
			if (other == null)
				throw new ArgumentNullException("other");
			mMatrix = new Cog3DMatrix3x3(other.mMatrix);
		}

		/// <summary>From a rotation matrix: its rows must be orthonormal and its determinant +1 (to 1e-6).</summary>
		public Cog3DTransformRotation(Cog3DMatrix3x3 matrix)
		{
			if (matrix == null)
				throw new ArgumentNullException("matrix");
			Cog3DMatrix3x3 p = matrix * matrix.Transpose();
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++)
					if (Math.Abs(p[i, j] - (i == j ? 1.0 : 0.0)) > 1e-6)
						throw new ArgumentException("The matrix is not a rotation matrix.", "matrix");
			if (matrix.Determinant < 0)
				throw new ArgumentException("The matrix is a reflection, not a rotation.", "matrix");
			mMatrix = new Cog3DMatrix3x3(matrix);
		}

		public Cog3DTransformRotation(Cog3DEulerPELVILIA angles)
		{
			double cx = Math.Cos(angles.X), sx = Math.Sin(angles.X);
			double cy = Math.Cos(angles.Y), sy = Math.Sin(angles.Y);
			double cz = Math.Cos(angles.Z), sz = Math.Sin(angles.Z);
			mMatrix = new Cog3DMatrix3x3(cz, -sz, 0, sz, cz, 0, 0, 0, 1)
				* new Cog3DMatrix3x3(cy, 0, sy, 0, 1, 0, -sy, 0, cy)
				* new Cog3DMatrix3x3(1, 0, 0, 0, cx, -sx, 0, sx, cx);
		}

		public Cog3DMatrix3x3 GetMatrix() { return new Cog3DMatrix3x3(mMatrix); }

		public Cog3DEulerPELVILIA GetEulerPELVILIA() { return mMatrix.ToEulerPELVILIA(); }

		public virtual bool IsIdentity { get { return mMatrix.IsIdentity; } }

		public virtual bool Linear { get { return true; } }

		public Cog3DTransformRotation Inverse()
		{
			Cog3DTransformRotation r = new Cog3DTransformRotation();
			r.mMatrix = mMatrix.Transpose();
			return r;
		}

		/// <summary>This rotation after rhs.</summary>
		public Cog3DTransformRotation Compose(Cog3DTransformRotation rhs)
		{
			if (rhs == null)
				throw new ArgumentNullException("rhs");
			Cog3DTransformRotation r = new Cog3DTransformRotation();
			r.mMatrix = mMatrix * rhs.mMatrix;
			return r;
		}

		public virtual Cog3DVect3 MapPoint(Cog3DVect3 point3D) { return mMatrix * point3D; }

		public virtual Cog3DVect3Collection MapPoints(Cog3DVect3Collection points3D) { return Cog3DTransformMath.MapAll(this, points3D); }

		public virtual ICog3DTransform InverseBase() { return Inverse(); }

		public virtual ICog3DTransform CopyBase() { return new Cog3DTransformRotation(this); }

		public object Clone() { return new Cog3DTransformRotation(this); }

		public virtual ICog3DTransform ComposeBase(ICog3DTransform rhs) { return new Cog3DTransformComposed(this).ComposeBase(rhs); }

		public static Cog3DTransformRotation operator *(Cog3DTransformRotation rotation, Cog3DTransformRotation rhs)
		{
			if (rotation == null)
				throw new ArgumentNullException("rotation");
			return rotation.Compose(rhs);
		}

		public static Cog3DVect3 operator *(Cog3DTransformRotation rotation, Cog3DVect3 point3D)
		{
			if (rotation == null)
				throw new ArgumentNullException("rotation");
			return rotation.MapPoint(point3D);
		}

		public override string ToString() { return "Cog3DTransformRotation: " + mMatrix.ToString(); }

		public void Dispose() { GC.SuppressFinalize(this); }
	}

	/// <summary>A rotation followed by a translation: p -> R·p + t.</summary>
	[Serializable]
	public class Cog3DTransformRigid : CogSerializableObjectBase, ICog3DTransform, IDisposable, ICloneable
	{
		private Cog3DTransformRotation mRotation;
		private Cog3DVect3 mTranslation;

		public Cog3DTransformRigid() { mRotation = new Cog3DTransformRotation(); }

		public Cog3DTransformRigid(Cog3DTransformRigid other)
		{
			if (other == null)
				throw new ArgumentNullException("other");
			mRotation = new Cog3DTransformRotation(other.mRotation);
			mTranslation = other.mTranslation;
		}

		public Cog3DTransformRigid(Cog3DTransformRotation rotation, Cog3DVect3 translation)
		{
			if (rotation == null)
				throw new ArgumentNullException("rotation");
			mRotation = new Cog3DTransformRotation(rotation);
			mTranslation = translation;
		}

		/// <summary>The rotation part (this transform's own object).</summary>
		public Cog3DTransformRotation Rotation { get { return mRotation; } }

		public Cog3DVect3 Translation { get { return mTranslation; } }

		public virtual bool IsIdentity { get { return mRotation.IsIdentity && mTranslation == new Cog3DVect3(0, 0, 0); } }

		public virtual bool Linear { get { return true; } }

		public Cog3DTransformRigid Inverse()
		{
			Cog3DTransformRotation inv = mRotation.Inverse();
			return new Cog3DTransformRigid(inv, inv.MapPoint(mTranslation) * -1.0);
		}

		/// <summary>This transform after rhs.</summary>
		public Cog3DTransformRigid Compose(Cog3DTransformRigid rhs)
		{
			if (rhs == null)
				throw new ArgumentNullException("rhs");
			return new Cog3DTransformRigid(mRotation.Compose(rhs.mRotation), mRotation.MapPoint(rhs.mTranslation) + mTranslation);
		}

		public virtual Cog3DVect3 MapPoint(Cog3DVect3 point3D) { return mRotation.MapPoint(point3D) + mTranslation; }

		public virtual Cog3DVect3Collection MapPoints(Cog3DVect3Collection points3D) { return Cog3DTransformMath.MapAll(this, points3D); }

		public virtual ICog3DTransform InverseBase() { return Inverse(); }

		public virtual ICog3DTransform CopyBase() { return new Cog3DTransformRigid(this); }

		public object Clone() { return new Cog3DTransformRigid(this); }

		public static bool RealEqual(Cog3DTransformRigid a, Cog3DTransformRigid b, double epsilon)
		{
			return Cog3DShapeMath.RealEqual(a, b, epsilon);
		}

		public virtual ICog3DTransform ComposeBase(ICog3DTransform rhs) { return new Cog3DTransformComposed(this).ComposeBase(rhs); }

		public static Cog3DTransformRigid operator *(Cog3DTransformRigid rigid, Cog3DTransformRigid rhs)
		{
			if (rigid == null)
				throw new ArgumentNullException("rigid");
			return rigid.Compose(rhs);
		}

		/// <summary>The rigid transform after the linear one (a linear transform).</summary>
		public static Cog3DTransformLinear operator *(Cog3DTransformRigid rigid, Cog3DTransformLinear rhs)
		{
			if (rigid == null)
				throw new ArgumentNullException("rigid");
			return new Cog3DTransformLinear(rigid.mRotation.GetMatrix(), rigid.mTranslation).Compose(rhs);
		}

		public static Cog3DVect3 operator *(Cog3DTransformRigid rigid, Cog3DVect3 point3D)
		{
			if (rigid == null)
				throw new ArgumentNullException("rigid");
			return rigid.MapPoint(point3D);
		}

		public override string ToString()
		{
			return "Cog3DTransformRigid: < " + mRotation.ToString() + " Translation: (" + Cog3DHelper.CreateStringMatrixElement(mTranslation.X) + " ," + Cog3DHelper.CreateStringMatrixElement(mTranslation.Y) + " ," + Cog3DHelper.CreateStringMatrixElement(mTranslation.Z) + " ) >";
		}

		public void Dispose() { GC.SuppressFinalize(this); }
	}

	/// <summary>A general linear map followed by a translation: p -> M·p + t.</summary>
	[Serializable]
	public class Cog3DTransformLinear : CogSerializableObjectBase, ICog3DTransform, IDisposable, ICloneable
	{
		private Cog3DMatrix3x3 mMatrix;
		private Cog3DVect3 mTranslation;

		public Cog3DTransformLinear() { mMatrix = new Cog3DMatrix3x3(); }

		public Cog3DTransformLinear(Cog3DTransformLinear other)
		{
			if (other == null)
				throw new ArgumentNullException("other");
			mMatrix = new Cog3DMatrix3x3(other.mMatrix);
			mTranslation = other.mTranslation;
		}

		public Cog3DTransformLinear(Cog3DMatrix3x3 matrix, Cog3DVect3 translation)
		{
			if (matrix == null)
				throw new ArgumentNullException("matrix");
			mMatrix = new Cog3DMatrix3x3(matrix);
			mTranslation = translation;
		}

		public Cog3DMatrix3x3 GetMatrix() { return new Cog3DMatrix3x3(mMatrix); }

		public Cog3DVect3 Translation { get { return mTranslation; } }

		public virtual bool IsIdentity { get { return mMatrix.IsIdentity && mTranslation == new Cog3DVect3(0, 0, 0); } }

		public virtual bool Linear { get { return true; } }

		/// <summary>The inverse map; a singular matrix throws.</summary>
		public Cog3DTransformLinear Inverse()
		{
			Cog3DMatrix3x3 inv = mMatrix.Inverse();
			return new Cog3DTransformLinear(inv, (inv * mTranslation) * -1.0);
		}

		/// <summary>This transform after rhs.</summary>
		public Cog3DTransformLinear Compose(Cog3DTransformLinear rhs)
		{
			if (rhs == null)
				throw new ArgumentNullException("rhs");
			return new Cog3DTransformLinear(mMatrix * rhs.mMatrix, mMatrix * rhs.mTranslation + mTranslation);
		}

		public virtual Cog3DVect3 MapPoint(Cog3DVect3 point3D) { return mMatrix * point3D + mTranslation; }

		/// <summary>Maps a direction: the matrix alone, without the translation.</summary>
		public virtual Cog3DVect3 MapVector(Cog3DVect3 vector3D) { return mMatrix * vector3D; }

		public virtual Cog3DVect3Collection MapPoints(Cog3DVect3Collection points3D) { return Cog3DTransformMath.MapAll(this, points3D); }

		public virtual ICog3DTransform InverseBase() { return Inverse(); }

		public virtual ICog3DTransform CopyBase() { return new Cog3DTransformLinear(this); }

		public object Clone() { return new Cog3DTransformLinear(this); }

		public virtual ICog3DTransform ComposeBase(ICog3DTransform rhs) { return new Cog3DTransformComposed(this).ComposeBase(rhs); }

		public static Cog3DTransformLinear operator *(Cog3DTransformLinear linear, Cog3DTransformLinear rhs)
		{
			if (linear == null)
				throw new ArgumentNullException("linear");
			return linear.Compose(rhs);
		}

		public static Cog3DVect3 operator *(Cog3DTransformLinear linear, Cog3DVect3 point3D)
		{
			if (linear == null)
				throw new ArgumentNullException("linear");
			return linear.MapPoint(point3D);
		}

		public override string ToString()
		{
			return "Cog3DTransformLinear: < " + mMatrix.ToString() + " Translation: (" + Cog3DHelper.CreateStringMatrixElement(mTranslation.X) + " ," + Cog3DHelper.CreateStringMatrixElement(mTranslation.Y) + " ," + Cog3DHelper.CreateStringMatrixElement(mTranslation.Z) + " ) >";
		}

		public void Dispose() { GC.SuppressFinalize(this); }
	}

	internal static class Cog3DTransformMath
	{
		/// <summary>Each point mapped, in a new collection.</summary>
		internal static Cog3DVect3Collection MapAll(ICog3DTransform t, Cog3DVect3Collection points3D)
		{
			if (points3D == null)
				throw new ArgumentNullException("points3D");
			Cog3DVect3Collection result = new Cog3DVect3Collection();
			foreach (Cog3DVect3 p in points3D)
				result.Add(t.MapPoint(p));
			return result;
		}
	}
}
