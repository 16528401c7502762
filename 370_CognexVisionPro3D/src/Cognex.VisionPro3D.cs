/*
 * Managed wrappers for a 3D circle, point, sphere and cylinder each hold a pointer to a native
 * shape. They hand it out only through GetNORBELOR accessors, which check for disposal and then
 * for a null pointer, throwing ObjectDisposedException or Cog3DInternalErrorException. Each
 * shape's Dispose and finalizer both end in one native release call, and Dispose then suppresses
 * finalization. The cylinder also holds a managed start circle: it passes that circle's native
 * pointer to its own native object on every pointer access, and it maps the circle's change flags
 * onto its own. The value structs for residuals, ranges and position residuals hold plain doubles
 * and provide equality, hashing and text forms, and Cog3DResiduals and Cog3DRange can fill native
 * counterparts in memory the caller provides.
 */
using System.Runtime.ExceptionServices;
using Cognex.VisionPro;
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;
namespace Cognex.VisionPro3D
{
	[Serializable]
	public partial class Cog3DCircle : Cog3DShapeBase, ICog3DShape, ICog3DCurve, ICog3DSurface, IDisposable
	{
		/// <summary>
		/// Every accessor and public member here checks this flag before touching the native
		/// pointer; because the field is not serialized, a deserialized instance starts with false.
		/// </summary>
		[NonSerialized()]
		private bool mIsDisposed;
		/// <summary>
		/// Native circle owned by this wrapper; it is not serialized, so it is null after
		/// deserialization, and the accessors then throw Cog3DInternalErrorException.
		/// </summary>
		[NonSerialized()]
		private unsafe cc3DCircle* mNorbelorPtr;
		/// <summary>
		/// Change-flag bits: Sf0 is the first bit this class uses, and each public flag doubles the
		/// one before (Center 2048, Normal 4096, Radius 8192, unit-circle 16384). SfNextSf is the
		/// first bit left free for a derived class, so adding a flag means moving SfNextSf up.
		/// </summary>
		private const long Sf0 = 2048L;
		public const long SfCenter = 2048L;
		public const long SfNormal = 4096L;
		public const long SfRadius = 8192L;
		public const long SfGetShapeFromScaledUnitCircle = 16384L;
		protected const long SfNextSf = 32768L;
		/// <summary>
		/// Disposal is checked before the null pointer, so a disposed wrapper reports
		/// ObjectDisposedException even if its pointer is also null; the exception message names
		/// GetNORBELOR.
		/// </summary>
		internal unsafe cc3DCircle* GetNORBELOR()
		{
			if (this.mIsDisposed)
			{
				throw new ObjectDisposedException("GetNORBELOR");
			}
			cc3DCircle* ptr = this.mNorbelorPtr;
			if (ptr == null)
				throw new Cog3DInternalErrorException("Internal error");
			return ptr;
		}

		/// <summary>
		/// Same checks as GetNORBELOR. This is the accessor used where the native circle may be
		/// modified.
		/// </summary>
		internal unsafe cc3DCircle* GetNORBELORMutable()
		{
			if (this.mIsDisposed)
			{
				throw new ObjectDisposedException("GetNORBELOR");
			}
			cc3DCircle* ptr = this.mNorbelorPtr;
			if (ptr == null)
				throw new Cog3DInternalErrorException("Internal error");
			return ptr;
		}

		/// <summary>
		/// Passes the base class the mutable accessor, so base-class code goes through the same
		/// disposal and null checks.
		/// </summary>
		internal override unsafe cc3DShape* GetNORBELORShape()
		{
			return (cc3DShape*)this.GetNORBELORMutable();
		}

