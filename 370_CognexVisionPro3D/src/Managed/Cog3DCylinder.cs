// The 3D cylinder, held in managed fields. It stands for the engine wrapper halves of Cog3DCylinder (267's
// Cog3DCylinder.cs, 370's Cognex.VisionPro3D.cs), whose state lives behind a native pointer (not rebuilt).
// Like the box beside it: the unit cylinder (radius 1 around the Z axis, from z = 0 to z = 1) scaled by
// Radius and Height and placed by a rigid transform (ShapeFromScaledUnitCylinder). As a Volume it is the
// solid, as a Surface its mantle and ends, as a Curve its two rims.
using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro3D
{
	[Serializable]
	public class Cog3DCylinder : Cog3DShapeBase, ICog3DShape, ICog3DCurve, ICog3DSurface, ICog3DVolume, IDisposable
	{
		private double mRadius;
		private double mHeight;
		private Cog3DTransformRigid mShapeFromScaledUnitCylinder = new Cog3DTransformRigid();
		// As for the box, a new cylinder is a solid.
		private Cog3DShapeStateConstants mShapeState = Cog3DShapeStateConstants.Volume;

		public const long SfStartCircle = 2048L;
		public const long SfRadius = 4096L;
		public const long SfHeight = 8192L;
		public const long SfAxisDirection = 16384L;
		public const long SfGetShapeFromScaledUnitCylinder = 32768L;
		public const long SfGetEndCircle = 65536L;
		protected new const long SfNextSf = 131072L;

		public Cog3DCylinder() { }

		public Cog3DCylinder(double radius, double height, Cog3DTransformRigid shapeFromScaledUnitCylinder, Cog3DShapeStateConstants shapeState)
		{
			Radius = radius;
			Height = height;
			SetShapeFromScaledUnitCylinder(shapeFromScaledUnitCylinder);
			mShapeState = shapeState;
		}

		public Cog3DCylinder(Cog3DCylinder other)
			: base(other)
		{
			mRadius = other.mRadius;
			mHeight = other.mHeight;
			mShapeFromScaledUnitCylinder = new Cog3DTransformRigid(other.mShapeFromScaledUnitCylinder);
			mShapeState = other.mShapeState;
		}

		protected Cog3DCylinder(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

		public double Radius
		{
			get { return mRadius; }
			set
			{
				if (value < 0) throw new ArgumentOutOfRangeException("value", "A cylinder radius cannot be negative.");
				if (value != mRadius) { mRadius = value; OnChanged(SfRadius | SfStartCircle | SfGetEndCircle); }
			}
		}

		public double Height
		{
			get { return mHeight; }
			set
			{
				if (value < 0) throw new ArgumentOutOfRangeException("value", "A cylinder height cannot be negative.");
				if (value != mHeight) { mHeight = value; OnChanged(SfHeight | SfGetEndCircle); }
			}
		}

		/// <summary>The unit direction of the axis, from the start circle to the end circle.</summary>
		public Cog3DVect3 AxisDirection { get { return mShapeFromScaledUnitCylinder.Rotation.MapPoint(new Cog3DVect3(0, 0, 1)); } }

		public Cog3DTransformRigid GetShapeFromScaledUnitCylinder() { return new Cog3DTransformRigid(mShapeFromScaledUnitCylinder); }

		public void SetShapeFromScaledUnitCylinder(Cog3DTransformRigid value)
		{
			if (value == null) throw new ArgumentNullException("value");
			mShapeFromScaledUnitCylinder = new Cog3DTransformRigid(value);
			OnChanged(SfGetShapeFromScaledUnitCylinder | SfStartCircle | SfGetEndCircle | SfAxisDirection);
		}

		/// <summary>The rim at the axis' start (z = 0).</summary>
		public Cog3DCircle StartCircle { get { return Rim(0); } }

		/// <summary>The rim at the axis' end (z = Height).</summary>
		public Cog3DCircle GetEndCircle() { return Rim(mHeight); }

		private Cog3DCircle Rim(double z)
		{
			Cog3DTransformRigid at = mShapeFromScaledUnitCylinder.Compose(new Cog3DTransformRigid(new Cog3DTransformRotation(), new Cog3DVect3(0, 0, z)));
			Cog3DCircle c = new Cog3DCircle(mRadius, at, Cog3DShapeStateConstants.Curve);
			c.spaceName3D = spaceName3D;
			return c;
		}

		public Cog3DShapeStateConstants ShapeState
		{
			get { return mShapeState; }
			set { if (value != mShapeState) { mShapeState = value; OnChanged(SfShapeState); } }
		}

		public bool IsFinite { get { return Cog3DShapeMath.Finite(mShapeFromScaledUnitCylinder.Translation) && !double.IsInfinity(mRadius + mHeight); } }

		public bool IsEmpty { get { return false; } }

		public bool IsDegenerateCurve { get { return mRadius == 0; } }

		public bool IsDegenerateSurface { get { return mRadius == 0 && mHeight == 0; } }

		public bool IsDegenerateVolume { get { return mRadius == 0 || mHeight == 0; } }

		public double ComputePerimeter() { return 2.0 * 2.0 * Math.PI * mRadius; }

		public double ComputeArea() { return 2.0 * Math.PI * mRadius * (mRadius + mHeight); }

		public double ComputeVolume() { return Math.PI * mRadius * mRadius * mHeight; }

		public Cog3DVect3 ComputeNearestPointCurve(Cog3DVect3 point3D)
		{
			Cog3DVect3 a = StartCircle.ComputeNearestPointCurve(point3D), b = GetEndCircle().ComputeNearestPointCurve(point3D);
			return (point3D - a).Length <= (point3D - b).Length ? a : b;
		}

		/// <summary>In the cylinder's own frame: the radial distance of l from the axis, and l clamped into the solid.</summary>
		private Cog3DVect3 ClampSolid(Cog3DVect3 l, out double r)
		{
			r = Math.Sqrt(l.X * l.X + l.Y * l.Y);
			double s = r <= mRadius ? 1.0 : mRadius / r;
			return new Cog3DVect3(l.X * s, l.Y * s, Math.Max(0, Math.Min(mHeight, l.Z)));
		}

		public Cog3DVect3 ComputeNearestPointSurface(Cog3DVect3 point3D)
		{
			Cog3DVect3 l = mShapeFromScaledUnitCylinder.Inverse().MapPoint(point3D);
			double r;
			Cog3DVect3 q = ClampSolid(l, out r);
			if (r >= mRadius || l.Z <= 0 || l.Z >= mHeight)
				return mShapeFromScaledUnitCylinder.MapPoint(q);
			// Inside the solid: the nearest of the mantle and the two ends.
			double toMantle = mRadius - r, toStart = l.Z, toEnd = mHeight - l.Z;
			if (toMantle <= toStart && toMantle <= toEnd)
				q = r == 0 ? new Cog3DVect3(mRadius, 0, l.Z) : new Cog3DVect3(l.X * mRadius / r, l.Y * mRadius / r, l.Z);
			else
				q = new Cog3DVect3(l.X, l.Y, toStart <= toEnd ? 0 : mHeight);
			return mShapeFromScaledUnitCylinder.MapPoint(q);
		}

		public double ComputeDistanceCurve(Cog3DVect3 point3D) { return (point3D - ComputeNearestPointCurve(point3D)).Length; }

		public double ComputeDistanceSurface(Cog3DVect3 point3D) { return (point3D - ComputeNearestPointSurface(point3D)).Length; }

		public Cog3DVect3 ComputeNearestPointVolume(Cog3DVect3 point3D)
		{
			double r;
			return mShapeFromScaledUnitCylinder.MapPoint(ClampSolid(mShapeFromScaledUnitCylinder.Inverse().MapPoint(point3D), out r));
		}

		public double ComputeDistanceVolume(Cog3DVect3 point3D) { return (point3D - ComputeNearestPointVolume(point3D)).Length; }

		public Cog3DVect3 ComputeNearestPoint(Cog3DVect3 point3D)
		{
			if (mShapeState == Cog3DShapeStateConstants.Curve) return ComputeNearestPointCurve(point3D);
			if (mShapeState == Cog3DShapeStateConstants.Surface) return ComputeNearestPointSurface(point3D);
			return ComputeNearestPointVolume(point3D);
		}

		public double ComputeDistance(Cog3DVect3 point3D) { return (point3D - ComputeNearestPoint(point3D)).Length; }

		public Cog3DAlignedBox ComputeBoundingBox()
		{
			Cog3DAlignedBox a = StartCircle.ComputeBoundingBox(), b = GetEndCircle().ComputeBoundingBox();
			Cog3DVect3 ha = a.Size * 0.5, hb = b.Size * 0.5;
			return Cog3DShapeMath.Bounds(SelectedSpaceName3D, a.Center - ha, a.Center + ha, b.Center - hb, b.Center + hb);
		}

		public ICog3DShape MapShape(ICog3DTransform transform)
		{
			Cog3DCylinder c = new Cog3DCylinder(mRadius, mHeight, Cog3DShapeMath.Rigid(transform).Compose(mShapeFromScaledUnitCylinder), mShapeState);
			c.spaceName3D = spaceName3D;
			return c;
		}

		public ICog3DShape Clone() { return new Cog3DCylinder(this); }

		public static bool RealEqual(Cog3DCylinder a, Cog3DCylinder b, double epsilon)
		{
			if (a == null || b == null)
				return a == b;
			return a.spaceName3D == b.spaceName3D && a.mShapeState == b.mShapeState && Math.Abs(a.mRadius - b.mRadius) <= epsilon
				&& Math.Abs(a.mHeight - b.mHeight) <= epsilon
				&& Cog3DShapeMath.RealEqual(a.mShapeFromScaledUnitCylinder, b.mShapeFromScaledUnitCylinder, epsilon);
		}

		public override string ToString()
		{
			return "  Cog3DCylinder: " + Environment.NewLine + "  Radius: " + mRadius.ToString() + Environment.NewLine + "  Height: " + mHeight.ToString() + Environment.NewLine + "  AxisDirection: " + AxisDirection.ToString() + Environment.NewLine + "  ShapeState " + mShapeState.ToString() + Environment.NewLine;
		}

		public void Dispose() { GC.SuppressFinalize(this); }
	}
}
