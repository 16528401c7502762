// The 3D circle, held in managed fields. It stands for the engine wrapper halves of Cog3DCircle (267's
// 3d_shape.cs, 370's Cognex.VisionPro3D.cs), whose state lives behind a native pointer (not rebuilt). Like
// the rectangle and box beside it: the unit circle in the XY plane (centre at the origin), scaled by Radius
// and placed by a rigid transform (ShapeFromScaledUnitCircle). As a Curve it is the rim, as a Surface the disc.
using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro3D
{
	[Serializable]
	public class Cog3DCircle : Cog3DShapeBase, ICog3DShape, ICog3DCurve, ICog3DSurface, IDisposable
	{
		private double mRadius;
		private Cog3DTransformRigid mShapeFromScaledUnitCircle = new Cog3DTransformRigid();
		// The engine's default state has no source; the rim (Curve) is chosen (see the session note).
		private Cog3DShapeStateConstants mShapeState = Cog3DShapeStateConstants.Curve;

		public const long SfCenter = 2048L;
		public const long SfNormal = 4096L;
		public const long SfRadius = 8192L;
		public const long SfGetShapeFromScaledUnitCircle = 16384L;
		protected new const long SfNextSf = 32768L;

		public Cog3DCircle() { }

		public Cog3DCircle(double radius, Cog3DTransformRigid shapeFromScaledUnitCircle, Cog3DShapeStateConstants shapeState)
		{
			Radius = radius;
			SetShapeFromScaledUnitCircle(shapeFromScaledUnitCircle);
			mShapeState = shapeState;
		}

		public Cog3DCircle(Cog3DCircle other)
			: base(other)
		{
			mRadius = other.mRadius;
			mShapeFromScaledUnitCircle = new Cog3DTransformRigid(other.mShapeFromScaledUnitCircle);
			mShapeState = other.mShapeState;
		}

		protected Cog3DCircle(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

		public double Radius
		{
			get { return mRadius; }
			set
			{
				if (value < 0) throw new ArgumentOutOfRangeException("value", "A circle radius cannot be negative.");
				if (value != mRadius) { mRadius = value; OnChanged(SfRadius); }
			}
		}

		public Cog3DVect3 Center { get { return mShapeFromScaledUnitCircle.Translation; } }

		/// <summary>The unit normal of the circle's plane.</summary>
		public Cog3DVect3 Normal { get { return mShapeFromScaledUnitCircle.Rotation.MapPoint(new Cog3DVect3(0, 0, 1)); } }

		public Cog3DTransformRigid GetShapeFromScaledUnitCircle() { return new Cog3DTransformRigid(mShapeFromScaledUnitCircle); }

		public void SetShapeFromScaledUnitCircle(Cog3DTransformRigid value)
		{
			if (value == null) throw new ArgumentNullException("value");
			mShapeFromScaledUnitCircle = new Cog3DTransformRigid(value);
			OnChanged(SfGetShapeFromScaledUnitCircle | SfCenter | SfNormal);
		}

		public Cog3DShapeStateConstants ShapeState
		{
			get { return mShapeState; }
			set { if (value != mShapeState) { mShapeState = value; OnChanged(SfShapeState); } }
		}

		public bool IsFinite { get { return Cog3DShapeMath.Finite(Center) && !double.IsInfinity(mRadius); } }

		public bool IsEmpty { get { return false; } }

		public bool IsDegenerateCurve { get { return mRadius == 0; } }

		public bool IsDegenerateSurface { get { return mRadius == 0; } }

		public double ComputePerimeter() { return 2.0 * Math.PI * mRadius; }

		public double ComputeArea() { return Math.PI * mRadius * mRadius; }

		/// <summary>The point in the circle's own frame, and its in-plane distance from the centre.</summary>
		private Cog3DVect3 Local(Cog3DVect3 point3D, out double r)
		{
			Cog3DVect3 l = mShapeFromScaledUnitCircle.Inverse().MapPoint(point3D);
			r = Math.Sqrt(l.X * l.X + l.Y * l.Y);
			return l;
		}

		public Cog3DVect3 ComputeNearestPointCurve(Cog3DVect3 point3D)
		{
			double r;
			Cog3DVect3 l = Local(point3D, out r);
			// Every rim point is nearest to a point on the axis; the rim point at angle 0 is taken.
			Cog3DVect3 rim = r == 0 ? new Cog3DVect3(mRadius, 0, 0) : new Cog3DVect3(l.X * mRadius / r, l.Y * mRadius / r, 0);
			return mShapeFromScaledUnitCircle.MapPoint(rim);
		}

		public Cog3DVect3 ComputeNearestPointSurface(Cog3DVect3 point3D)
		{
			double r;
			Cog3DVect3 l = Local(point3D, out r);
			double s = r <= mRadius ? 1.0 : mRadius / r;
			return mShapeFromScaledUnitCircle.MapPoint(new Cog3DVect3(l.X * s, l.Y * s, 0));
		}

		public double ComputeDistanceCurve(Cog3DVect3 point3D) { return (point3D - ComputeNearestPointCurve(point3D)).Length; }

		public double ComputeDistanceSurface(Cog3DVect3 point3D) { return (point3D - ComputeNearestPointSurface(point3D)).Length; }

		public Cog3DVect3 ComputeNearestPoint(Cog3DVect3 point3D)
		{
			return mShapeState == Cog3DShapeStateConstants.Surface ? ComputeNearestPointSurface(point3D) : ComputeNearestPointCurve(point3D);
		}

		public double ComputeDistance(Cog3DVect3 point3D) { return (point3D - ComputeNearestPoint(point3D)).Length; }

		public Cog3DAlignedBox ComputeBoundingBox()
		{
			// Along each world axis the circle reaches radius * sqrt(1 - n_i^2) from its centre.
			Cog3DVect3 c = Center, n = Normal;
			Cog3DVect3 e = new Cog3DVect3(mRadius * Math.Sqrt(Math.Max(0, 1 - n.X * n.X)), mRadius * Math.Sqrt(Math.Max(0, 1 - n.Y * n.Y)), mRadius * Math.Sqrt(Math.Max(0, 1 - n.Z * n.Z)));
			return Cog3DShapeMath.Bounds(SelectedSpaceName3D, c - e, c + e);
		}

		public ICog3DShape MapShape(ICog3DTransform transform)
		{
			Cog3DCircle c = new Cog3DCircle(mRadius, Cog3DShapeMath.Rigid(transform).Compose(mShapeFromScaledUnitCircle), mShapeState);
			c.spaceName3D = spaceName3D;
			return c;
		}

		public ICog3DShape Clone() { return new Cog3DCircle(this); }

		public static bool RealEqual(Cog3DCircle a, Cog3DCircle b, double epsilon)
		{
			if (a == null || b == null)
				return a == b;
			return a.spaceName3D == b.spaceName3D && a.mShapeState == b.mShapeState && Math.Abs(a.mRadius - b.mRadius) <= epsilon
				&& Cog3DShapeMath.RealEqual(a.mShapeFromScaledUnitCircle, b.mShapeFromScaledUnitCircle, epsilon);
		}

		public override string ToString()
		{
			return "  Cog3DCircle: " + Environment.NewLine + "  Center: " + Center.ToString() + Environment.NewLine + "  Radius: " + mRadius.ToString() + Environment.NewLine + "  Normal: " + Normal.ToString() + Environment.NewLine + "  ShapeState " + mShapeState.ToString() + Environment.NewLine;
		}

		public void Dispose() { GC.SuppressFinalize(this); }
	}
}