		private void DisposeManaged()
		{
			this.dmq();
		}
		/// <summary>
		/// Returns the base spaceName3D field; the only thing added here is the disposal check.
		/// </summary>
		public virtual string SelectedSpaceName3D
		{
			get
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("SelectedSpaceName3D");
				}
				return this.spaceName3D;
			}
		}

		public override string ToString()
		{
			if (this.mIsDisposed)
			{
				throw new ObjectDisposedException("ToString");
			}
			// The disposal check above runs before these property reads, so a disposed circle
			// names ToString in its exception rather than a property.
			Cog3DVect3 Normal = this.Normal;
			double Radius = this.Radius;
			Cog3DVect3 Center = this.Center;
			return "  Cog3DCircle: " + Environment.NewLine + "  Center: " + Center.ToString() + Environment.NewLine + "  Radius: " + Radius.ToString() + Environment.NewLine + "  Normal: " + Normal.ToString() + Environment.NewLine + "  ShapeState " + this.ShapeState.ToString() + Environment.NewLine + "  SelectedSpaceName3D " + this.SelectedSpaceName3D + Environment.NewLine;
		}

		/// <summary>
		/// Both branches end in dmq: the disposing path goes through DisposeManaged, and the
		/// finalizer path calls dmq directly.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.dmq();
			}
		}

		/// <summary>
		/// Runs the disposing path, then suppresses finalization so that ~Cog3DCircle does not
		/// reach dmq a second time.
		/// </summary>
		public sealed override void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Runs only if Dispose was never called, and releases through Dispose(false).
		/// </summary>
		~Cog3DCircle()
		{
			this.Dispose(false);
		}
	}
	[Serializable]
	public partial class Cog3DPoint : Cog3DShapeBase, ICog3DShape, ICog3DVertex, IDisposable
	{
		[NonSerialized()]
		private bool mIsDisposed;
		[NonSerialized()]
		private unsafe cc3DPoint* mNorbelorPtr;
		/// <summary>
		/// Same bit layout as the circle: X, Y and Z take 2048, 4096 and 8192, which leaves 16384
		/// as SfNextSf.
		/// </summary>
		private const long Sf0 = 2048L;
		public const long SfX = 2048L;
		public const long SfY = 4096L;
		public const long SfZ = 8192L;
		protected const long SfNextSf = 16384L;
		internal unsafe cc3DPoint* GetNORBELOR()
		{
			if (this.mIsDisposed)
			{
				throw new ObjectDisposedException("GetNORBELOR");
			}
			cc3DPoint* ptr = this.mNorbelorPtr;
			if (ptr == null)
				throw new Cog3DInternalErrorException("Internal error");
			return ptr;
		}

		internal unsafe cc3DPoint* GetNORBELORMutable()
		{
			if (this.mIsDisposed)
			{
				throw new ObjectDisposedException("GetNORBELOR");
			}
			cc3DPoint* ptr = this.mNorbelorPtr;
			if (ptr == null)
				throw new Cog3DInternalErrorException("Internal error");
			return ptr;
		}

		/// <summary>
		/// Unlike the circle and sphere, this passes the read-only accessor; the checks it makes
		/// are identical.
		/// </summary>
		internal override unsafe cc3DShape* GetNORBELORShape()
		{
			return (cc3DShape*)this.GetNORBELOR();
		}

		private void DisposeManaged()
		{
			this.dms();
		}
		public virtual string SelectedSpaceName3D
		{
			get
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("SelectedSpaceName3D");
				}
				return this.spaceName3D;
			}
		}

		public virtual unsafe Cog3DVect3 Vect3
		{
			get
			{
				// Each GetNORBELOR call checks for disposal, so a disposed point throws
				// ObjectDisposedException here.
				Cog3DVect3 result = new Cog3DVect3(Module1.cxe(GetNORBELOR()), Module1.cxf(GetNORBELOR()), Module1.cxg(GetNORBELOR()));
				// Keeps the wrapper reachable until all three native reads finish, so the
				// finalizer cannot release the native point in the middle of them.
				GC.KeepAlive(this);
				return result;
			}
		}

		public override string ToString()
		{
			if (this.mIsDisposed)
			{
				throw new ObjectDisposedException("ToString");
			}
			// The disposal check above fires before these reads, so a disposed point throws with
			// ToString as the name.
			double Z = this.Z;
			double Y = this.Y;
			double X = this.X;
			return "  Cog3DPoint: " + Environment.NewLine + " X " + X.ToString() + " Y " + Y.ToString() + " Z " + Z.ToString() + Environment.NewLine + "  ShapeState " + this.ShapeState.ToString() + Environment.NewLine + "  SelectedSpaceName3D " + this.SelectedSpaceName3D + Environment.NewLine;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.dms();
			}
		}

		public sealed override void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		~Cog3DPoint()
		{
			this.Dispose(false);
		}
	}
	[Serializable]
	public partial class Cog3DSphere : Cog3DShapeBase, ICog3DShape, ICog3DSurface, ICog3DVolume, IDisposable
	{
		[NonSerialized()]
		private bool mIsDisposed;
		[NonSerialized()]
		private unsafe cc3DSphere* mNorbelorPtr;
		/// <summary>
		/// Center and Radius take 2048 and 4096, the unit-sphere flag takes 8192, and 16384 is left
		/// for derived classes.
		/// </summary>
		private const long Sf0 = 2048L;
		public const long SfCenter = 2048L;
		public const long SfRadius = 4096L;
		public const long SfGetShapeFromScaledUnitSphere = 8192L;
		protected const long SfNextSf = 16384L;
		internal unsafe cc3DSphere* GetNORBELOR()
		{
			if (this.mIsDisposed)
			{
				throw new ObjectDisposedException("GetNORBELOR");
			}
			cc3DSphere* ptr = this.mNorbelorPtr;
			if (ptr == null)
				throw new Cog3DInternalErrorException("Internal error");
			return ptr;
		}

		internal unsafe cc3DSphere* GetNORBELORMutable()
		{
			if (this.mIsDisposed)
			{
				throw new ObjectDisposedException("GetNORBELOR");
			}
			cc3DSphere* ptr = this.mNorbelorPtr;
			if (ptr == null)
				throw new Cog3DInternalErrorException("Internal error");
			return ptr;
		}

		internal override unsafe cc3DShape* GetNORBELORShape()
		{
			return (cc3DShape*)this.GetNORBELORMutable();
		}

		private void DisposeManaged()
		{
			this.dmu();
		}
		public virtual string SelectedSpaceName3D
		{
			get
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("SelectedSpaceName3D");
				}
				return this.spaceName3D;
			}
		}

		public override string ToString()
		{
			if (this.mIsDisposed)
			{
				throw new ObjectDisposedException("ToString");
			}
			double Radius = this.Radius;
			Cog3DVect3 Center = this.Center;
			return "  Cog3DSphere: " + Environment.NewLine + "  Center: " + Center.ToString() + Environment.NewLine + "  Radius: " + Radius.ToString() + Environment.NewLine + "  ShapeState: " + this.ShapeState.ToString() + Environment.NewLine + "  SelectedSpaceName3D " + this.SelectedSpaceName3D + Environment.NewLine;
		}

		/// <summary>
		/// Same pattern as the circle, releasing through dmu on both paths.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.dmu();
			}
		}

		public sealed override void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		~Cog3DSphere()
		{
			this.Dispose(false);
		}
	}
	[Serializable]
	public partial class Cog3DCylinder : Cog3DShapeBase, ICog3DShape, ICog3DCurve, ICog3DSurface, ICog3DVolume, IDisposable
	{
		[NonSerialized()]
		private bool mIsDisposed;
		[NonSerialized()]
		private unsafe cc3DCylinder* mNorbelorPtr;
		/// <summary>
		/// Not serialized. A deserialized cylinder has no start circle attached, so
		/// UpdateNORBELORStartCircle copies nothing.
		/// </summary>
		[NonSerialized()]
		private Cog3DCircle mStartCircle;
		/// <summary>
		/// Seven bits run from 2048 to 65536, with SfNextSf at 131072. The cylinder's SfRadius
		/// (4096) differs from the circle's SfRadius (8192), which matters in StartCircleChanged,
		/// where circle bits are mapped to cylinder bits.
		/// </summary>
		private const long Sf0 = 2048L;
		public const long SfStartCircle = 2048L;
		public const long SfRadius = 4096L;
		public const long SfHeight = 8192L;
		public const long SfAxisDirection = 16384L;
		public const long SfGetShapeFromScaledUnitCylinder = 32768L;
		public const long SfGetEndCircle = 65536L;
		protected const long SfNextSf = 131072L;
		/// <summary>
		/// Unlike the other shapes, both accessors here have a side effect: they resync the start
		/// circle first. Any code that reads mNorbelorPtr directly skips that sync.
		/// </summary>
		internal unsafe cc3DCylinder* GetNORBELORMutable()
		{
			if (this.mIsDisposed)
			{
				throw new ObjectDisposedException("GetNORBELOR");
			}
			if (this.mNorbelorPtr == null)
				throw new Cog3DInternalErrorException("Internal error");
			// The sync runs only after both checks, so a disposed or pointerless cylinder throws
			// before Module1.ddh is reached.
			this.UpdateNORBELORStartCircle();
			return this.mNorbelorPtr;
		}

		internal unsafe cc3DCylinder* GetNORBELOR()
		{
			if (this.mIsDisposed)
			{
				throw new ObjectDisposedException("GetNORBELOR");
			}
			if (this.mNorbelorPtr == null)
				throw new Cog3DInternalErrorException("Internal error");
			this.UpdateNORBELORStartCircle();
			return this.mNorbelorPtr;
		}

		internal override unsafe cc3DShape* GetNORBELORShape()
		{
			return (cc3DShape*)this.GetNORBELORMutable();
		}

		/// <summary>
		/// Passes the native cylinder and the start circle's native pointer to Module1.ddh. It
		/// reaches the circle through the circle's own GetNORBELOR, so a disposed start circle
		/// throws ObjectDisposedException here, and that exception propagates out of both cylinder
		/// accessors.
		/// </summary>
		internal unsafe void UpdateNORBELORStartCircle()
		{
			// This method repeats the null check because it can be called directly and not only
			// from the accessors.
			if (this.mNorbelorPtr == null)
				throw new Cog3DInternalErrorException("Internal error");
			Cog3DCircle startCircle = this.mStartCircle;
			if (startCircle != null)
			{
				Module1.ddh(this.mNorbelorPtr, startCircle.GetNORBELOR());
			}
			// Keeps the cylinder reachable through the native call, so its finalizer cannot
			// release the native object while ddh runs.
			GC.KeepAlive(this);
		}

		private void DisposeManaged()
		{
			this.dmw();
		}
		public virtual string SelectedSpaceName3D
		{
			get
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("SelectedSpaceName3D");
				}
				return this.spaceName3D;
			}
		}

		public override string ToString()
		{
			if (this.mIsDisposed)
			{
				throw new ObjectDisposedException("ToString");
			}
			// Center, radius and normal come from StartCircle; only Height is read from the
			// cylinder itself.
			Cog3DVect3 Normal = this.StartCircle.Normal;
			double Radius = this.StartCircle.Radius;
			Cog3DVect3 Center = this.StartCircle.Center;
			double Height = this.Height;
			return "  Cog3DCylinder: " + Environment.NewLine + "  Height: " + Height.ToString() + Environment.NewLine + "  ShapeState " + this.ShapeState.ToString() + Environment.NewLine + "  StartCircle: " + Environment.NewLine + "  Center: " + Center.ToString() + Environment.NewLine + "  Radius: " + Radius.ToString() + Environment.NewLine + "  Normal: " + Normal.ToString() + Environment.NewLine + "  SelectedSpaceName3D " + this.SelectedSpaceName3D + Environment.NewLine;
		}

		/// <summary>
		/// Translates the start circle's change flags into cylinder flags. Each tested circle bit
		/// (Radius 8192, Normal 4096, Center 2048, and the 160 mask) ORs a fixed set of cylinder
		/// bits into one mask, so several circle changes merge into a single value. Nothing is
		/// raised when none of the tested bits is set.
		/// </summary>
		private void StartCircleChanged(object sender, CogChangedEventArgs e)
		{
			long flags = 0L;
			long StateFlags = e.StateFlags;
			if ((StateFlags & 8192L) != 0L)
			{
				flags = flags | 69972L;
			}
			if ((StateFlags & 4096L) != 0L)
			{
				flags = flags | 114692L;
			}
			if ((StateFlags & 2048L) != 0L)
			{
				flags = flags | 98308L;
			}
			if ((StateFlags & 160L) != 0L)
			{
				flags = flags | 672L;
			}
			if (flags != 0L)
			{
				// OnChanged is called once with the merged mask while a CogChangedEventSuspender
				// for this cylinder is held, and the using block disposes the suspender even if
				// OnChanged throws.
				using (Cognex.VisionPro.Implementation.CogChangedEventSuspender cogChangedEventSuspender = new Cognex.VisionPro.Implementation.CogChangedEventSuspender(this))
				{
					base.OnChanged(flags);
				}
			}
		}

		/// <summary>
		/// Same pattern as the other shapes, releasing through dmw on both paths.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.dmw();
			}
		}

		public sealed override void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		~Cog3DCylinder()
		{
			this.Dispose(false);
		}
	}
	internal class Cog3DConversions
	{

		/// <summary>
		/// Delegates to Module1.bxg, which returns the native base-shape pointer for any
		/// ICog3DShape.
		/// </summary>
		public unsafe static cc3DShape* Convert_ICog3DShape(ICog3DShape shape)
		{
			return Module1.bxg(shape);
		}

		/// <summary>
		/// Maps the three native statuses one to one; any other value falls out of the switch and
		/// throws a plain Exception.
		/// </summary>
		public static Cog3DShapeIntersectionStatusConstants ConvertIntersectionStatusFromNORBELOR(cc3DShapeDefs.IntersectionStatus status)
		{
			switch (status)
			{
				case cc3DShapeDefs.IntersectionStatus.C3DSHAPE_INTERSECT:
					return Cog3DShapeIntersectionStatusConstants.Intersect;
				case cc3DShapeDefs.IntersectionStatus.C3DSHAPE_OVERLAP:
					return Cog3DShapeIntersectionStatusConstants.Overlap;
				case cc3DShapeDefs.IntersectionStatus.C3DSHAPE_NONE:
					return Cog3DShapeIntersectionStatusConstants.None;
			}
			throw new Exception("Invalid intersection status.");
		}
	}
	/// <summary>
	/// The constructor enforces 0 &lt;= Rms &lt;= Max, and the default value, with both fields
	/// zero, also satisfies it.
	/// </summary>
	[Serializable]
	public struct Cog3DResiduals
	{
		private double mRms;
		private double mMax;
		public Cog3DResiduals(double initialRms, double initialMax)
		{
			if (initialRms < 0.0)
			{
				throw new ArgumentException("initialRms");
			}
			// Example: (0.5, 0.2) throws here, while (0.5, 0.5) is accepted.
			if (initialMax < initialRms)
			{
				throw new ArgumentException("initialMax less than initialRms.");
			}
			this.mRms = initialRms;
			this.mMax = initialMax;
		}

		/// <summary>
		/// Fills the caller's native struct through Module1.cyd, passing mMax before mRms, and
		/// returns the same pointer so it can be used inline.
		/// </summary>
		internal unsafe cc3DResiduals* GetNORBELORByValue(cc3DResiduals* residuals)
		{
			Module1.cyd(residuals, this.mMax, this.mRms);
			return residuals;
		}
		public double Rms
		{
			get
			{
				return this.mRms;
			}
		}
		public double Max
		{
			get
			{
				return this.mMax;
			}
		}

		public override string ToString()
		{
			double Max = this.Max;
			double Rms = this.Rms;
			return "< Cog3DResiduals : Max " + Cog3DHelper.CreateString(Max, 3) + " Rms " + Cog3DHelper.CreateString(Rms, 3) + " >";
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(Cog3DResiduals alpha, Cog3DResiduals beta)
		{
			// Compares both fields as exact doubles; the byte round trip leaves the result equal
			// to the comparison itself.
			return (byte)((alpha.mRms == beta.mRms && alpha.mMax == beta.mMax) ? 1 : 0) != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(Cog3DResiduals alpha, Cog3DResiduals beta)
		{
			return (byte)((!(alpha == beta)) ? 1 : 0) != 0;
		}

		public override int GetHashCode()
		{
			double Rms = this.Rms;
			int rmsHash = Rms.GetHashCode();
			double Max = this.Max;
			// XOR of the two hashes, so equal Rms and Max, as in (1.5, 1.5), give 0.
			return rmsHash ^ Max.GetHashCode();
		}
	}
	/// <summary>
	/// A range is None, Full or Partial; only a Partial range keeps meaningful bounds, and the
	/// Start and End accessors refuse the other types.
	/// </summary>
	[Serializable]
	public struct Cog3DRange
	{
		private double mStart;
		private double mEnd;
		private Cog3DRangeTypeConstants mRangeType;
		/// <summary>
		/// A start equal to the end is accepted, as in (2, 2), while (3, 2) throws.
		/// </summary>
		public Cog3DRange(double start, double end)
		{
			this.mStart = start;
			this.mEnd = end;
			this.mRangeType = Cog3DRangeTypeConstants.Partial;
			if (start > end)
			{
				throw new ArgumentException("start > end");
			}
		}

		/// <summary>
		/// Fills the caller's ccRange by type: None and Full use their own initializers and ignore
		/// the bounds, and Partial passes both bounds. An enum value outside these three throws
		/// Cog3DException.
		/// </summary>
		internal unsafe ccRange* GetNORBELORByValue(ccRange* range)
		{
			switch (this.mRangeType)
			{
				case Cog3DRangeTypeConstants.None:
					Module1.dej(range);
					break;
				case Cog3DRangeTypeConstants.Full:
					Module1.dei(range);
					break;
				case Cog3DRangeTypeConstants.Partial:
					Module1.cmk(range, this.mStart, this.mEnd);
					break;
				default:
					throw new Cog3DException("Invalid range type.");
			}
			return range;
		}

		/// <summary>
		/// Leaves mStart and mEnd at zero; they are never read for a Full range, because Start and
		/// End throw and both equality and hashing ignore them.
		/// </summary>
		public static Cog3DRange CreateFullRange()
		{
			return new Cog3DRange
			{
				mRangeType = Cog3DRangeTypeConstants.Full
			};
		}
		public double Start
		{
			get
			{
				if (this.mRangeType != Cog3DRangeTypeConstants.Partial)
				{
					throw new Cog3DException("Not Partial Range.");
				}
				return this.mStart;
			}
		}
		public double End
		{
			get
			{
				if (this.mRangeType != Cog3DRangeTypeConstants.Partial)
				{
					throw new Cog3DException("Not Partial Range.");
				}
				return this.mEnd;
			}
		}
		public Cog3DRangeTypeConstants RangeType
		{
			get
			{
				return this.mRangeType;
			}
		}

		/// <summary>
		/// Two ranges of the same non-Partial type are equal whatever bounds they store; Partial
		/// ranges also need exactly equal bounds.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(Cog3DRange alpha, Cog3DRange beta)
		{
			if (alpha.mRangeType != beta.mRangeType)
			{
				return false;
			}
			Cog3DRangeTypeConstants rangeType = alpha.mRangeType;
			if (rangeType == Cog3DRangeTypeConstants.Partial)
			{
				return (byte)((alpha.mStart == beta.mStart && alpha.mEnd == beta.mEnd) ? 1 : 0) != 0;
			}
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(Cog3DRange alpha, Cog3DRange beta)
		{
			return (byte)((!(alpha == beta)) ? 1 : 0) != 0;
		}

		/// <summary>
		/// Follows equality: a Partial range hashes its type with both bounds, and any other range
		/// hashes only its type.
		/// </summary>
		public override int GetHashCode()
		{
			int hash;
			if (this.mRangeType == Cog3DRangeTypeConstants.Partial)
			{
				double end = this.mEnd;
				double start = this.mStart;
				int partialHash = Cog3DRangeTypeConstants.Partial.GetHashCode() ^ end.GetHashCode();
				hash = (start.GetHashCode() ^ partialHash);
			}
			else
			{
				hash = this.mRangeType.GetHashCode();
			}
			return hash;
		}

		/// <summary>
		/// Example: a Partial range from 1 to 2 gives the type text followed by ": [1 - 2]", while
		/// other types give only the type text.
		/// </summary>
		public override string ToString()
		{
			string text = Module1.bxi(this.mRangeType);
			if (this.mRangeType == Cog3DRangeTypeConstants.Partial)
			{
				double end = this.End;
				double start = this.Start;
				text = string.Concat(new string[]
				{
					text,
					": [",
					start.ToString(),
					" - ",
					end.ToString(),
					"]"
				});
			}
			return text;
		}

		/// <summary>
		/// Tolerant comparison: the types must match, and for Partial each bound may differ by at
		/// most epsilon inclusive, so starts of 1.0 and 1.05 pass with an epsilon of 0.1. A
		/// negative epsilon makes every Partial pair unequal, while non-Partial pairs of one type
		/// still compare equal.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool RealEqual(Cog3DRange a, Cog3DRange b, double epsilon)
		{
			Cog3DRangeTypeConstants rangeType = a.mRangeType;
			bool result;
			if (rangeType != b.mRangeType)
			{
				result = false;
			}
			else
			{
				if (rangeType == Cog3DRangeTypeConstants.Partial)
				{
					if (Math.Abs(a.Start - b.Start) > epsilon)
					{
						result = false;
						return result;
					}
					if (Math.Abs(a.End - b.End) > epsilon)
					{
						result = false;
						return result;
					}
				}
				result = true;
			}
			return result;
		}
	}
	/// <summary>
	/// Follows Cog3DRange's rules for bound access, equality, hashing, text and tolerant
	/// comparison.
	/// </summary>
	[Serializable]
	public struct Cog3DAngleRange
	{
		private double mStart;
		private double mEnd;
		private Cog3DRangeTypeConstants mRangeType;
		/// <summary>
		/// Returns a Full range whose Start and End accessors throw.
		/// </summary>
		public static Cog3DAngleRange CreateFullRange()
		{
			return new Cog3DAngleRange
			{
				mRangeType = Cog3DRangeTypeConstants.Full
			};
		}
		public double Start
		{
			get
			{
				if (this.mRangeType != Cog3DRangeTypeConstants.Partial)
				{
					throw new Cog3DException("Not Partial Range.");
				}
				return this.mStart;
			}
		}
		public double End
		{
			get
			{
				if (this.mRangeType != Cog3DRangeTypeConstants.Partial)
				{
					throw new Cog3DException("Not Partial Range.");
				}
				return this.mEnd;
			}
		}
		public Cog3DRangeTypeConstants RangeType
		{
			get
			{
				return this.mRangeType;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(Cog3DAngleRange alpha, Cog3DAngleRange beta)
		{
			if (alpha.mRangeType != beta.mRangeType)
			{
				return false;
			}
			Cog3DRangeTypeConstants rangeType = alpha.mRangeType;
			if (rangeType == Cog3DRangeTypeConstants.Partial)
			{
				return (byte)((alpha.mStart == beta.mStart && alpha.mEnd == beta.mEnd) ? 1 : 0) != 0;
			}
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(Cog3DAngleRange alpha, Cog3DAngleRange beta)
		{
			return (byte)((!(alpha == beta)) ? 1 : 0) != 0;
		}

		public override int GetHashCode()
		{
			int hash;
			if (this.mRangeType == Cog3DRangeTypeConstants.Partial)
			{
				double end = this.mEnd;
				double start = this.mStart;
				int partialHash = Cog3DRangeTypeConstants.Partial.GetHashCode() ^ end.GetHashCode();
				hash = (start.GetHashCode() ^ partialHash);
			}
			else
			{
				hash = this.mRangeType.GetHashCode();
			}
			return hash;
		}

		public override string ToString()
		{
			string text = Module1.bxi(this.mRangeType);
			if (this.mRangeType == Cog3DRangeTypeConstants.Partial)
			{
				double end = this.End;
				double start = this.Start;
				text = string.Concat(new string[]
				{
					text,
					": [",
					start.ToString(),
					" - ",
					end.ToString(),
					"]"
				});
			}
			return text;
		}

		/// <summary>
		/// Bounds are compared as plain numbers within epsilon with no wrap-around, so angle values
		/// that differ by a full turn count as different.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool RealEqual(Cog3DAngleRange a, Cog3DAngleRange b, double epsilon)
		{
			Cog3DRangeTypeConstants rangeType = a.mRangeType;
			bool result;
			if (rangeType != b.mRangeType)
			{
				result = false;
			}
			else
			{
				if (rangeType == Cog3DRangeTypeConstants.Partial)
				{
					if (Math.Abs(a.Start - b.Start) > epsilon)
					{
						result = false;
						return result;
					}
					if (Math.Abs(a.End - b.End) > epsilon)
					{
						result = false;
						return result;
					}
				}
				result = true;
			}
			return result;
		}
	}
	/// <summary>
	/// Groups residuals for each axis plus distance; the constructor stores them as given, with no
	/// check across them.
	/// </summary>
	[Serializable]
	public struct Cog3DPositionResiduals
	{
		private Cog3DResiduals mResidualsX;
		private Cog3DResiduals mResidualsY;
		private Cog3DResiduals mResidualsZ;
		private Cog3DResiduals mResidualsDist;
		public Cog3DPositionResiduals(Cog3DResiduals initialX, Cog3DResiduals initialY, Cog3DResiduals initialZ, Cog3DResiduals initialDistance)
		{
			this.mResidualsX = initialX;
			this.mResidualsY = initialY;
			this.mResidualsZ = initialZ;
			this.mResidualsDist = initialDistance;
		}
		public Cog3DResiduals ResidualsX
		{
			get
			{
				return this.mResidualsX;
			}
		}
		public Cog3DResiduals ResidualsY
		{
			get
			{
				return this.mResidualsY;
			}
		}
		public Cog3DResiduals ResidualsZ
		{
			get
			{
				return this.mResidualsZ;
			}
		}
		public Cog3DResiduals ResidualsDistance
		{
			get
			{
				return this.mResidualsDist;
			}
		}

		public override string ToString()
		{
			Cog3DResiduals residuals = this.mResidualsX;
			string text = "< Cog3DPositionResiduals : ResidualsX " + residuals.ToString();
			residuals = this.mResidualsY;
			text = text + " ResidualsY " + residuals.ToString();
			residuals = this.mResidualsZ;
			text = text + " ResidualsZ " + residuals.ToString();
			residuals = this.mResidualsDist;
			return text + " ResidualsDistance " + residuals.ToString() + "  >";
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(Cog3DPositionResiduals alpha, Cog3DPositionResiduals beta)
		{
			// Equal only when all four components are equal under the exact comparison of
			// Cog3DResiduals.
			return (byte)((((alpha.mResidualsX == beta.mResidualsX && alpha.mResidualsY == beta.mResidualsY) && alpha.mResidualsZ == beta.mResidualsZ) && alpha.mResidualsDist == beta.mResidualsDist) ? 1 : 0) != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(Cog3DPositionResiduals alpha, Cog3DPositionResiduals beta)
		{
			return (byte)((!(alpha == beta)) ? 1 : 0) != 0;
		}

		/// <summary>
		/// XORs the four component hashes in an order that does not matter, so swapping two
		/// components gives the same hash.
		/// </summary>
		public override int GetHashCode()
		{
			int mResidualsX = this.mResidualsX.GetHashCode();
			int mResidualsY = this.mResidualsY.GetHashCode();
			int mResidualsZ = this.mResidualsZ.GetHashCode();
			int mResidualsDist = this.mResidualsDist.GetHashCode();
			int zDistHash = mResidualsZ ^ mResidualsDist;
			int yzDistHash = mResidualsY ^ zDistHash;
			return mResidualsX ^ yzDistHash;
		}
	}
}
