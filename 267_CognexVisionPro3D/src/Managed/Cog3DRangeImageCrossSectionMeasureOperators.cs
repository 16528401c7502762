// The cross-section operators that measure between the features of other operators (points and line segments
// found earlier in the same operator collection): intersection, midpoint, nearest point, a point of a segment,
// a segment through two points, distances and the angle between two lines. No part holds them; their edit
// controls (part 201) name them. Like the other operators, an input is kept as the internal ID of the operator
// that gives it and is set and read by that operator's name. Execute measures from the inputs' results, in the
// space of the first input, and checks the result against the tolerances.
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro3D.Resources;

namespace Cognex.VisionPro3D
{
	/// <summary>What the measuring operators share: their inputs by name, the inputs' results and the tolerance check.</summary>
	internal static class Cog3DRangeImageCrossSectionInputs
	{
		internal static string Name(Cog3DRangeImageCrossSectionOperatorBase op, int id)
		{
			return Parent(op).Name(id);
		}

		internal static int InternalID(Cog3DRangeImageCrossSectionOperatorBase op, string name, string notFoundKey)
		{
			int id = Parent(op).InternalID(name);
			if (id == -1)
				throw new ArgumentException(CogLocalizer.GetString(typeof(Cog3DResourceKeys), notFoundKey));
			return id;
		}

		private static Cog3DRangeImageCrossSectionOperatorsParams Parent(Cog3DRangeImageCrossSectionOperatorBase op)
		{
			if (op.Parent == null)
				throw new ArgumentNullException("OperatorsCollection", CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkOperatorParentCollectionNull));
			return op.Parent;
		}

		/// <summary>The result of the input operator id as a shape of type T, mapped into spaceName (null: left in its own space).</summary>
		internal static T Shape<T>(Cog3DRangeImageCrossSectionOperatorBase op, int id, string spaceName) where T : class, ICogShape
		{
			T shape = op.Parent == null ? null : op.Parent.ResultObject(id) as T;
			if (shape == null || spaceName == null || shape.SelectedSpaceName == spaceName)
				return shape;
			Cog3DRangeImageCrossSectionProfile profile = op.Parent.InternalProfile;
			if (profile == null || profile.ProfileSpaceTree == null)
				return shape;
			T mapped = (T)shape.Map(profile.ProfileSpaceTree.GetTransform(spaceName, shape.SelectedSpaceName), CogCopyShapeConstants.GeometryOnly);
			mapped.SelectedSpaceName = spaceName;
			return mapped;
		}

		internal static bool Within(Cog3DRangeImageCrossSectionTolerance tolerance, double value)
		{
			return !tolerance.Enabled || (value >= tolerance.Min && value <= tolerance.Max);
		}

		/// <summary>Sets the operator's result and its status: InputFeatureMissing without a result, else from the tolerance check.</summary>
		internal static void SetResult(Cog3DRangeImageCrossSectionOperatorBase op, object result, bool withinTolerance, bool inputsFound)
		{
			op.ResultObject = result;
			if (!inputsFound)
				op.Status = Cog3DRangeImageCrossSectionOperatorResultConstants.InputFeatureMissing;
			else if (result == null)
				op.Status = Cog3DRangeImageCrossSectionOperatorResultConstants.FailedToMeasure;
			else
				op.Status = withinTolerance ? Cog3DRangeImageCrossSectionOperatorResultConstants.Passed : Cog3DRangeImageCrossSectionOperatorResultConstants.FailedTolerance;
		}

		internal static CogPointMarker Point(double x, double y, string spaceName)
		{
			CogPointMarker point = new CogPointMarker();
			point.X = x;
			point.Y = y;
			point.SelectedSpaceName = spaceName;
			return point;
		}

