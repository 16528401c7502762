// The 3D sphere, held in managed fields. It stands for the engine wrapper halves of Cog3DSphere (267's
// 3d_shape.cs, 370's Cognex.VisionPro3D.cs), whose state lives behind a native pointer (not rebuilt). Like
// the circle beside it: the unit sphere (centre at the origin), scaled by Radius and placed by a rigid
// transform (ShapeFromScaledUnitSphere). As a Surface it is the shell, as a Volume the ball.
using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro3D
{
	[Serializable]
	public class Cog3DSphere : Cog3DShapeBase, ICog3DShape, ICog3DSurface, ICog3DVolume, IDisposable
	{
		private double mRadius;
		private Cog3DTransformRigid mShapeFromScaledUnitSphere = new Cog3DTransformRigid();
		// The engine's default state has no source; the shell (Surface) is chosen.
		private Cog3DShapeStateConstants mShapeState = Cog3DShapeStateConstants.Surface;

		public const long SfCenter = 2048L;
		public const long SfRadius = 4096L;
		public const long SfGetShapeFromScaledUnitSphere = 8192L;
		protected new const long SfNextSf = 16384L;

		public Cog3DSphere() { }

		public Cog3DSphere(Cog3DSphere other)
			: base(other)
		{
			mRadius = other.mRadius;
			mShapeFromScaledUnitSphere = new Cog3DTransformRigid(other.mShapeFromScaledUnitSphere);
			mShapeState = other.mShapeState;
		}

		protected Cog3DSphere(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

		public double Radius
		{
			get { return mRadius; }
			set
			{
				if (value < 0) throw new ArgumentOutOfRangeException("value", "A sphere radius cannot be negative.");
				if (value != mRadius) { mRadius = value; OnChanged(SfRadius); }
			}
		}

		public Cog3DVect3 Center
		{
			get { return mShapeFromScaledUnitSphere.Translation; }
			set
			{
				if (value != Center)
				{
					mShapeFromScaledUnitSphere = new Cog3DTransformRigid(mShapeFromScaledUnitSphere.Rotation, value);
					OnChanged(SfCenter | SfGetShapeFromScaledUnitSphere);
				}
			}
		}

		public Cog3DTransformRigid GetShapeFromScaledUnitSphere() { return new Cog3DTransformRigid(mShapeFromScaledUnitSphere); }

		public Cog3DShapeStateConstants ShapeState
		{
			get { return mShapeState; }
			set { if (value != mShapeState) { mShapeState = value; OnChanged(SfShapeState); } }
		}

		public bool IsFinite { get { return Cog3DShapeMath.Finite(Center) && !double.IsInfinity(mRadius); } }

		public bool IsEmpty { get { return false; } }

		public bool IsDegenerateSurface { get { return mRadius == 0; } }

		public bool IsDegenerateVolume { get { return mRadius == 0; } }

		public double ComputeArea() { return 4.0 * Math.PI * mRadius * mRadius; }

		public double ComputeVolume() { return 4.0 / 3.0 * Math.PI * mRadius * mRadius * mRadius; }

		public Cog3DVect3 ComputeNearestPointSurface(Cog3DVect3 point3D)
		{
			Cog3DVect3 d = point3D - Center;
			double l = d.Length;
			// Every shell point is nearest to the centre; the one along +X is taken.
			return l == 0 ? Center + new Cog3DVect3(mRadius, 0, 0) : Center + d * (mRadius / l);
		}

		public Cog3DVect3 ComputeNearestPointVolume(Cog3DVect3 point3D)
		{
			return (point3D - Center).Length <= mRadius ? point3D : ComputeNearestPointSurface(point3D);
		}

		public double ComputeDistanceSurface(Cog3DVect3 point3D) { return (point3D - ComputeNearestPointSurface(point3D)).Length; }

		public double ComputeDistanceVolume(Cog3DVect3 point3D) { return (point3D - ComputeNearestPointVolume(point3D)).Length; }

		public Cog3DVect3 ComputeNearestPoint(Cog3DVect3 point3D)
		{
			return mShapeState == Cog3DShapeStateConstants.Volume ? ComputeNearestPointVolume(point3D) : ComputeNearestPointSurface(point3D);
		}

		public double ComputeDistance(Cog3DVect3 point3D) { return (point3D - ComputeNearestPoint(point3D)).Length; }

		public Cog3DAlignedBox ComputeBoundingBox()
		{
			Cog3DVect3 r = new Cog3DVect3(mRadius, mRadius, mRadius);
			return Cog3DShapeMath.Bounds(SelectedSpaceName3D, Center - r, Center + r);
		}

		public ICog3DShape MapShape(ICog3DTransform transform)
		{
			Cog3DSphere s = new Cog3DSphere(this);
			s.mShapeFromScaledUnitSphere = Cog3DShapeMath.Rigid(transform).Compose(mShapeFromScaledUnitSphere);
			return s;
		}

		public ICog3DShape Clone() { return new Cog3DSphere(this); }

		public static bool RealEqual(Cog3DSphere a, Cog3DSphere b, double epsilon)
		{
			if (a == null || b == null)
				return a == b;
			return a.spaceName3D == b.spaceName3D && a.mShapeState == b.mShapeState && Math.Abs(a.mRadius - b.mRadius) <= epsilon
				&& Cog3DShapeMath.RealEqual(a.mShapeFromScaledUnitSphere, b.mShapeFromScaledUnitSphere, epsilon);
		}

		public override string ToString()
		{
			return "  Cog3DSphere: " + Environment.NewLine + "  Center: " + Center.ToString() + Environment.NewLine + "  Radius: " + mRadius.ToString() + Environment.NewLine + "  ShapeState: " + mShapeState.ToString() + Environment.NewLine + "  SelectedSpaceName3D " + SelectedSpaceName3D + Environment.NewLine;
		}

		public void Dispose() { GC.SuppressFinalize(this); }
	}
}
