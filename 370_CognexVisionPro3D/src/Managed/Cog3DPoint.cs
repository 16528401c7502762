// The base of the 3D shapes and the 3D point, held in managed fields. They stand for the engine
// wrapper halves of these classes (370's Cog3DShapeBase.cs and Cognex.VisionPro3D.cs, 267's
// Cog3DShapeBase.cs and 3d_shape.cs), whose state lives behind native pointers (not rebuilt).
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro3D
{
	/// <summary>The base of the 3D shapes: the name of the 3D space the shape is given in.</summary>
	[Serializable]
	public abstract class Cog3DShapeBase : CogSerializableChangedEventBase
	{
		internal string spaceName3D;

		public const long SfIsFinite = 1L;
		public const long SfIsEmpty = 2L;
		public const long SfComputeBoundingBox = 4L;
		public const long SfShapeState = 8L;
		public const long SfComputePerimeter = 0x1L << 4;
		public const long SfIsDegenerateCurve = 0x1L << 5;
		public const long SfComputeArea = 0x1L << 6;
		public const long SfIsDegenerateSurface = 0x1L << 7;
		public const long SfComputeVolume = 0x1L << 8;
		public const long SfIsDegenerateVolume = 0x1L << 9;
		public const long SfSelectedSpaceName3D = 0x1L << 10;
		protected new const long SfNextSf = 0x1L << 11;

		protected Cog3DShapeBase()
		{
			spaceName3D = ".";
		}

		protected Cog3DShapeBase(Cog3DShapeBase other)
		{
			if (other == null)
				throw new ArgumentNullException("other");
			spaceName3D = other.spaceName3D ?? ".";
		}

		protected Cog3DShapeBase(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
			// Older files may lack the space name; "." is the selected space.
			if (spaceName3D == null)
				spaceName3D = ".";
		}

		/// <summary>The 3D space the shape's coordinates are given in ("." is the selected space).</summary>
		public virtual string SelectedSpaceName3D
		{
			get { return spaceName3D; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				if (value != spaceName3D)
				{
					spaceName3D = value;
					OnChanged(SfSelectedSpaceName3D);
				}
			}
		}
	}

	/// <summary>A point in 3D: a shape of dimension 0.</summary>
	[Serializable]
	public class Cog3DPoint : Cog3DShapeBase, IDisposable
	{
		private double mX, mY, mZ;

		public const long SfX = 2048L;
		public const long SfY = 4096L;
		public const long SfZ = 8192L;
		protected new const long SfNextSf = 16384L;

		public Cog3DPoint() { }

		public Cog3DPoint(double x, double y, double z)
		{
			mX = x;
			mY = y;
			mZ = z;
		}

		public Cog3DPoint(Cog3DPoint other)
			: base(other)
		{
			mX = other.mX;
			mY = other.mY;
			mZ = other.mZ;
		}

		protected Cog3DPoint(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

		public double X
		{
			get { return mX; }
			set { if (value != mX) { mX = value; OnChanged(SfX); } }
		}

		public double Y
		{
			get { return mY; }
			set { if (value != mY) { mY = value; OnChanged(SfY); } }
		}

		public double Z
		{
			get { return mZ; }
			set { if (value != mZ) { mZ = value; OnChanged(SfZ); } }
		}

		public virtual Cog3DVect3 Vect3 { get { return new Cog3DVect3(mX, mY, mZ); } }

		/// <summary>A point is a vertex.</summary>
		public Cog3DShapeStateConstants ShapeState { get { return Cog3DShapeStateConstants.Vertex; } }

		public bool IsFinite { get { return !double.IsInfinity(mX) && !double.IsInfinity(mY) && !double.IsInfinity(mZ) && !double.IsNaN(mX + mY + mZ); } }

		public Cog3DVect3 ComputeNearestPoint(Cog3DVect3 point3D) { return Vect3; }

		public double ComputeDistance(Cog3DVect3 point3D) { return (point3D - Vect3).Length; }

		/// <summary>Both null, or the same space and each coordinate within epsilon.</summary>
		public static bool RealEqual(Cog3DPoint a, Cog3DPoint b, double epsilon)
		{
			if (a == null || b == null)
				return a == b;
			return a.spaceName3D == b.spaceName3D && Cog3DVect3.RealEqual(a.Vect3, b.Vect3, epsilon);
		}

		public override string ToString()
		{
			return "  Cog3DPoint: " + Environment.NewLine + " X " + mX.ToString() + " Y " + mY.ToString() + " Z " + mZ.ToString() + Environment.NewLine + "  ShapeState " + ShapeState.ToString() + Environment.NewLine + "  SelectedSpaceName3D " + SelectedSpaceName3D + Environment.NewLine;
		}

		public void Dispose() { GC.SuppressFinalize(this); }
	}
}