		/// <summary>The point of the line (or, when onSegment, of the segment) through segment nearest to (x, y).</summary>
		internal static void Nearest(CogLineSegment segment, double x, double y, bool onSegment, out double nx, out double ny)
		{
			double dx = segment.EndX - segment.StartX, dy = segment.EndY - segment.StartY;
			double lengthSquared = dx * dx + dy * dy;
			double t = lengthSquared == 0 ? 0 : ((x - segment.StartX) * dx + (y - segment.StartY) * dy) / lengthSquared;
			if (onSegment)
				t = Math.Max(0, Math.Min(1, t));
			nx = segment.StartX + t * dx;
			ny = segment.StartY + t * dy;
		}
	}

	/// <summary>The point where the lines through two line segments cross.</summary>
	[Serializable]
	public class Cog3DRangeImageCrossSectionIntersectLineLine : Cog3DRangeImageCrossSectionOperatorBase
	{
		public const long SfLineSegment1 = 2048L;
		public const long SfLineSegment2 = 4096L;
		protected const long SfNextSf = 8192L;

		private int mLineSegment1 = -1;
		private int mLineSegment2 = -1;

		protected Cog3DRangeImageCrossSectionIntersectLineLine(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt) { }

		public Cog3DRangeImageCrossSectionIntersectLineLine(Cog3DRangeImageCrossSectionIntersectLineLine other) : base(other)
		{
			mLineSegment1 = other.mLineSegment1;
			mLineSegment2 = other.mLineSegment2;
		}

		public Cog3DRangeImageCrossSectionIntersectLineLine() : base(Cog3DRangeImageCrossSectionOutputTypeConstants.Point)
		{
			InitializeName("IntersectLineLine");
			CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance> tolerances = new CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance>();
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance("X"));
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance("Y"));
			InitializeToleranceCollection(tolerances);
		}

		public string LineSegment1
		{
			get { return Cog3DRangeImageCrossSectionInputs.Name(this, mLineSegment1); }
			set { mLineSegment1 = Cog3DRangeImageCrossSectionInputs.InternalID(this, value, Cog3DResourceKeys.RkLineSegmentNotFound); OnChanged(SfLineSegment1); }
		}

		public string LineSegment2
		{
			get { return Cog3DRangeImageCrossSectionInputs.Name(this, mLineSegment2); }
			set { mLineSegment2 = Cog3DRangeImageCrossSectionInputs.InternalID(this, value, Cog3DResourceKeys.RkLineSegmentNotFound); OnChanged(SfLineSegment2); }
		}

		public Cog3DRangeImageCrossSectionTolerance XTolerance { get { return this["X"]; } }

		public Cog3DRangeImageCrossSectionTolerance YTolerance { get { return this["Y"]; } }

		public CogPointMarker Point { get { return ResultObject as CogPointMarker; } }

		public override void Execute(Cog3DRangeImageCrossSectionProfile profile)
		{
			base.Execute(profile);
			CogLineSegment a = Cog3DRangeImageCrossSectionInputs.Shape<CogLineSegment>(this, mLineSegment1, null);
			CogLineSegment b = a == null ? null : Cog3DRangeImageCrossSectionInputs.Shape<CogLineSegment>(this, mLineSegment2, a.SelectedSpaceName);
			if (b == null)
			{
				Cog3DRangeImageCrossSectionInputs.SetResult(this, null, false, false);
				return;
			}
			double adx = a.EndX - a.StartX, ady = a.EndY - a.StartY, bdx = b.EndX - b.StartX, bdy = b.EndY - b.StartY;
			double cross = adx * bdy - ady * bdx;
			if (cross == 0)
			{
				// parallel lines do not cross
				Cog3DRangeImageCrossSectionInputs.SetResult(this, null, false, true);
				return;
			}
			double t = ((b.StartX - a.StartX) * bdy - (b.StartY - a.StartY) * bdx) / cross;
			CogPointMarker point = Cog3DRangeImageCrossSectionInputs.Point(a.StartX + t * adx, a.StartY + t * ady, a.SelectedSpaceName);
			Cog3DRangeImageCrossSectionInputs.SetResult(this, point,
				Cog3DRangeImageCrossSectionInputs.Within(XTolerance, point.X) && Cog3DRangeImageCrossSectionInputs.Within(YTolerance, point.Y), true);
		}
	}

	/// <summary>The point halfway between two points.</summary>
	[Serializable]
	public class Cog3DRangeImageCrossSectionMidpointPointPoint : Cog3DRangeImageCrossSectionOperatorBase
	{
		public const long SfPoint1 = 2048L;
		public const long SfPoint2 = 4096L;
		protected const long SfNextSf = 8192L;

		private int mPoint1 = -1;
		private int mPoint2 = -1;

		protected Cog3DRangeImageCrossSectionMidpointPointPoint(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt) { }

		public Cog3DRangeImageCrossSectionMidpointPointPoint(Cog3DRangeImageCrossSectionMidpointPointPoint other) : base(other)
		{
			mPoint1 = other.mPoint1;
			mPoint2 = other.mPoint2;
		}

		public Cog3DRangeImageCrossSectionMidpointPointPoint() : base(Cog3DRangeImageCrossSectionOutputTypeConstants.Point)
		{
			InitializeName("MidpointPointPoint");
			CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance> tolerances = new CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance>();
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance("X"));
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance("Y"));
			InitializeToleranceCollection(tolerances);
		}

		public string Point1
		{
			get { return Cog3DRangeImageCrossSectionInputs.Name(this, mPoint1); }
			set { mPoint1 = Cog3DRangeImageCrossSectionInputs.InternalID(this, value, Cog3DResourceKeys.RkPointNotFound); OnChanged(SfPoint1); }
		}

		public string Point2
		{
			get { return Cog3DRangeImageCrossSectionInputs.Name(this, mPoint2); }
			set { mPoint2 = Cog3DRangeImageCrossSectionInputs.InternalID(this, value, Cog3DResourceKeys.RkPointNotFound); OnChanged(SfPoint2); }
		}

		public Cog3DRangeImageCrossSectionTolerance XTolerance { get { return this["X"]; } }

		public Cog3DRangeImageCrossSectionTolerance YTolerance { get { return this["Y"]; } }

		public CogPointMarker Point { get { return ResultObject as CogPointMarker; } }

		public override void Execute(Cog3DRangeImageCrossSectionProfile profile)
		{
			base.Execute(profile);
			CogPointMarker a = Cog3DRangeImageCrossSectionInputs.Shape<CogPointMarker>(this, mPoint1, null);
			CogPointMarker b = a == null ? null : Cog3DRangeImageCrossSectionInputs.Shape<CogPointMarker>(this, mPoint2, a.SelectedSpaceName);
			if (b == null)
			{
				Cog3DRangeImageCrossSectionInputs.SetResult(this, null, false, false);
				return;
			}
			CogPointMarker point = Cog3DRangeImageCrossSectionInputs.Point((a.X + b.X) / 2, (a.Y + b.Y) / 2, a.SelectedSpaceName);
			Cog3DRangeImageCrossSectionInputs.SetResult(this, point,
				Cog3DRangeImageCrossSectionInputs.Within(XTolerance, point.X) && Cog3DRangeImageCrossSectionInputs.Within(YTolerance, point.Y), true);
		}
	}

	/// <summary>The point of a line (or of the segment itself) nearest to a point.</summary>
	[Serializable]
	public class Cog3DRangeImageCrossSectionNearestPoint : Cog3DRangeImageCrossSectionOperatorBase
	{
		public const long SfPoint = 2048L;
		public const long SfLineSegment = 4096L;
		public const long SfNearestType = 8192L;
		protected const long SfNextSf = 16384L;

		private int mPoint = -1;
		private int mLineSegment = -1;
		private Cog3DRangeImageCrossSectionNearestTypeConstants mNearestType = Cog3DRangeImageCrossSectionNearestTypeConstants.NearestToLine;

		protected Cog3DRangeImageCrossSectionNearestPoint(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt) { }

		public Cog3DRangeImageCrossSectionNearestPoint(Cog3DRangeImageCrossSectionNearestPoint other) : base(other)
		{
			mPoint = other.mPoint;
			mLineSegment = other.mLineSegment;
			mNearestType = other.mNearestType;
		}

		public Cog3DRangeImageCrossSectionNearestPoint() : base(Cog3DRangeImageCrossSectionOutputTypeConstants.Point)
		{
			InitializeName("NearestPoint");
			CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance> tolerances = new CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance>();
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance("X"));
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance("Y"));
			InitializeToleranceCollection(tolerances);
		}

		public string Point
		{
			get { return Cog3DRangeImageCrossSectionInputs.Name(this, mPoint); }
			set { mPoint = Cog3DRangeImageCrossSectionInputs.InternalID(this, value, Cog3DResourceKeys.RkPointNotFound); OnChanged(SfPoint); }
		}

		public string LineSegment
		{
			get { return Cog3DRangeImageCrossSectionInputs.Name(this, mLineSegment); }
			set { mLineSegment = Cog3DRangeImageCrossSectionInputs.InternalID(this, value, Cog3DResourceKeys.RkLineSegmentNotFound); OnChanged(SfLineSegment); }
		}

		public Cog3DRangeImageCrossSectionNearestTypeConstants NearestType
		{
			get { return mNearestType; }
			set
			{
				if (value == mNearestType) return;
				mNearestType = value;
				OnChanged(SfNearestType);
			}
		}

		public Cog3DRangeImageCrossSectionTolerance XTolerance { get { return this["X"]; } }

		public Cog3DRangeImageCrossSectionTolerance YTolerance { get { return this["Y"]; } }

		public override void Execute(Cog3DRangeImageCrossSectionProfile profile)
		{
			base.Execute(profile);
			CogPointMarker p = Cog3DRangeImageCrossSectionInputs.Shape<CogPointMarker>(this, mPoint, null);
			CogLineSegment s = p == null ? null : Cog3DRangeImageCrossSectionInputs.Shape<CogLineSegment>(this, mLineSegment, p.SelectedSpaceName);
			if (s == null)
			{
				Cog3DRangeImageCrossSectionInputs.SetResult(this, null, false, false);
				return;
			}
			double x, y;
			Cog3DRangeImageCrossSectionInputs.Nearest(s, p.X, p.Y, mNearestType == Cog3DRangeImageCrossSectionNearestTypeConstants.NearestToLineSegment, out x, out y);
			CogPointMarker point = Cog3DRangeImageCrossSectionInputs.Point(x, y, p.SelectedSpaceName);
			Cog3DRangeImageCrossSectionInputs.SetResult(this, point,
				Cog3DRangeImageCrossSectionInputs.Within(XTolerance, x) && Cog3DRangeImageCrossSectionInputs.Within(YTolerance, y), true);
		}
	}

	/// <summary>The start, middle or end point of a line segment.</summary>
	[Serializable]
	public class Cog3DRangeImageCrossSectionPointLineSegment : Cog3DRangeImageCrossSectionOperatorBase
	{
		public const long SfLineSegment = 2048L;
		public const long SfLineSegmentPoint = 4096L;
		protected const long SfNextSf = 8192L;

		private int mLineSegment = -1;
		private Cog3DRangeImageCrossSectionLineSegmentPointConstants mLineSegmentPoint = Cog3DRangeImageCrossSectionLineSegmentPointConstants.Middle;

		protected Cog3DRangeImageCrossSectionPointLineSegment(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt) { }

		public Cog3DRangeImageCrossSectionPointLineSegment(Cog3DRangeImageCrossSectionPointLineSegment other) : base(other)
		{
			mLineSegment = other.mLineSegment;
			mLineSegmentPoint = other.mLineSegmentPoint;
		}

		public Cog3DRangeImageCrossSectionPointLineSegment() : base(Cog3DRangeImageCrossSectionOutputTypeConstants.Point)
		{
			InitializeName("PointLineSegment");
			CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance> tolerances = new CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance>();
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance("X"));
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance("Y"));
			InitializeToleranceCollection(tolerances);
		}

		public string LineSegment
		{
			get { return Cog3DRangeImageCrossSectionInputs.Name(this, mLineSegment); }
			set { mLineSegment = Cog3DRangeImageCrossSectionInputs.InternalID(this, value, Cog3DResourceKeys.RkLineSegmentNotFound); OnChanged(SfLineSegment); }
		}

		public Cog3DRangeImageCrossSectionLineSegmentPointConstants LineSegmentPoint
		{
			get { return mLineSegmentPoint; }
			set
			{
				if (value == mLineSegmentPoint) return;
				mLineSegmentPoint = value;
				OnChanged(SfLineSegmentPoint);
			}
		}

		public Cog3DRangeImageCrossSectionTolerance XTolerance { get { return this["X"]; } }

		public Cog3DRangeImageCrossSectionTolerance YTolerance { get { return this["Y"]; } }

		public CogPointMarker Point { get { return ResultObject as CogPointMarker; } }

		public override void Execute(Cog3DRangeImageCrossSectionProfile profile)
		{
			base.Execute(profile);
			CogLineSegment s = Cog3DRangeImageCrossSectionInputs.Shape<CogLineSegment>(this, mLineSegment, null);
			if (s == null)
			{
				Cog3DRangeImageCrossSectionInputs.SetResult(this, null, false, false);
				return;
			}
			double x = mLineSegmentPoint == Cog3DRangeImageCrossSectionLineSegmentPointConstants.Start ? s.StartX : mLineSegmentPoint == Cog3DRangeImageCrossSectionLineSegmentPointConstants.End ? s.EndX : s.MidpointX;
			double y = mLineSegmentPoint == Cog3DRangeImageCrossSectionLineSegmentPointConstants.Start ? s.StartY : mLineSegmentPoint == Cog3DRangeImageCrossSectionLineSegmentPointConstants.End ? s.EndY : s.MidpointY;
			CogPointMarker point = Cog3DRangeImageCrossSectionInputs.Point(x, y, s.SelectedSpaceName);
			Cog3DRangeImageCrossSectionInputs.SetResult(this, point,
				Cog3DRangeImageCrossSectionInputs.Within(XTolerance, x) && Cog3DRangeImageCrossSectionInputs.Within(YTolerance, y), true);
		}
	}

	/// <summary>The line segment from one point to another.</summary>
	[Serializable]
	public class Cog3DRangeImageCrossSectionLineSegmentPointPoint : Cog3DRangeImageCrossSectionOperatorBase
	{
		public const long SfPoint1 = 2048L;
		public const long SfPoint2 = 4096L;
		protected const long SfNextSf = 8192L;

		private int mPoint1 = -1;
		private int mPoint2 = -1;

		protected Cog3DRangeImageCrossSectionLineSegmentPointPoint(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt) { }

		public Cog3DRangeImageCrossSectionLineSegmentPointPoint(Cog3DRangeImageCrossSectionLineSegmentPointPoint other) : base(other)
		{
			mPoint1 = other.mPoint1;
			mPoint2 = other.mPoint2;
		}

		public Cog3DRangeImageCrossSectionLineSegmentPointPoint() : base(Cog3DRangeImageCrossSectionOutputTypeConstants.LineSegment)
		{
			InitializeName("LineSegmentPointPoint");
			CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance> tolerances = new CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance>();
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance("Angle"));
			InitializeToleranceCollection(tolerances);
		}

		public string Point1
		{
			get { return Cog3DRangeImageCrossSectionInputs.Name(this, mPoint1); }
			set { mPoint1 = Cog3DRangeImageCrossSectionInputs.InternalID(this, value, Cog3DResourceKeys.RkPointNotFound); OnChanged(SfPoint1); }
		}

		public string Point2
		{
			get { return Cog3DRangeImageCrossSectionInputs.Name(this, mPoint2); }
			set { mPoint2 = Cog3DRangeImageCrossSectionInputs.InternalID(this, value, Cog3DResourceKeys.RkPointNotFound); OnChanged(SfPoint2); }
		}

		/// <summary>The tolerance on the segment's rotation (radians).</summary>
		public Cog3DRangeImageCrossSectionTolerance AngleTolerance { get { return this["Angle"]; } }

		public override void Execute(Cog3DRangeImageCrossSectionProfile profile)
		{
			base.Execute(profile);
			CogPointMarker a = Cog3DRangeImageCrossSectionInputs.Shape<CogPointMarker>(this, mPoint1, null);
			CogPointMarker b = a == null ? null : Cog3DRangeImageCrossSectionInputs.Shape<CogPointMarker>(this, mPoint2, a.SelectedSpaceName);
			if (b == null)
			{
				Cog3DRangeImageCrossSectionInputs.SetResult(this, null, false, false);
				return;
			}
			CogLineSegment segment = new CogLineSegment();
			segment.SetStartEnd(a.X, a.Y, b.X, b.Y);
			segment.SelectedSpaceName = a.SelectedSpaceName;
			Cog3DRangeImageCrossSectionInputs.SetResult(this, segment, Cog3DRangeImageCrossSectionInputs.Within(AngleTolerance, segment.Rotation), true);
		}
	}

	/// <summary>The distance between two points: straight, or along X or Y only.</summary>
	[Serializable]
	public class Cog3DRangeImageCrossSectionDistancePointPoint : Cog3DRangeImageCrossSectionOperatorBase
	{
		public const long SfPoint1 = 2048L;
		public const long SfPoint2 = 4096L;
		public const long SfDistanceType = 8192L;
		protected const long SfNextSf = 16384L;

		private int mPoint1 = -1;
		private int mPoint2 = -1;
		private Cog3DRangeImageCrossSectionDistanceTypeConstants mDistanceType = Cog3DRangeImageCrossSectionDistanceTypeConstants.Euclidean;

		protected Cog3DRangeImageCrossSectionDistancePointPoint(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt) { }

		public Cog3DRangeImageCrossSectionDistancePointPoint(Cog3DRangeImageCrossSectionDistancePointPoint other) : base(other)
		{
			mPoint1 = other.mPoint1;
			mPoint2 = other.mPoint2;
			mDistanceType = other.mDistanceType;
		}

		public Cog3DRangeImageCrossSectionDistancePointPoint() : base(Cog3DRangeImageCrossSectionOutputTypeConstants.Value)
		{
			InitializeName("DistancePointPoint");
			CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance> tolerances = new CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance>();
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance("Distance"));
			InitializeToleranceCollection(tolerances);
		}

		public string Point1
		{
			get { return Cog3DRangeImageCrossSectionInputs.Name(this, mPoint1); }
			set { mPoint1 = Cog3DRangeImageCrossSectionInputs.InternalID(this, value, Cog3DResourceKeys.RkPointNotFound); OnChanged(SfPoint1); }
		}

		public string Point2
		{
			get { return Cog3DRangeImageCrossSectionInputs.Name(this, mPoint2); }
			set { mPoint2 = Cog3DRangeImageCrossSectionInputs.InternalID(this, value, Cog3DResourceKeys.RkPointNotFound); OnChanged(SfPoint2); }
		}

		public Cog3DRangeImageCrossSectionDistanceTypeConstants DistanceType
		{
			get { return mDistanceType; }
			set
			{
				if (value == mDistanceType) return;
				mDistanceType = value;
				OnChanged(SfDistanceType);
			}
		}

		public Cog3DRangeImageCrossSectionTolerance DistanceTolerance { get { return this["Distance"]; } }

		public override void Execute(Cog3DRangeImageCrossSectionProfile profile)
		{
			base.Execute(profile);
			CogPointMarker a = Cog3DRangeImageCrossSectionInputs.Shape<CogPointMarker>(this, mPoint1, null);
			CogPointMarker b = a == null ? null : Cog3DRangeImageCrossSectionInputs.Shape<CogPointMarker>(this, mPoint2, a.SelectedSpaceName);
			if (b == null)
			{
				Cog3DRangeImageCrossSectionInputs.SetResult(this, null, false, false);
				return;
			}
			double dx = b.X - a.X, dy = b.Y - a.Y;
			double distance = mDistanceType == Cog3DRangeImageCrossSectionDistanceTypeConstants.X ? Math.Abs(dx)
				: mDistanceType == Cog3DRangeImageCrossSectionDistanceTypeConstants.Y ? Math.Abs(dy) : Math.Sqrt(dx * dx + dy * dy);
			Cog3DRangeImageCrossSectionInputs.SetResult(this, distance, Cog3DRangeImageCrossSectionInputs.Within(DistanceTolerance, distance), true);
		}
	}

	/// <summary>The distance from a point to a line (or to the segment itself).</summary>
	[Serializable]
	public class Cog3DRangeImageCrossSectionDistancePointLine : Cog3DRangeImageCrossSectionOperatorBase
	{
		public const long SfPoint = 2048L;
		public const long SfLineSegment = 4096L;
		public const long SfNearestType = 8192L;
		protected const long SfNextSf = 16384L;

		private int mPoint = -1;
		private int mLineSegment = -1;
		private Cog3DRangeImageCrossSectionNearestTypeConstants mNearestType = Cog3DRangeImageCrossSectionNearestTypeConstants.NearestToLine;

		protected Cog3DRangeImageCrossSectionDistancePointLine(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt) { }

		public Cog3DRangeImageCrossSectionDistancePointLine(Cog3DRangeImageCrossSectionDistancePointLine other) : base(other)
		{
			mPoint = other.mPoint;
			mLineSegment = other.mLineSegment;
			mNearestType = other.mNearestType;
		}

		public Cog3DRangeImageCrossSectionDistancePointLine() : base(Cog3DRangeImageCrossSectionOutputTypeConstants.Value)
		{
			InitializeName("DistancePointLine");
			CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance> tolerances = new CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance>();
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance("Distance"));
			InitializeToleranceCollection(tolerances);
		}

		public string Point
		{
			get { return Cog3DRangeImageCrossSectionInputs.Name(this, mPoint); }
			set { mPoint = Cog3DRangeImageCrossSectionInputs.InternalID(this, value, Cog3DResourceKeys.RkPointNotFound); OnChanged(SfPoint); }
		}

		public string LineSegment
		{
			get { return Cog3DRangeImageCrossSectionInputs.Name(this, mLineSegment); }
			set { mLineSegment = Cog3DRangeImageCrossSectionInputs.InternalID(this, value, Cog3DResourceKeys.RkLineSegmentNotFound); OnChanged(SfLineSegment); }
		}

		public Cog3DRangeImageCrossSectionNearestTypeConstants NearestType
		{
			get { return mNearestType; }
			set
			{
				if (value == mNearestType) return;
				mNearestType = value;
				OnChanged(SfNearestType);
			}
		}

		public Cog3DRangeImageCrossSectionTolerance DistanceTolerance { get { return this["Distance"]; } }

		public override void Execute(Cog3DRangeImageCrossSectionProfile profile)
		{
			base.Execute(profile);
			CogPointMarker p = Cog3DRangeImageCrossSectionInputs.Shape<CogPointMarker>(this, mPoint, null);
			CogLineSegment s = p == null ? null : Cog3DRangeImageCrossSectionInputs.Shape<CogLineSegment>(this, mLineSegment, p.SelectedSpaceName);
			if (s == null)
			{
				Cog3DRangeImageCrossSectionInputs.SetResult(this, null, false, false);
				return;
			}
			double x, y;
			Cog3DRangeImageCrossSectionInputs.Nearest(s, p.X, p.Y, mNearestType == Cog3DRangeImageCrossSectionNearestTypeConstants.NearestToLineSegment, out x, out y);
			double distance = Math.Sqrt((p.X - x) * (p.X - x) + (p.Y - y) * (p.Y - y));
			Cog3DRangeImageCrossSectionInputs.SetResult(this, distance, Cog3DRangeImageCrossSectionInputs.Within(DistanceTolerance, distance), true);
		}
	}

	/// <summary>The angle from the first line segment's direction to the second's (radians), or its supplement.</summary>
	[Serializable]
	public class Cog3DRangeImageCrossSectionAngleLineLine : Cog3DRangeImageCrossSectionOperatorBase
	{
		public const long SfLineSegment1 = 2048L;
		public const long SfLineSegment2 = 4096L;
		public const long SfSupplementaryAngle = 8192L;
		protected const long SfNextSf = 16384L;

		private int mLineSegment1 = -1;
		private int mLineSegment2 = -1;
		private bool mSupplementaryAngle;

		protected Cog3DRangeImageCrossSectionAngleLineLine(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt) { }

		public Cog3DRangeImageCrossSectionAngleLineLine(Cog3DRangeImageCrossSectionAngleLineLine other) : base(other)
		{
			mLineSegment1 = other.mLineSegment1;
			mLineSegment2 = other.mLineSegment2;
			mSupplementaryAngle = other.mSupplementaryAngle;
		}

		public Cog3DRangeImageCrossSectionAngleLineLine() : base(Cog3DRangeImageCrossSectionOutputTypeConstants.Angle)
		{
			InitializeName("AngleLineLine");
			CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance> tolerances = new CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance>();
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance("Angle"));
			InitializeToleranceCollection(tolerances);
		}

		public string LineSegment1
		{
			get { return Cog3DRangeImageCrossSectionInputs.Name(this, mLineSegment1); }
			set { mLineSegment1 = Cog3DRangeImageCrossSectionInputs.InternalID(this, value, Cog3DResourceKeys.RkLineSegmentNotFound); OnChanged(SfLineSegment1); }
		}

		public string LineSegment2
		{
			get { return Cog3DRangeImageCrossSectionInputs.Name(this, mLineSegment2); }
			set { mLineSegment2 = Cog3DRangeImageCrossSectionInputs.InternalID(this, value, Cog3DResourceKeys.RkLineSegmentNotFound); OnChanged(SfLineSegment2); }
		}

		/// <summary>Whether the result is pi minus the angle between the segments.</summary>
		public bool SupplementaryAngle
		{
			get { return mSupplementaryAngle; }
			set
			{
				if (value == mSupplementaryAngle) return;
				mSupplementaryAngle = value;
				OnChanged(SfSupplementaryAngle);
			}
		}

		public Cog3DRangeImageCrossSectionTolerance AngleTolerance { get { return this["Angle"]; } }

		public override void Execute(Cog3DRangeImageCrossSectionProfile profile)
		{
			base.Execute(profile);
			CogLineSegment a = Cog3DRangeImageCrossSectionInputs.Shape<CogLineSegment>(this, mLineSegment1, null);
			CogLineSegment b = a == null ? null : Cog3DRangeImageCrossSectionInputs.Shape<CogLineSegment>(this, mLineSegment2, a.SelectedSpaceName);
			if (b == null)
			{
				Cog3DRangeImageCrossSectionInputs.SetResult(this, null, false, false);
				return;
			}
			// the angle between the directions, in [0, pi]
			double angle = Math.Abs(Math.IEEERemainder(b.Rotation - a.Rotation, 2 * Math.PI));
			if (mSupplementaryAngle)
				angle = Math.PI - angle;
			Cog3DRangeImageCrossSectionInputs.SetResult(this, angle, Cog3DRangeImageCrossSectionInputs.Within(AngleTolerance, angle), true);
		}
	}
}
