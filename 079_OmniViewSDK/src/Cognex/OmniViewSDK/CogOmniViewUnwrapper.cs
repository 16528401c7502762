using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.ExceptionServices;
using System.ComponentModel;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.OmniViewSDK
{
	/// <summary>
	/// Unwrapper class
	/// </summary>
	[Serializable()]
	public partial class CogOmniViewUnwrapper : CogSerializableObjectBase, IDisposable
	{
		[NonSerialized]
		private bool mIsDisposed = false;
		[NonSerialized]
		private unsafe NativeBufferT* mNORBELORUnwrap;

		/// <summary>
		/// Object constructor.
		/// </summary>
		/// <param name="other">Source object</param>
		public unsafe CogOmniViewUnwrapper(CogOmniViewUnwrapper other)
		{
			// We must initialize mIsDisposed before calling other methods below, such as GetNORBELOR().
			// Otherwise we may crash or have inconsistent inner states if the methods throw.
			mIsDisposed = false;
			// The buffer and the inner object are allocated separately, and each flag is set only
			// after its step finishes. Each finally block therefore deletes a block only when a
			// later call in that step threw. A null from the allocator leaves mNORBELORUnwrap null,
			// which GetNORBELOR later reports as an internal error.
			NativeBufferT* unwrapBuffer = (NativeBufferT*)Module1.@new(24UL);
			bool bufferConstructed = false;
			try
			{
				if (unwrapBuffer != null)
				{
					ccOmniViewUnwrap* unwrap = (ccOmniViewUnwrap*)Module1.@new(24UL);
					ccOmniViewUnwrap* initUnwrap = null;
					bool unwrapConstructed = false;
					try
					{
						if (unwrap != null)
						{
							initUnwrap = Module1.fcf(unwrap);
						}
						// This flag is set even when unwrap is null, so the finally block deletes
						// only after fcf throws.
						unwrapConstructed = true;
					}
					finally
					{
						if (!unwrapConstructed)
						{
							Module1.delete(unwrap);
						}
					}
					this.mNORBELORUnwrap = Module1.fbm(unwrapBuffer, initUnwrap, 1);
				}
				else
				{
					this.mNORBELORUnwrap = null;
				}
				bufferConstructed = true;
			}
			finally
			{
				if (!bufferConstructed)
				{
					Module1.delete(unwrapBuffer);
				}
			}
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			NativeBufferT* othNORBELOR;

			// A disposed source, or one whose buffer fails the GetNORBELOR checks, throws here.
			othNORBELOR = other.GetNORBELOR();
			Module1.fbn(this.mNORBELORUnwrap, othNORBELOR);
		}

		/// <summary>
		/// This builds a fresh native buffer and copies from norbelorUnwrap only when fbq returns
		/// non-null for it. Otherwise the new object keeps the buffer built here.
		/// </summary>
		internal unsafe CogOmniViewUnwrapper(NativeBufferT* norbelorUnwrap)
		{
			mIsDisposed = false;

			NativeBufferT* unwrapBuffer = (NativeBufferT*)Module1.@new(24UL);
			bool bufferConstructed = false;
			try
			{
				if (unwrapBuffer != null)
				{
					ccOmniViewUnwrap* unwrap = (ccOmniViewUnwrap*)Module1.@new(24UL);
					ccOmniViewUnwrap* initUnwrap = null;
					bool unwrapConstructed = false;
					try
					{
						if (unwrap != null)
						{
							initUnwrap = Module1.fcf(unwrap);
						}
						unwrapConstructed = true;
					}
					finally
					{
						if (!unwrapConstructed)
						{
							Module1.delete(unwrap);
						}
					}
					this.mNORBELORUnwrap = Module1.fbm(unwrapBuffer, initUnwrap, 1);
				}
				else
				{
					this.mNORBELORUnwrap = null;
				}
				bufferConstructed = true;
			}
			finally
			{
				if (!bufferConstructed)
				{
					Module1.delete(unwrapBuffer);
				}
			}
			if (Module1.fbq(norbelorUnwrap) != null)
			{
				Module1.fbn(this.mNORBELORUnwrap, norbelorUnwrap);
			}
		}

		/// <summary>
		/// This is the single gate to the native buffer. It throws ObjectDisposedException after
		/// disposal, and a plain Exception when the pointer is null or fbq yields null for it.
		/// Callers may rely on getting a pointer that passed both checks.
		/// </summary>
		internal unsafe NativeBufferT* GetNORBELOR()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("GetNORBELOR");
			}
			NativeBufferT* zNorbelor;

			zNorbelor = this.mNORBELORUnwrap;
			if (zNorbelor == null)
			{
				throw new Exception("Internal error");
			}
			if (Module1.fbq(zNorbelor) == null)
			{
				throw new Exception("Internal error");
			}
			return this.mNORBELORUnwrap;
		}

		/// <summary>
		/// Gets the train parameters.
		/// </summary>
		/// <returns>Train parameters</returns>
		public unsafe CogOmniViewUnwrapperTrainParams GetTrainParams()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("GetTrainParams");
			}
			return(new CogOmniViewUnwrapperTrainParams(Module1.fci(Module1.fbp(GetNORBELOR()))));
		}

		/// <summary>
		/// Gets the human-readable text description.
		/// </summary>
		/// <returns>Description</returns>
		public override string ToString()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("ToString");
			}
			string str = "CogOmniViewUnwrapper:\n";
			// Each getter reads the native buffer, so this throws on a disposed object instead of
			// returning text.
			CogOmniViewCameraCalibrations cmTots = GetRaw2DFromPhys3Ds();
			CogOmniViewUnwrapperTrainParams tp = GetTrainParams();
			CogOmniViewShape shape = GetShape();
			Cognex.VisionPro3D.Cog3DAlignedBox box;

			str = str + " NumOfCameras: " + cmTots.NumOfCameras + "\n";
			str = str + " Approximated pel size: " + cmTots.ApproximatePixelSize(0);
			box = shape.ComputeBoundingBox();
			Cognex.VisionPro3D.Cog3DVect3 cen = box.Center;
			Cognex.VisionPro3D.Cog3DVect3 size = box.Size;
			str = str + " Shape bounding box: (" + cen.X +
						"," + cen.Y + "," + cen.Z +
						") (" + size.X + "," + size.Y + "," + size.Z + ")\n";
			str = str + tp.ToString();
			return(str);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both paths end in gnt. The flag only records whether the call came from Dispose or
			// from the finalizer.
			if (disposing)
			{
				DisposeManaged();
			}
			else
			{
				gnt();
			}
		}

		/// <summary>
		/// Releases the resource.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// This runs only if Dispose(true) returned, so a release that throws still leaves the
			// finalizer to call gnt.
			GC.SuppressFinalize(this);
		}

		~CogOmniViewUnwrapper()
		{
			Dispose(false);
		}

		private void DisposeManaged()
		{
			gnt();
		}
	}

	/// <summary>
	/// Unwrap align params.
	/// </summary>
	[Serializable()]
	public class CogOmniViewUnwrapAlignerTrainParams : CogSerializableObjectBase
	{
		private double mOffsetCol;
		private bool mIsAutoSelectingGrainLimits;
		private double mGrainLimitCoarse;
		private double mGrainLimitFine;
		private CogOmniViewUnwrapAlignMethods mAlignMethod;
		private List<Cognex.VisionPro.CogRectangle> mSubAlignRegions;

		/// <summary>
		/// Constructor for .Net serialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="ctxt"></param>
		protected CogOmniViewUnwrapAlignerTrainParams(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

		/// <summary>
		/// Object constructor.
		/// </summary>
		/// <param name="other"></param>
		public CogOmniViewUnwrapAlignerTrainParams(CogOmniViewUnwrapAlignerTrainParams other)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			this.mOffsetCol = other.mOffsetCol;
			this.mIsAutoSelectingGrainLimits = other.mIsAutoSelectingGrainLimits;
			this.mGrainLimitCoarse = other.mGrainLimitCoarse;
			this.mGrainLimitFine = other.mGrainLimitFine;
			this.mAlignMethod = other.mAlignMethod;
			// Each rectangle is a new instance, so the two lists never share a rectangle object.
			this.mSubAlignRegions = new List<CogRectangle>(other.mSubAlignRegions.Count);
			for (int alignregsInx = 0; alignregsInx < other.mSubAlignRegions.Count; ++alignregsInx)
			{
				this.mSubAlignRegions.Add(new Cognex.VisionPro.CogRectangle(
					other.mSubAlignRegions[alignregsInx]));
			}
		}

		/// <summary>
		/// The grain-limit defaults, 16 and 1, lie inside the 1 to 32 range the setters enforce.
		/// Auto selection starts on, and the region list starts empty.
		/// </summary>
		public CogOmniViewUnwrapAlignerTrainParams()
		{
			this.mOffsetCol = 0;
			this.mIsAutoSelectingGrainLimits = true;
			this.mGrainLimitCoarse = 16;
			this.mGrainLimitFine = 1;
			this.mAlignMethod = CogOmniViewUnwrapAlignMethods.AreaBased;
			this.mSubAlignRegions = new List<CogRectangle>(0);
		}

		/// <summary>
		/// Offset.
		/// </summary>
		public double OffsetCol
		{
			get
			{
				return this.mOffsetCol;
			}
			set
			{
				// Only negative values are rejected; zero is allowed.
				if (value < 0)
				{
					throw new ArgumentException("offsetCol");
				}
				this.mOffsetCol = value;
			}
		}

		/// <summary>
		/// Whether to automatically assign the grain limits.
		/// </summary>
		public bool IsAutoSelectingGrainLimits
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.mIsAutoSelectingGrainLimits;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.mIsAutoSelectingGrainLimits = value;
			}
		}

		/// <summary>
		/// Coarse grain limit.
		/// </summary>
		public double GrainLimitCoarse
		{
			get
			{
				return this.mGrainLimitCoarse;
			}
			set
			{
				// This accepts 1 through 32 inclusive. For example, 16 is stored, while 0.5 or 33
				// throws ArgumentException.
				if (!(value < 1) && !(value > 32))
				{
					this.mGrainLimitCoarse = value;
				}
				else
				{
					throw new ArgumentException("grainLimitCoarse");
				}
			}
		}
		/// <summary>
		/// Fine grain limit.
		/// </summary>
		public double GrainLimitFine
		{
			get
			{
				return this.mGrainLimitFine;
			}
			set
			{
				// This uses the same inclusive range of 1 to 32 as the coarse limit.
				if (!(value < 1) && !(value > 32))
				{
					this.mGrainLimitFine = value;
				}
				else
				{
					throw new ArgumentException("grainLimitFine");
				}
			}
		}

		/// <summary>
		/// A method to use unwrap image aligning.
		/// </summary>
		public CogOmniViewUnwrapAlignMethods AlignMethod
		{
			get
			{
				return this.mAlignMethod;
			}
			set
			{
				this.mAlignMethod = value;
			}
		}

		/// <summary>
		/// Regions for pattern-based method.
		/// </summary>
		public List<Cognex.VisionPro.CogRectangle> SubAlignRegions
		{
			get
			{
				return this.mSubAlignRegions;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("subAlignRegions");
				}
				// The list is stored as given, not copied, so later changes by the caller show up
				// here. Only null is rejected.
				mSubAlignRegions = value;
			}
		}

		/// <summary>
		/// Gets the human-readable text description.
		/// </summary>
		/// <returns>Description</returns>
		public override string ToString()
		{
			string str = "CogOmniViewUnwrapAlignerTrainParams:\n";
			str = str + " OffsetCol: " + this.mOffsetCol + "\n";
			str = str + " IsAutoSelectingGrainLimits: " + this.mIsAutoSelectingGrainLimits + "\n";
			str = str + " GrainLimitCoarse: " + this.mGrainLimitCoarse + "\n";
			str = str + " GrainLimitFine: " + this.mGrainLimitFine + "\n";
			// Any value other than AreaBased prints as PatternBased.
			if (this.mAlignMethod == CogOmniViewUnwrapAlignMethods.AreaBased)
			{
				str = str + " AlignMethod: AreaBased\n";
			}
			else
			{
				str = str + " AlignMethod: PatternBased\n";
			}
			str = str + " SubAlignRegions: " + this.mSubAlignRegions.Count + "\n";
			for (int i = 0; i < this.mSubAlignRegions.Count; ++i)
			{
				// Null entries print as "(null)" instead of throwing.
				if (this.mSubAlignRegions[i] == null)
				{
					str = str + "    " + i + " (null)\n";
				}
				else
				{
					str = str + "    " + i +
						" (" + this.mSubAlignRegions[i].X +
						", " + this.mSubAlignRegions[i].Y +
						", " + this.mSubAlignRegions[i].Width +
						", " + this.mSubAlignRegions[i].Height + ")\n";
				}
			}
			return(str);
		}

		/// <summary>
		/// Compares two objects within a specified epsilon.
		/// </summary>
		/// <param name="a">Object A</param>
		/// <param name="b">Object B</param>
		/// <param name="epsilon">Epsilon</param>
		/// <returns>true if almost equal</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool RealEqual(CogOmniViewUnwrapAlignerTrainParams a,
			CogOmniViewUnwrapAlignerTrainParams b, double epsilon)
		{
			// Two nulls are equal; a single null is not.
			if (a == null)
			{
				return (b == null);
			}
			if (b == null)
			{
				return(false);
			}
			// With epsilon 0.001, offsets 2.0 and 2.0005 compare equal, while 2.0 and 2.002 do
			// not.
			if (Math.Abs(a.mOffsetCol - b.mOffsetCol) > epsilon)
			{
				return(false);
			}
			// The flag and the align method must match exactly; only the doubles use epsilon.
			if (a.mIsAutoSelectingGrainLimits != b.mIsAutoSelectingGrainLimits)
			{
				return(false);
			}
			if (Math.Abs(a.mGrainLimitCoarse - b.mGrainLimitCoarse) > epsilon)
			{
				return(false);
			}
			if (Math.Abs(a.mGrainLimitFine - b.mGrainLimitFine) > epsilon)
			{
				return(false);
			}
			if (a.mAlignMethod != b.mAlignMethod)
			{
				return(false);
			}
			// Regions are compared by position, so the same rectangles in a different order
			// compare unequal.
			if (a.mSubAlignRegions.Count != b.mSubAlignRegions.Count)
			{
				return(false);
			}
			for (int i = 0; i < a.mSubAlignRegions.Count; ++i)
			{
				if (Math.Abs(a.mSubAlignRegions[i].X - b.mSubAlignRegions[i].X) > epsilon)
				{
					return (false);
				}
				if (Math.Abs(a.mSubAlignRegions[i].Y - b.mSubAlignRegions[i].Y) > epsilon)
				{
					return (false);
				}
				if (Math.Abs(a.mSubAlignRegions[i].Width - b.mSubAlignRegions[i].Width) > epsilon)
				{
					return (false);
				}
				if (Math.Abs(a.mSubAlignRegions[i].Height - b.mSubAlignRegions[i].Height) > epsilon)
				{
					return (false);
				}
			}
			return(true);
		}
	}

	/// <summary>
	/// Unwrap align run params.
	/// </summary>
	[Serializable()]
	public class CogOmniViewUnwrapAlignerRunParams : CogSerializableObjectBase
	{
		private double mUnwrappedImageWidthRadians;

		/// <summary>
		/// Constructor for .Net serialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="ctxt"></param>
		protected CogOmniViewUnwrapAlignerRunParams(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

		/// <summary>
		/// Object constructor.
		/// </summary>
		/// <param name="other"></param>
		public CogOmniViewUnwrapAlignerRunParams(CogOmniViewUnwrapAlignerRunParams other)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			this.mUnwrappedImageWidthRadians = other.mUnwrappedImageWidthRadians;
		}

		public CogOmniViewUnwrapAlignerRunParams()
		{
			// The default is one full turn, 2π.
			this.mUnwrappedImageWidthRadians = 6.283185307179586;
		}

		/// <summary>
		/// Unwrapped image width in radians.
		/// </summary>
		public double UnwrappedImageWidthRadians
		{
			get
			{
				return this.mUnwrappedImageWidthRadians;
			}
			set
			{
				// This accepts 2π through 4π inclusive, that is one to two full turns. For
				// example, 3π passes and π throws.
				if (!(value < 6.283185307179586) && !(value > 12.566370614359172))
				{
					this.mUnwrappedImageWidthRadians = value;
				}
				else
				{
					throw new ArgumentException("unwrappedImgaeWidthRadians");
				}
			}
		}

		/// <summary>
		/// Gets the human-readable text description.
		/// </summary>
		/// <returns>Description</returns>
		public override string ToString()
		{
			string str = "CogOmniViewUnwrapAlignerRunParams:\n";
			str = str + " UnwrappedImageWidthRadians: " + this.mUnwrappedImageWidthRadians + "\n";
			return(str);
		}

		/// <summary>
		/// Compares two objects within a specified epsilon.
		/// </summary>
		/// <param name="a">Object A</param>
		/// <param name="b">Object B</param>
		/// <param name="epsilon">Epsilon</param>
		/// <returns>true if almost equal</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool RealEqual(CogOmniViewUnwrapAlignerRunParams a,
			CogOmniViewUnwrapAlignerRunParams b, double epsilon)
		{
			if(a == null)
			{
				return(b == null);
			}
			if(b == null)
			{
				return(false);
			}
			if(Math.Abs(a.mUnwrappedImageWidthRadians - b.mUnwrappedImageWidthRadians) > epsilon)
			{
				return(false);
			}
			return(true);
		}
	}

	/// <summary>
	/// Result of unwrap align run.
	/// </summary>
	[Serializable()]
	public class CogOmniViewUnwrapAlignerResult : CogSerializableObjectBase
	{
		private double mOffsetCol;
		private ICogImage mAlignedUnwrappedImage;

		/// <summary>
		/// Constructor for .Net serialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="ctxt"></param>
		protected CogOmniViewUnwrapAlignerResult(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

		/// <summary>
		/// Object constructor.
		/// </summary>
		/// <param name="alignedUnwrappedImage">Aligned unwrapped image</param>
		/// <param name="offsetCol">Offset</param>
		internal CogOmniViewUnwrapAlignerResult(ICogImage alignedUnwrappedImage,
			double offsetCol)
		{
			// Only this constructor rejects a null image; the native constructor can still leave
			// it null.
			if (alignedUnwrappedImage == null)
			{
				throw new ArgumentNullException("alignedUnwrappedImage");
			}
			mAlignedUnwrappedImage = alignedUnwrappedImage;
			this.mOffsetCol = offsetCol;
		}

		internal CogOmniViewUnwrapAlignerResult(CogOmniViewUnwrapAlignerResult other)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			this.mAlignedUnwrappedImage = other.mAlignedUnwrappedImage;
			this.mOffsetCol = other.mOffsetCol;
		}

		internal unsafe CogOmniViewUnwrapAlignerResult(ccOmniViewUnwrapAlignResult* res)
		{
			// When eyr is false for res, the result holds a null image and offset 0 instead of
			// throwing. Readers of AlignedUnwrappedImage must allow for null.
			if (!Module1.eyr(res))
			{
				mAlignedUnwrappedImage = null;
				mOffsetCol = 0;
				return;
			}
			if (Module1.ezz(res))
			{
				// RGB
				mAlignedUnwrappedImage = Module1.dpq(Module1.faa(res), null);
			}
			else
			{
				// Gray
				mAlignedUnwrappedImage = Module1.dpo(Module1.ezy(res), null);
			}
			mOffsetCol = Module1.ezx(res);
		}

		/// <summary>
		/// Offset.
		/// </summary>
		public double OffsetCol
		{
			get
			{
				return this.mOffsetCol;
			}
		}

		/// <summary>
		/// Output aligned unwrapped image.
		/// </summary>
		public ICogImage AlignedUnwrappedImage
		{
			get
			{
				return mAlignedUnwrappedImage;
			}
		}

		/// <summary>
		/// Gets the human-readable text description.
		/// </summary>
		/// <returns>Description</returns>
		public override string ToString()
		{
			string str = "CogOmniViewUnwrapAlignerResult: ";
			str = str + "\n";
			ICogImage img = this.mAlignedUnwrappedImage;
			// This covers the null image left by a native result for which eyr was false.
			if (img == null)
			{
				str = str + " Image: (null)\n";
			}
			else
			{
				str = str + " Image: " + mAlignedUnwrappedImage.Width +
					"x" + img.Height + "\n";
			}
			str = str + " OffsetCol: " + this.mOffsetCol + "\n";
			return(str);
		}

		/// <summary>
		/// Compares two objects within a specified epsilon.
		/// </summary>
		/// <param name="a">Object A</param>
		/// <param name="b">Object B</param>
		/// <param name="epsilon">Epsilon</param>
		/// <returns>true if almost equal</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool RealEqual(CogOmniViewUnwrapAlignerResult a,
			CogOmniViewUnwrapAlignerResult b, double epsilon)
		{
			if(a == null)
			{
				return(b == null);
			}
			if(b == null)
			{
				return(false);
			}
			if(Math.Abs(a.mOffsetCol - b.mOffsetCol) > epsilon)
			{
				return(false);
			}
			return(CogOmniViewUtils.cfRealEq(a.mAlignedUnwrappedImage,
				b.mAlignedUnwrappedImage, epsilon));
		}
	}

	/// <summary>
	/// Result of unwrap align run.
	/// </summary>
	[Serializable()]
	public class CogOmniViewUnwrapAlignerResultSet : CogSerializableObjectBase
	{
		private double mOffsetRadialAngle;
		private Cognex.VisionPro3D.Cog3DTransformRigid mPhys3DFromShape3D;
		private List<CogOmniViewUnwrapAlignerResult> mResults;

		/// <summary>
		/// Constructor for .Net serialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="ctxt"></param>
		protected CogOmniViewUnwrapAlignerResultSet(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

		/// <summary>
		/// Object constructor.
		/// </summary>
		/// <param name="other"></param>
		public CogOmniViewUnwrapAlignerResultSet(CogOmniViewUnwrapAlignerResultSet other)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			this.mOffsetRadialAngle = other.mOffsetRadialAngle;
			// The transform is shared by reference, not copied.
			this.mPhys3DFromShape3D = other.mPhys3DFromShape3D;
			this.mResults = new List<CogOmniViewUnwrapAlignerResult>(other.mResults.Count);
			for (int resInx = 0; resInx < other.mResults.Count; ++resInx)
			{
				this.mResults.Add(new CogOmniViewUnwrapAlignerResult(other.mResults[resInx]));
			}
		}

		/// <summary>
		/// The list and the transform are kept as given. GetResults returns this same list, so
		/// callers share it and can change it.
		/// </summary>
		internal CogOmniViewUnwrapAlignerResultSet(List<CogOmniViewUnwrapAlignerResult> results,
			Cognex.VisionPro3D.Cog3DTransformRigid phys3DFromShape3D, double offsetRadialAngle)
		{
			if (results == null)
			{
				throw new ArgumentNullException("results");
			}
			// ToString calls the transform directly, so it must not be null.
			if(phys3DFromShape3D == null)
			{
				throw new ArgumentNullException("phys3DFromShape3D");
			}
			this.mOffsetRadialAngle = offsetRadialAngle;
			this.mPhys3DFromShape3D = phys3DFromShape3D;
			this.mResults = results;
		}

		/// <summary>
		/// Offset.
		/// </summary>
		public double OffsetRadialAngle
		{
			get
			{
				return this.mOffsetRadialAngle;
			}
		}

		/// <summary>
		/// 3D transform to align from camera's 3D shape to virtual camera's 3D shape.
		/// </summary>
		public Cognex.VisionPro3D.Cog3DTransformRigid Phys3DFromShape3D
		{
			get
			{
				return mPhys3DFromShape3D;
			}
		}

		/// <summary>
		/// Returns all the results.
		/// </summary>
		/// <returns>Results</returns>
		public List<CogOmniViewUnwrapAlignerResult> GetResults()
		{
			return this.mResults;
		}

		/// <summary>
		/// Gets the human-readable text description.
		/// </summary>
		/// <returns>Description</returns>
		public override string ToString()
		{
			string str = "CogOmniViewUnwrapAlignerResultSet:\n";
			str = str + " OffsetRadialAngle: " + this.mOffsetRadialAngle + "\n";
			str = str + " Phys3DFromShape3D: " + mPhys3DFromShape3D.ToString() + "\n";
			for (int i = 0; i < this.mResults.Count; ++i)
			{
				str = str + mResults[i].ToString();
			}
			return(str);
		}

		/// <summary>
		/// Compares two objects within a specified epsilon.
		/// </summary>
		/// <param name="a">Object A</param>
		/// <param name="b">Object B</param>
		/// <param name="epsilon">Epsilon</param>
		/// <returns>true if almost equal</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool RealEqual(CogOmniViewUnwrapAlignerResultSet a,
			CogOmniViewUnwrapAlignerResultSet b, double epsilon)
		{
			if(a == null)
			{
				return(b == null);
			}
			if(b == null)
			{
				return(false);
			}
			if(Math.Abs(a.mOffsetRadialAngle - b.mOffsetRadialAngle) > epsilon)
			{
				return(false);
			}
			if(!Cognex.VisionPro3D.Cog3DTransformRigid.RealEqual(
				a.mPhys3DFromShape3D, b.mPhys3DFromShape3D, epsilon))
			{
				return(false);
			}
			if(a.mResults.Count != b.mResults.Count)
			{
				return(false);
			}
			// Results are compared pairwise in list order.
			for (int i = 0; i < a.mResults.Count; ++i)
			{
				if(!CogOmniViewUnwrapAlignerResult.RealEqual(a.mResults[i],
					b.mResults[i], epsilon))
				{
					return(false);
				}
			}
			return(true);
		}
	}

	/// <summary>
	/// UnwrapAligner class
	/// </summary>
	[Serializable()]
	public partial class CogOmniViewUnwrapAligner : CogSerializableObjectBase, IDisposable
	{
		[NonSerialized]
		private bool mIsDisposed = false;
		[NonSerialized]
		private unsafe NativeBufferN* mNORBELORUnwrapAlign;

		/// <summary>
		/// Object constructor.
		/// </summary>
		/// <param name="other">Source object</param>
		public unsafe CogOmniViewUnwrapAligner(CogOmniViewUnwrapAligner other)
		{
			// We must initialize mIsDisposed before calling other methods below, such as GetNORBELOR().
			// Otherwise we may crash or have inconsistent inner states if the methods throw.
			this.mIsDisposed = false;
			// Unlike the unwrapper's copy constructor, the null check and GetNORBELOR on the source run
			// before any native allocation. A null or disposed source therefore allocates nothing
			// here.
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			NativeBufferN* othNORBELOR;

			othNORBELOR = other.GetNORBELOR();
			NativeBufferN* alignBuffer = (NativeBufferN*)Module1.@new(24UL);
			bool bufferConstructed = false;
			try
			{
				if (alignBuffer != null)
				{
					ccOmniViewUnwrapAlign* align = (ccOmniViewUnwrapAlign*)Module1.@new(24UL);
					ccOmniViewUnwrapAlign* initAlign = null;
					bool alignConstructed = false;
					try
					{
						if (align != null)
						{
							initAlign = Module1.ezq(align);
						}
						alignConstructed = true;
					}
					finally
					{
						if (!alignConstructed)
						{
							Module1.delete(align);
						}
					}
					this.mNORBELORUnwrapAlign = Module1.ezd(alignBuffer, initAlign, 1);
				}
				else
				{
					this.mNORBELORUnwrapAlign = null;
				}
				bufferConstructed = true;
			}
			finally
			{
				if (!bufferConstructed)
				{
					Module1.delete(alignBuffer);
				}
			}
			// A second object is built by ezq from ezf of the source and passed to eze. It follows
			// the same rule: it is deleted only if ezq throws.
			ccOmniViewUnwrapAlign* copyAlign = (ccOmniViewUnwrapAlign*)Module1.@new(24UL);
			ccOmniViewUnwrapAlign* initCopy = null;
			bool copyConstructed = false;
			try
			{
				if (copyAlign != null)
				{
					initCopy = Module1.ezq(copyAlign, Module1.ezf(othNORBELOR));
				}
				copyConstructed = true;
			}
			finally
			{
				if (!copyConstructed)
				{
					Module1.delete(copyAlign);
				}
			}
			Module1.eze(this.mNORBELORUnwrapAlign, initCopy);
		}

		internal unsafe CogOmniViewUnwrapAligner(NativeBufferN* norbelorUnwrapAlign)
		{
			mIsDisposed = false;

			NativeBufferN* alignBuffer = (NativeBufferN*)Module1.@new(24UL);
			bool bufferConstructed = false;
			try
			{
				if (alignBuffer != null)
				{
					ccOmniViewUnwrapAlign* align = (ccOmniViewUnwrapAlign*)Module1.@new(24UL);
					ccOmniViewUnwrapAlign* initAlign = null;
					bool alignConstructed = false;
					try
					{
						if (align != null)
						{
							initAlign = Module1.ezq(align);
						}
						alignConstructed = true;
					}
					finally
					{
						if (!alignConstructed)
						{
							Module1.delete(align);
						}
					}
					this.mNORBELORUnwrapAlign = Module1.ezd(alignBuffer, initAlign, 1);
				}
				else
				{
					this.mNORBELORUnwrapAlign = null;
				}
				bufferConstructed = true;
			}
			finally
			{
				if (!bufferConstructed)
				{
					Module1.delete(alignBuffer);
				}
			}
			// This copies from norbelorUnwrapAlign only when ezh returns non-null for it. Otherwise the
			// buffer built here stays as it is.
			if (Module1.ezh(norbelorUnwrapAlign) != null)
			{
				Module1.eze(this.mNORBELORUnwrapAlign, norbelorUnwrapAlign);
			}
		}

		/// <summary>
		/// This follows the same rule as the unwrapper's GetNORBELOR, with ezh in place of fbq.
		/// </summary>
		internal unsafe NativeBufferN* GetNORBELOR()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("GetNORBELOR");
			}
			NativeBufferN* zNorbelorUnwrapAlign;

			zNorbelorUnwrapAlign = this.mNORBELORUnwrapAlign;
			if (zNorbelorUnwrapAlign == null)
			{
				throw new Exception("Internal error");
			}
			if (Module1.ezh(zNorbelorUnwrapAlign) == null)
			{
				throw new Exception("Internal error");
			}
			return this.mNORBELORUnwrapAlign;
		}

		/// <summary>
		/// Gets region index for alignment for train params.
		/// </summary>
		public unsafe int UnwrapRegionIndexForAlignment
		{
			get
			{
				NativeBufferN* inModelNorbelor;

				inModelNorbelor = GetNORBELOR();

				// Reading this before training throws CogOmniViewException instead of returning an
				// index.
				if (!Module1.ezr(Module1.ezg(inModelNorbelor)))
				{
					throw new CogOmniViewException("NotTrained.");
				}
				return Module1.ezs(Module1.ezg(inModelNorbelor));
			}
		}

		/// <summary>
		/// Gets the train parameters.
		/// </summary>
		/// <returns>Train parameters</returns>
		public unsafe CogOmniViewUnwrapAlignerTrainParams GetTrainParams()
		{
			// The disposed check is left to GetNORBELOR, so the exception names GetNORBELOR.
			return(new CogOmniViewUnwrapAlignerTrainParams(Module1.ezu(Module1.ezg(GetNORBELOR()))));
		}

		/// <summary>
		/// Gets the train image.
		/// </summary>
		/// <returns>Train image or null if 2D part is empty</returns>
		public unsafe ICogImage GetTrainImage()
		{
			NativeBufferN* inModelNorbelor;

			inModelNorbelor = GetNORBELOR();

			// This throws before training, in the same way as UnwrapRegionIndexForAlignment.
			if (!Module1.ezr(Module1.ezg(inModelNorbelor)))
			{
				throw new CogOmniViewException("NotTrained.");
			}
			return(Module1.dpo(Module1.ezt(Module1.ezg(inModelNorbelor)), null));
		}

		/// <summary>
		/// Gets the human-readable text description.
		/// </summary>
		/// <returns>Description</returns>
		public override string ToString()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("ToString");
			}
			// This reports only the type name; the native state is not read.
			string str = "CogOmniViewUnwrapAligner:\n";
			return(str);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DisposeManaged();
			}
			else
			{
				gnv();
			}
		}

		/// <summary>
		/// Releases the resource.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~CogOmniViewUnwrapAligner()
		{
			Dispose(false);
		}

		private void DisposeManaged()
		{
			gnv();
		}
	}
}
