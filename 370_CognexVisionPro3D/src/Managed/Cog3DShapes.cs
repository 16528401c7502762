// The 3D line segment, line, ray, plane, rectangle and box, held in managed fields. They stand for the
// engine wrapper halves of these classes (370's Cog3DLine.cs, Cog3DRay.cs, Cog3DPlane.cs, Cog3DRectangle.cs,
// Cog3DBox.cs, Cog3DShapesBase.cs and 267's 3d_shape.cs), whose state lives behind native pointers
// (not rebuilt). Their callers: 368's shape graphics, 267's tool results, 201's edit controls.
// A rectangle is the unit square [0,1]^2 (z = 0) and a box the unit cube [0,1]^3, scaled by Size
// and then placed by a rigid transform (ShapeFromScaledUnitRectangle / ShapeFromScaledUnitBox).
using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro3D
{
	internal static class Cog3DShapeMath
	{
		internal static double Dot(Cog3DVect3 a, Cog3DVect3 b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }

		internal static Cog3DVect3 Cross(Cog3DVect3 a, Cog3DVect3 b)
		{
			return new Cog3DVect3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
		}

		internal static bool Finite(Cog3DVect3 v)
		{
			double s = v.X + v.Y + v.Z;
			return !double.IsNaN(s) && !double.IsInfinity(s);
		}

		/// <summary>The unit vector along v, or the zero vector when v is zero.</summary>
		internal static Cog3DVect3 Unit(Cog3DVect3 v)
		{
			double l = v.Length;
			return l == 0.0 ? new Cog3DVect3(0, 0, 0) : v / l;
		}

		internal static Cog3DVect3 NearestOnSegment(Cog3DVect3 p1, Cog3DVect3 p2, Cog3DVect3 q)
		{
			Cog3DVect3 d = p2 - p1;
			double dd = Dot(d, d);
			if (dd == 0.0)
				return p1;
			double t = Math.Max(0.0, Math.Min(1.0, Dot(q - p1, d) / dd));
			return p1 + d * t;
		}

		internal static Cog3DAlignedBox Bounds(string space, params Cog3DVect3[] points)
		{
			Cog3DVect3 lo = points[0], hi = points[0];
			foreach (Cog3DVect3 p in points)
			{
				lo = new Cog3DVect3(Math.Min(lo.X, p.X), Math.Min(lo.Y, p.Y), Math.Min(lo.Z, p.Z));
				hi = new Cog3DVect3(Math.Max(hi.X, p.X), Math.Max(hi.Y, p.Y), Math.Max(hi.Z, p.Z));
			}
			Cog3DAlignedBox box = new Cog3DAlignedBox((lo + hi) * 0.5, hi - lo);
			box.SelectedSpaceName3D = space;
			return box;
		}

		internal static bool RealEqual(Cog3DTransformRigid a, Cog3DTransformRigid b, double epsilon)
		{
			if (a == null || b == null)
				return a == b;
			Cog3DMatrix3x3 ma = a.Rotation.GetMatrix(), mb = b.Rotation.GetMatrix();
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++)
					if (Math.Abs(ma[i, j] - mb[i, j]) > epsilon)
						return false;
			return Cog3DVect3.RealEqual(a.Translation, b.Translation, epsilon);
		}

		/// <summary>A rectangle or box stays one only under a rigid transform.</summary>
		internal static Cog3DTransformRigid Rigid(ICog3DTransform transform)
		{
			if (transform == null)
				throw new ArgumentNullException("transform");
			Cog3DTransformRigid rigid = transform as Cog3DTransformRigid;
			if (rigid != null)
				return rigid;
			Cog3DTransformRotation rotation = transform as Cog3DTransformRotation;
			if (rotation != null)
				return new Cog3DTransformRigid(rotation, new Cog3DVect3(0, 0, 0));
			throw new ArgumentException("Only a rigid transform maps this shape onto a shape of its kind.", "transform");
		}
	}

	/// <summary>A line segment from P1 to P2.</summary>
	[Serializable]
	public class Cog3DLineSeg : Cog3DShapeBase, ICog3DShape, IDisposable
	{
		private Cog3DVect3 mP1, mP2;
		private Cog3DShapeStateConstants mShapeState = Cog3DShapeStateConstants.Curve;

		public const long SfP1 = 0x1L << 11;
		public const long SfP2 = 0x1L << 12;
		protected new const long SfNextSf = 0x1L << 13;

		public Cog3DLineSeg() { }

		public Cog3DLineSeg(Cog3DVect3 p1, Cog3DVect3 p2, Cog3DShapeStateConstants shapeState)
		{
			mP1 = p1;
			mP2 = p2;
			mShapeState = shapeState;
		}

		public Cog3DLineSeg(Cog3DLineSeg other)
			: base(other)
		{
			mP1 = other.mP1;
			mP2 = other.mP2;
			mShapeState = other.mShapeState;
		}

		protected Cog3DLineSeg(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

		public Cog3DVect3 P1
		{
			get { return mP1; }
			set { if (value != mP1) { mP1 = value; OnChanged(SfP1); } }
		}

		public Cog3DVect3 P2
		{
			get { return mP2; }
			set { if (value != mP2) { mP2 = value; OnChanged(SfP2); } }
		}

		public Cog3DShapeStateConstants ShapeState
		{
			get { return mShapeState; }
			set { if (value != mShapeState) { mShapeState = value; OnChanged(SfShapeState); } }
		}

		public bool IsFinite { get { return Cog3DShapeMath.Finite(mP1) && Cog3DShapeMath.Finite(mP2); } }

		public bool IsEmpty { get { return false; } }

		/// <summary>A segment whose ends coincide.</summary>
		public bool IsDegenerateCurve { get { return mP1 == mP2; } }

		public double ComputePerimeter() { return (mP2 - mP1).Length; }

		public Cog3DVect3 ComputeNearestPoint(Cog3DVect3 point3D) { return Cog3DShapeMath.NearestOnSegment(mP1, mP2, point3D); }

		public double ComputeDistance(Cog3DVect3 point3D) { return (point3D - ComputeNearestPoint(point3D)).Length; }

		public Cog3DAlignedBox ComputeBoundingBox() { return Cog3DShapeMath.Bounds(SelectedSpaceName3D, mP1, mP2); }

		public ICog3DShape MapShape(ICog3DTransform transform)
		{
			if (transform == null)
				throw new ArgumentNullException("transform");
			Cog3DLineSeg r = new Cog3DLineSeg(transform.MapPoint(mP1), transform.MapPoint(mP2), mShapeState);
			r.spaceName3D = spaceName3D;
			return r;
		}

		public ICog3DShape Clone() { return new Cog3DLineSeg(this); }

		public static bool RealEqual(Cog3DLineSeg a, Cog3DLineSeg b, double epsilon)
		{
			if (a == null || b == null)
				return a == b;
			return a.spaceName3D == b.spaceName3D && a.mShapeState == b.mShapeState
				&& Cog3DVect3.RealEqual(a.mP1, b.mP1, epsilon) && Cog3DVect3.RealEqual(a.mP2, b.mP2, epsilon);
		}

		public override string ToString()
		{
			return "  Cog3DLineSeg: " + Environment.NewLine + "  P1: " + mP1.ToString() + Environment.NewLine + "  P2: " + mP2.ToString() + Environment.NewLine + "  ShapeState " + mShapeState.ToString();
		}

		public void Dispose() { GC.SuppressFinalize(this); }
	}

	/// <summary>An infinite line, kept as its point nearest the origin and a unit direction.</summary>
	[Serializable]
	public class Cog3DLine : Cog3DShapeBase, ICog3DShape, IDisposable
	{
		public enum ParameterizationType
		{
			Points = 1,
			PointAndDirection = 2
		}

		private Cog3DVect3 mPoint, mDirection;
		private Cog3DShapeStateConstants mShapeState = Cog3DShapeStateConstants.Curve;

		public const long SfPointNearestOrigin = 0x1L << 11;
		public const long SfDirection = 0x1L << 12;
		protected new const long SfNextSf = 0x1L << 13;

		/// <summary>A degenerate line (no direction) through the origin.</summary>
		public Cog3DLine() { }

		/// <summary>Through two points, or through a point along a direction.</summary>
		public Cog3DLine(Cog3DVect3 a, Cog3DVect3 b, ParameterizationType type)
		{
			if (type == ParameterizationType.Points)
				Set(a, b - a);
			else if (type == ParameterizationType.PointAndDirection)
				Set(a, b);
			else
				throw new ArgumentException("Invalid ParameterizationType.", "type");
		}

		public Cog3DLine(Cog3DLine other)
			: base(other)
		{
			mPoint = other.mPoint;
			mDirection = other.mDirection;
			mShapeState = other.mShapeState;
		}

		protected Cog3DLine(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

		private void Set(Cog3DVect3 point, Cog3DVect3 direction)
		{
			mDirection = Cog3DShapeMath.Unit(direction);
			mPoint = point - mDirection * Cog3DShapeMath.Dot(point, mDirection);
		}

		public Cog3DVect3 PointNearestOrigin { get { return mPoint; } }

		public Cog3DVect3 Direction
		{
			get
			{
				if (IsDegenerateCurve)
					throw new InvalidOperationException("A degenerate line has no direction.");
				return mDirection;
			}
		}

		public Cog3DShapeStateConstants ShapeState
		{
			get { return mShapeState; }
			set { if (value != mShapeState) { mShapeState = value; OnChanged(SfShapeState); } }
		}

		public bool IsFinite { get { return Cog3DShapeMath.Finite(mPoint) && Cog3DShapeMath.Finite(mDirection); } }

		public bool IsEmpty { get { return false; } }

		public bool IsDegenerateCurve { get { return mDirection.Length == 0.0; } }

		public double ComputePerimeter() { return IsDegenerateCurve ? 0.0 : double.PositiveInfinity; }

		public Cog3DVect3 ComputeNearestPoint(Cog3DVect3 point3D)
		{
			return mPoint + mDirection * Cog3DShapeMath.Dot(point3D - mPoint, mDirection);
		}

		public double ComputeDistance(Cog3DVect3 point3D) { return (point3D - ComputeNearestPoint(point3D)).Length; }

		/// <summary>Unbounded along every axis the line moves in.</summary>
		public Cog3DAlignedBox ComputeBoundingBox()
		{
			double inf = double.PositiveInfinity;
			Cog3DVect3 size = new Cog3DVect3(mDirection.X != 0 ? inf : 0, mDirection.Y != 0 ? inf : 0, mDirection.Z != 0 ? inf : 0);
			Cog3DAlignedBox box = new Cog3DAlignedBox(mPoint, size);
			box.SelectedSpaceName3D = SelectedSpaceName3D;
			return box;
		}

		public ICog3DShape MapShape(ICog3DTransform transform)
		{
			if (transform == null)
				throw new ArgumentNullException("transform");
			Cog3DLine r = new Cog3DLine(transform.MapPoint(mPoint), transform.MapPoint(mPoint + mDirection), ParameterizationType.Points);
			r.mShapeState = mShapeState;
			r.spaceName3D = spaceName3D;
			return r;
		}

		public ICog3DShape Clone() { return new Cog3DLine(this); }

		/// <summary>Same space and state, and the same point set (directions may be opposite).</summary>
		public static bool RealEqual(Cog3DLine a, Cog3DLine b, double epsilon)
		{
			if (a == null || b == null)
				return a == b;
			return a.spaceName3D == b.spaceName3D && a.mShapeState == b.mShapeState
				&& Cog3DVect3.RealEqual(a.mPoint, b.mPoint, epsilon)
				&& (Cog3DVect3.RealEqual(a.mDirection, b.mDirection, epsilon) || Cog3DVect3.RealEqual(a.mDirection, b.mDirection * -1.0, epsilon));
		}

		public override string ToString()
		{
			string s = "  Cog3DLine: " + Environment.NewLine + "  PointNearestOrigin: " + mPoint.ToString() + Environment.NewLine;
			s += IsDegenerateCurve ? "  Degenerate Line " + Environment.NewLine : "  Direction: " + mDirection.ToString() + Environment.NewLine;
			return s + "  ShapeState " + mShapeState.ToString();
		}

		public void Dispose() { GC.SuppressFinalize(this); }
	}

	/// <summary>A plane: the points x with Normal·x = Offset (Normal of unit length).</summary>
	[Serializable]
	public class Cog3DPlane : Cog3DShapeBase, ICog3DShape, IDisposable
	{
		private Cog3DVect3 mNormal = new Cog3DVect3(0, 0, 1);
		private double mOffset;
		private Cog3DShapeStateConstants mShapeState = Cog3DShapeStateConstants.Surface;

		public const long SfNormal = 0x1L << 11;
		public const long SfOffset = 0x1L << 12;
		protected new const long SfNextSf = 0x1L << 13;

		/// <summary>The plane z = 0.</summary>
		public Cog3DPlane() { }

		/// <summary>The plane through point3D with the given normal (a zero normal gives a degenerate plane).</summary>
		public Cog3DPlane(Cog3DVect3 point3D, Cog3DVect3 normal)
		{
			mNormal = Cog3DShapeMath.Unit(normal);
			mOffset = Cog3DShapeMath.Dot(mNormal, point3D);
		}

		/// <summary>The plane with the given normal at the given signed distance from the origin along it (267's tools).</summary>
		public Cog3DPlane(Cog3DVect3 normal, double offset)
		{
			mNormal = Cog3DShapeMath.Unit(normal);
			mOffset = offset;
		}

		public Cog3DPlane(Cog3DPlane other)
			: base(other)
		{
			mNormal = other.mNormal;
			mOffset = other.mOffset;
			mShapeState = other.mShapeState;
		}

		protected Cog3DPlane(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

		public Cog3DVect3 Normal { get { return mNormal; } }

		/// <summary>The signed distance of the plane from the origin along Normal.</summary>
		public double Offset { get { return mOffset; } }

		/// <summary>The angle (radians, 0..pi/2) between the plane and the XY plane.</summary>
		public double GetTilt() { return Math.Acos(Math.Min(1.0, Math.Abs(mNormal.Z))); }

		/// <summary>The direction (radians) of the normal's XY projection, the normal taken toward +Z.</summary>
		public double GetRotation()
		{
			Cog3DVect3 n = mNormal.Z < 0 ? mNormal * -1.0 : mNormal;
			return Math.Atan2(n.Y, n.X);
		}

		public Cog3DShapeStateConstants ShapeState
		{
			get { return mShapeState; }
			set { if (value != mShapeState) { mShapeState = value; OnChanged(SfShapeState); } }
		}

		public bool IsFinite { get { return Cog3DShapeMath.Finite(mNormal) && !double.IsNaN(mOffset) && !double.IsInfinity(mOffset); } }

		public bool IsEmpty { get { return false; } }

		public bool IsDegenerateSurface { get { return mNormal.Length == 0.0; } }

		public Cog3DVect3 ComputeNearestPoint(Cog3DVect3 point3D)
		{
			return point3D - mNormal * (Cog3DShapeMath.Dot(mNormal, point3D) - mOffset);
		}

		public double ComputeDistance(Cog3DVect3 point3D) { return Math.Abs(Cog3DShapeMath.Dot(mNormal, point3D) - mOffset); }

		/// <summary>Unbounded along every axis the plane extends in.</summary>
		public Cog3DAlignedBox ComputeBoundingBox()
		{
			double inf = double.PositiveInfinity;
			Cog3DVect3 n = mNormal;
			Cog3DVect3 size = new Cog3DVect3(n.Y != 0 || n.Z != 0 ? inf : 0, n.X != 0 || n.Z != 0 ? inf : 0, n.X != 0 || n.Y != 0 ? inf : 0);
			Cog3DAlignedBox box = new Cog3DAlignedBox(n * mOffset, size);
			box.SelectedSpaceName3D = SelectedSpaceName3D;
			return box;
		}

		/// <summary>Maps a point of the plane and two directions in it.</summary>
		public ICog3DShape MapShape(ICog3DTransform transform)
		{
			if (transform == null)
				throw new ArgumentNullException("transform");
			Cog3DVect3 p = mNormal * mOffset;
			Cog3DVect3 u = Cog3DShapeMath.Cross(mNormal, Math.Abs(mNormal.X) < 0.9 ? new Cog3DVect3(1, 0, 0) : new Cog3DVect3(0, 1, 0));
			Cog3DVect3 v = Cog3DShapeMath.Cross(mNormal, u);
			Cog3DVect3 mp = transform.MapPoint(p);
			Cog3DVect3 n = Cog3DShapeMath.Cross(transform.MapPoint(p + u) - mp, transform.MapPoint(p + v) - mp);
			Cog3DPlane r = new Cog3DPlane(mp, n);
			r.mShapeState = mShapeState;
			r.spaceName3D = spaceName3D;
			return r;
		}

		public ICog3DShape Clone() { return new Cog3DPlane(this); }

		/// <summary>Same space and state, and the same point set (normals may be opposite).</summary>
		public static bool RealEqual(Cog3DPlane a, Cog3DPlane b, double epsilon)
		{
			if (a == null || b == null)
				return a == b;
			if (a.spaceName3D != b.spaceName3D || a.mShapeState != b.mShapeState)
				return false;
			return (Cog3DVect3.RealEqual(a.mNormal, b.mNormal, epsilon) && Math.Abs(a.mOffset - b.mOffset) <= epsilon)
				|| (Cog3DVect3.RealEqual(a.mNormal, b.mNormal * -1.0, epsilon) && Math.Abs(a.mOffset + b.mOffset) <= epsilon);
		}

		public override string ToString()
		{
			string s = "  Cog3DPlane: " + Environment.NewLine;
			s += IsDegenerateSurface ? "  Degenerate Plane " + Environment.NewLine
				: "  Offset: " + mOffset.ToString() + Environment.NewLine + "  Normal: " + mNormal.ToString() + Environment.NewLine;
			return s + "  ShapeState " + mShapeState.ToString();
		}

		public void Dispose() { GC.SuppressFinalize(this); }
	}

	/// <summary>A rectangle: the unit square scaled by Size and placed by ShapeFromScaledUnitRectangle.</summary>
	[Serializable]
	public class Cog3DRectangle : Cog3DShapeBase, ICog3DShape, IDisposable
	{
		private Cog3DVect2 mSize;
		private Cog3DTransformRigid mShapeFromScaledUnitRectangle = new Cog3DTransformRigid();
		private Cog3DShapeStateConstants mShapeState = Cog3DShapeStateConstants.Surface;

		public const long SfSize = 0x1L << 11;
		public const long SfShapeFromScaledUnitRectangle = 0x1L << 12;
		protected new const long SfNextSf = 0x1L << 13;

		public Cog3DRectangle() { }

		public Cog3DRectangle(Cog3DVect2 size, Cog3DTransformRigid shapeFromScaledUnitRectangle, Cog3DShapeStateConstants shapeState)
		{
			Size = size;
			SetShapeFromScaledUnitRectangle(shapeFromScaledUnitRectangle);
			mShapeState = shapeState;
		}

		public Cog3DRectangle(Cog3DRectangle other)
			: base(other)
		{
			mSize = other.mSize;
			mShapeFromScaledUnitRectangle = new Cog3DTransformRigid(other.mShapeFromScaledUnitRectangle);
			mShapeState = other.mShapeState;
		}

		protected Cog3DRectangle(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

		/// <summary>The side lengths along the rectangle's own X and Y (each at least 0).</summary>
		public Cog3DVect2 Size
		{
			get { return mSize; }
			set
			{
				if (value.X < 0 || value.Y < 0)
					throw new ArgumentOutOfRangeException("value", "A rectangle size cannot be negative.");
				if (value != mSize) { mSize = value; OnChanged(SfSize); }
			}
		}

		public Cog3DVect3 Center { get { return mShapeFromScaledUnitRectangle.MapPoint(new Cog3DVect3(0.5 * mSize.X, 0.5 * mSize.Y, 0)); } }

		public virtual Cog3DTransformRigid ShapeFromScaledUnitRectangle { get { return mShapeFromScaledUnitRectangle; } }

		public Cog3DTransformRigid GetShapeFromScaledUnitRectangle() { return new Cog3DTransformRigid(mShapeFromScaledUnitRectangle); }

		public void SetShapeFromScaledUnitRectangle(Cog3DTransformRigid value)
		{
			if (value == null)
				throw new ArgumentNullException("value");
			mShapeFromScaledUnitRectangle = new Cog3DTransformRigid(value);
			OnChanged(SfShapeFromScaledUnitRectangle);
		}

		public Cog3DShapeStateConstants ShapeState
		{
			get { return mShapeState; }
			set { if (value != mShapeState) { mShapeState = value; OnChanged(SfShapeState); } }
		}

		public bool IsFinite { get { return Cog3DShapeMath.Finite(Center) && !double.IsInfinity(mSize.X + mSize.Y); } }

		public bool IsEmpty { get { return false; } }

		/// <summary>A rectangle with a side of length 0 (a segment or a point).</summary>
		public bool IsDegenerateSurface { get { return mSize.X == 0 || mSize.Y == 0; } }

		public double ComputeArea() { return mSize.X * mSize.Y; }

		public double ComputePerimeter() { return 2.0 * (mSize.X + mSize.Y); }

		private Cog3DVect3[] Corners()
		{
			Cog3DTransformRigid t = mShapeFromScaledUnitRectangle;
			return new Cog3DVect3[] { t.MapPoint(new Cog3DVect3(0, 0, 0)), t.MapPoint(new Cog3DVect3(mSize.X, 0, 0)), t.MapPoint(new Cog3DVect3(mSize.X, mSize.Y, 0)), t.MapPoint(new Cog3DVect3(0, mSize.Y, 0)) };
		}

		public Cog3DVect3 ComputeNearestPoint(Cog3DVect3 point3D)
		{
			Cog3DVect3 l = mShapeFromScaledUnitRectangle.Inverse().MapPoint(point3D);
			return mShapeFromScaledUnitRectangle.MapPoint(new Cog3DVect3(Math.Max(0, Math.Min(mSize.X, l.X)), Math.Max(0, Math.Min(mSize.Y, l.Y)), 0));
		}

		public double ComputeDistance(Cog3DVect3 point3D) { return (point3D - ComputeNearestPoint(point3D)).Length; }

		public Cog3DAlignedBox ComputeBoundingBox() { return Cog3DShapeMath.Bounds(SelectedSpaceName3D, Corners()); }

		public ICog3DShape MapShape(ICog3DTransform transform)
		{
			Cog3DRectangle r = new Cog3DRectangle(mSize, Cog3DShapeMath.Rigid(transform).Compose(mShapeFromScaledUnitRectangle), mShapeState);
			r.spaceName3D = spaceName3D;
			return r;
		}

		public ICog3DShape Clone() { return new Cog3DRectangle(this); }

		public static bool RealEqual(Cog3DRectangle a, Cog3DRectangle b, double epsilon)
		{
			if (a == null || b == null)
				return a == b;
			return a.spaceName3D == b.spaceName3D && a.mShapeState == b.mShapeState
				&& Math.Abs(a.mSize.X - b.mSize.X) <= epsilon && Math.Abs(a.mSize.Y - b.mSize.Y) <= epsilon
				&& Cog3DShapeMath.RealEqual(a.mShapeFromScaledUnitRectangle, b.mShapeFromScaledUnitRectangle, epsilon);
		}

		public override string ToString()
		{
			return "  Center: " + Center.ToString() + Environment.NewLine + "  Size: " + mSize.ToString() + Environment.NewLine + "  ShapeFromScaledUnitRectangle: " + mShapeFromScaledUnitRectangle.ToString() + Environment.NewLine + "  ShapeState: " + mShapeState.ToString() + Environment.NewLine;
		}

		public void Dispose() { GC.SuppressFinalize(this); }
	}

	/// <summary>A solid box: the unit cube scaled by Size and placed by ShapeFromScaledUnitBox.</summary>
	[Serializable]
	public class Cog3DBox : Cog3DShapeBase, ICog3DShape, IDisposable
	{
		private Cog3DVect3 mSize;
		private Cog3DTransformRigid mShapeFromScaledUnitBox = new Cog3DTransformRigid();
		private Cog3DShapeStateConstants mShapeState = Cog3DShapeStateConstants.Volume;

		public const long SfCenter = 0x1L << 11;
		public const long SfSize = 0x1L << 12;
		public const long SfGetShapeFromScaledUnitBox = 0x1L << 13;
		public const long SfGetOriginVertexXVectorYVectorZ = 0x1L << 17;
		protected new const long SfNextSf = 0x1L << 18;

		public Cog3DBox() { }

		public Cog3DBox(Cog3DVect3 size, Cog3DTransformRigid shapeFromScaledUnitBox, Cog3DShapeStateConstants shapeState)
		{
			Size = size;
			SetShapeFromScaledUnitBox(shapeFromScaledUnitBox);
			mShapeState = shapeState;
		}

		public Cog3DBox(Cog3DBox other)
			: base(other)
		{
			mSize = other.mSize;
			mShapeFromScaledUnitBox = new Cog3DTransformRigid(other.mShapeFromScaledUnitBox);
			mShapeState = other.mShapeState;
		}

		protected Cog3DBox(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

		/// <summary>The edge lengths along the box's own X, Y and Z (each at least 0).</summary>
		public Cog3DVect3 Size
		{
			get { return mSize; }
			set
			{
				if (value.X < 0 || value.Y < 0 || value.Z < 0)
					throw new ArgumentOutOfRangeException("value", "A box size cannot be negative.");
				if (value != mSize) { mSize = value; OnChanged(SfSize); }
			}
		}

		public Cog3DVect3 Center { get { return mShapeFromScaledUnitBox.MapPoint(mSize * 0.5); } }

		public virtual Cog3DTransformRigid ShapeFromScaledUnitBox { get { return mShapeFromScaledUnitBox; } }

		public Cog3DTransformRigid GetShapeFromScaledUnitBox() { return new Cog3DTransformRigid(mShapeFromScaledUnitBox); }

		public void SetShapeFromScaledUnitBox(Cog3DTransformRigid value)
		{
			if (value == null)
				throw new ArgumentNullException("value");
			mShapeFromScaledUnitBox = new Cog3DTransformRigid(value);
			OnChanged(SfGetShapeFromScaledUnitBox);
		}

		/// <summary>
		/// The box with a corner at originVertex, edges along xVector and yVector (the Y edge taken
		/// square to X), and height zHeight along X × Y (a negative height lies on the other side).
		/// </summary>
		public void SetOriginVertexXVectorYVectorZ(Cog3DVect3 originVertex, Cog3DVect3 xVector, Cog3DVect3 yVector, double zHeight)
		{
			Cog3DVect3 ex = Cog3DShapeMath.Unit(xVector);
			Cog3DVect3 ez = Cog3DShapeMath.Unit(Cog3DShapeMath.Cross(ex, yVector));
			if (ex.Length == 0.0 || ez.Length == 0.0)
				throw new ArgumentException("The X and Y vectors must be non-zero and not parallel.");
			Cog3DVect3 ey = Cog3DShapeMath.Cross(ez, ex);
			Cog3DMatrix3x3 m = new Cog3DMatrix3x3(ex.X, ey.X, ez.X, ex.Y, ey.Y, ez.Y, ex.Z, ey.Z, ez.Z);
			if (zHeight < 0)
			{
				originVertex = originVertex + ez * zHeight;
				zHeight = -zHeight;
			}
			Size = new Cog3DVect3(xVector.Length, Cog3DShapeMath.Dot(yVector, ey), zHeight);
			mShapeFromScaledUnitBox = new Cog3DTransformRigid(new Cog3DTransformRotation(m), originVertex);
			OnChanged(SfGetOriginVertexXVectorYVectorZ);
		}

		public Cog3DShapeStateConstants ShapeState
		{
			get { return mShapeState; }
			set { if (value != mShapeState) { mShapeState = value; OnChanged(SfShapeState); } }
		}

		public bool IsFinite { get { return Cog3DShapeMath.Finite(Center) && Cog3DShapeMath.Finite(mSize); } }

		public bool IsEmpty { get { return false; } }

		/// <summary>A box flat in two directions (a segment or a point): no surface.</summary>
		public bool IsDegenerateSurface { get { return (mSize.X == 0 ? 1 : 0) + (mSize.Y == 0 ? 1 : 0) + (mSize.Z == 0 ? 1 : 0) >= 2; } }

		/// <summary>A box with an edge of length 0: no volume.</summary>
		public bool IsDegenerateVolume { get { return mSize.X == 0 || mSize.Y == 0 || mSize.Z == 0; } }

		public double ComputeVolume() { return mSize.X * mSize.Y * mSize.Z; }

		public double ComputeArea() { return 2.0 * (mSize.X * mSize.Y + mSize.Y * mSize.Z + mSize.Z * mSize.X); }

		public Cog3DVect3 ComputeNearestPoint(Cog3DVect3 point3D)
		{
			Cog3DVect3 l = mShapeFromScaledUnitBox.Inverse().MapPoint(point3D);
			return mShapeFromScaledUnitBox.MapPoint(new Cog3DVect3(Math.Max(0, Math.Min(mSize.X, l.X)), Math.Max(0, Math.Min(mSize.Y, l.Y)), Math.Max(0, Math.Min(mSize.Z, l.Z))));
		}

		public double ComputeDistance(Cog3DVect3 point3D) { return (point3D - ComputeNearestPoint(point3D)).Length; }

		public Cog3DAlignedBox ComputeBoundingBox()
		{
			Cog3DVect3[] c = new Cog3DVect3[8];
			for (int i = 0; i < 8; i++)
				c[i] = mShapeFromScaledUnitBox.MapPoint(new Cog3DVect3((i & 1) * mSize.X, ((i >> 1) & 1) * mSize.Y, ((i >> 2) & 1) * mSize.Z));
			return Cog3DShapeMath.Bounds(SelectedSpaceName3D, c);
		}

		public ICog3DShape MapShape(ICog3DTransform transform)
		{
			Cog3DBox r = new Cog3DBox(mSize, Cog3DShapeMath.Rigid(transform).Compose(mShapeFromScaledUnitBox), mShapeState);
			r.spaceName3D = spaceName3D;
			return r;
		}

		public ICog3DShape Clone() { return new Cog3DBox(this); }

		public static bool RealEqual(Cog3DBox a, Cog3DBox b, double epsilon)
		{
			if (a == null || b == null)
				return a == b;
			return a.spaceName3D == b.spaceName3D && a.mShapeState == b.mShapeState
				&& Cog3DVect3.RealEqual(a.mSize, b.mSize, epsilon)
				&& Cog3DShapeMath.RealEqual(a.mShapeFromScaledUnitBox, b.mShapeFromScaledUnitBox, epsilon);
		}

		public override string ToString()
		{
			return "  Cog3DBox: " + Environment.NewLine + "  Center: " + Center.ToString() + Environment.NewLine + "  Size: " + mSize.ToString() + Environment.NewLine + "  ShapeFromScaledUnitBox: " + mShapeFromScaledUnitBox.ToString() + Environment.NewLine + "  ShapeState " + mShapeState.ToString() + Environment.NewLine + "  SelectedSpaceName3D " + SelectedSpaceName3D + Environment.NewLine;
		}

		public void Dispose() { GC.SuppressFinalize(this); }
	}

	/// <summary>A ray: the points P1 + t·Direction, t at least 0 (Direction of unit length).</summary>
	[Serializable]
	public class Cog3DRay : Cog3DShapeBase, ICog3DShape, IDisposable
	{
		public enum ParameterizationType
		{
			Points = 1,
			PointAndDirection = 2
		}

		private Cog3DVect3 mP1, mDirection;
		private Cog3DShapeStateConstants mShapeState = Cog3DShapeStateConstants.Curve;

		public const long SfP1 = 0x1L << 11;
		public const long SfDirection = 0x1L << 12;
		protected new const long SfNextSf = 0x1L << 13;

		/// <summary>A degenerate ray (no direction) at the origin.</summary>
		public Cog3DRay() { }

		/// <summary>From its start toward a second point, or from its start along a direction.</summary>
		public Cog3DRay(Cog3DVect3 p1, Cog3DVect3 b, ParameterizationType type)
		{
			if (type != ParameterizationType.Points && type != ParameterizationType.PointAndDirection)
				throw new ArgumentException("Invalid ParameterizationType.", "type");
			mP1 = p1;
			mDirection = Cog3DShapeMath.Unit(type == ParameterizationType.Points ? b - p1 : b);
		}

		public Cog3DRay(Cog3DRay other)
			: base(other)
		{
			mP1 = other.mP1;
			mDirection = other.mDirection;
			mShapeState = other.mShapeState;
		}

		protected Cog3DRay(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

		public Cog3DVect3 P1 { get { return mP1; } }

		public Cog3DVect3 Direction
		{
			get
			{
				if (IsDegenerateCurve)
					throw new InvalidOperationException("A degenerate ray has no direction.");
				return mDirection;
			}
		}

		public Cog3DShapeStateConstants ShapeState
		{
			get { return mShapeState; }
			set { if (value != mShapeState) { mShapeState = value; OnChanged(SfShapeState); } }
		}

		public bool IsFinite { get { return Cog3DShapeMath.Finite(mP1) && Cog3DShapeMath.Finite(mDirection); } }

		public bool IsEmpty { get { return false; } }

		public bool IsDegenerateCurve { get { return mDirection.Length == 0.0; } }

		public Cog3DVect3 ComputeNearestPoint(Cog3DVect3 point3D)
		{
			return mP1 + mDirection * Math.Max(0.0, Cog3DShapeMath.Dot(point3D - mP1, mDirection));
		}

		public double ComputeDistance(Cog3DVect3 point3D) { return (point3D - ComputeNearestPoint(point3D)).Length; }

		/// <summary>Unbounded along every axis the ray moves in (an aligned box cannot hold a half-space).</summary>
		public Cog3DAlignedBox ComputeBoundingBox()
		{
			double inf = double.PositiveInfinity;
			Cog3DVect3 size = new Cog3DVect3(mDirection.X != 0 ? inf : 0, mDirection.Y != 0 ? inf : 0, mDirection.Z != 0 ? inf : 0);
			Cog3DAlignedBox box = new Cog3DAlignedBox(mP1, size);
			box.SelectedSpaceName3D = SelectedSpaceName3D;
			return box;
		}

		public ICog3DShape MapShape(ICog3DTransform transform)
		{
			if (transform == null)
				throw new ArgumentNullException("transform");
			Cog3DRay r = new Cog3DRay(transform.MapPoint(mP1), transform.MapPoint(mP1 + mDirection), ParameterizationType.Points);
			r.mShapeState = mShapeState;
			r.spaceName3D = spaceName3D;
			return r;
		}

		public ICog3DShape Clone() { return new Cog3DRay(this); }

		public static bool RealEqual(Cog3DRay a, Cog3DRay b, double epsilon)
		{
			if (a == null || b == null)
				return a == b;
			return a.spaceName3D == b.spaceName3D && a.mShapeState == b.mShapeState
				&& Cog3DVect3.RealEqual(a.mP1, b.mP1, epsilon) && Cog3DVect3.RealEqual(a.mDirection, b.mDirection, epsilon);
		}

		public override string ToString()
		{
			string s = "  Cog3DRay: " + Environment.NewLine + "  P1: " + mP1.ToString() + Environment.NewLine;
			s += IsDegenerateCurve ? "  Degenerate Ray " + Environment.NewLine : "  Direction: " + mDirection.ToString() + Environment.NewLine;
			return s + "  ShapeState " + mShapeState.ToString();
		}

		public void Dispose() { GC.SuppressFinalize(this); }
	}
}
