/*
 * Holds the inputs of a line-finding run and hands them to the run step: an image, a search
 * region, an optional 8-bit mask with its X and Y offsets, and a graphic manager that draws the
 * expected line normal on the input image. Each input is kept both in a single field and in a
 * one-element array that the base class reads through the Inner overrides. The constructors build
 * those arrays, and each setter keeps element 0 equal to its field before raising a change flagged
 * with that property's bit. OnChanged reacts to the image bit by pointing the graphic manager at
 * the new image, and InvokeExecute passes the single fields to CogLineMax.Execute.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.LineMax.Implementation;
using Cognex.VisionPro.LineMax.Implementation.Internal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
namespace Cognex.VisionPro.LineMax
{
	/// <summary>
	/// Finds the location of the best fit line within a coarse ROI and a 
	/// feasibility region that limits the ranges for the line position & orientation.
	/// </summary>
	[Editor("Cognex.VisionPro.LineMax.CogLineMaxEditV2, Cognex.VisionPro.LineMax.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	[CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
	[CogDefaultToolOutputTerminal(0, "Results.Item[0].GetLine()", "Results.Item[0].GetLine()")]
	[CogDefaultToolOutputTerminal(1, "Results.Item[0].GetLineSegment()", "Results.Item[0].GetLineSegment()")]
	[Serializable]
	public class CogLineMaxTool : CogLineMaxToolBase
	{
		/// <summary>
		/// The flags are successive powers of two starting at 1024, so each property owns one bit
		/// and several changes can be ORed into one state word; Sf0 has the same value as
		/// SfInputImage.
		/// </summary>
		private const long Sf0 = 1024L;
		public const long SfInputImage = 1024L;
		public const long SfRegion = 2048L;
		public const long SfInputImageMask = 4096L;
		public const long SfInputImageMaskOffsetX = 8192L;
		public const long SfInputImageMaskOffsetY = 16384L;
		/// <summary>
		/// SfNextSf is the next power of two after the last property flag, left for derived types
		/// to start their own bits from.
		/// </summary>
		protected const long SfNextSf = 32768L;
		/// <summary>
		/// The five input fields and the graphic manager are serialized, while the Inner arrays
		/// below are NonSerialized and so are null after deserialization until a constructor
		/// rebuilds them.
		/// </summary>
		[CogSerializationOptions(CogSerializationOptionsConstants.DoNotTransform)]
		private ICogImage mInputImage;
		private ICogRegion mRegion;
		private CogImage8Grey mInputImageMask;
		private int mInputImageMaskOffsetX;
		private int mInputImageMaskOffsetY;
		private CogLineNormalGraphicManager mExpectedLineNormalGraphicManager;
		/// <summary>
		/// Each Inner array holds exactly one element that mirrors the matching field above; the
		/// setters write the field and element 0 together.
		/// </summary>
		[NonSerialized]
		private ICogImage[] mInnerInputImages;
		[NonSerialized]
		private ICogRegion[] mInnerRegions;
		[NonSerialized]
		private CogImage8Grey[] mInnerInputImageMasks;
		[NonSerialized]
		private int[] mInnerInputImageMaskOffsetXs;
		[NonSerialized]
		private int[] mInnerInputImageMaskOffsetYs;
		[NonSerialized]
		private CogLineNormalGraphicManager[] mInnerExpectedLineNormalGraphicManagers;

		protected CogLineMaxTool(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
			// After the base restores state, every NonSerialized array is still null, so each is
			// rebuilt here from its restored field. If any step throws, success stays false and
			// the finally block disposes the half-built object before the exception propagates.
			bool success = false;
			try
			{
				mInnerInputImages = MakeInner<ICogImage>(
					mInputImage);
				mInnerRegions = MakeInner<ICogRegion>(
					mRegion);
				mInnerInputImageMasks = MakeInner<CogImage8Grey>(
					mInputImageMask);
				mInnerInputImageMaskOffsetXs = MakeInner<int>(
					mInputImageMaskOffsetX);
				mInnerInputImageMaskOffsetYs = MakeInner<int>(
					mInputImageMaskOffsetY);
				mInnerExpectedLineNormalGraphicManagers = MakeInner<CogLineNormalGraphicManager>(
					mExpectedLineNormalGraphicManager);
				success = true;
			}
			finally
			{
				if (!success)
				{
					Dispose(true);
				}
			}
		}
		/// <summary>
		/// Copy constructor.
		/// </summary>
		public CogLineMaxTool(CogLineMaxTool other)
			: base(other)
		{
			// The same dispose-on-failure pattern as the deserialization constructor guards every
			// copy step below.
			bool success = false;
			try
			{
				if ((object)other == null)
				{
					throw new ArgumentNullException("other");
				}
				if (other.mIsDisposed)
				{
					throw new ObjectDisposedException("CogLineMaxTool", "other");
				}
				// The source image goes through CopyImage, and a null image stays null.
				ICogImage thisEntry1 = other.mInputImage;
				if ((object)thisEntry1 != null)
				{
					mInputImage = CopyImage(thisEntry1);
				}
				else
				{
					mInputImage = null;
				}
				ICogRegion thisEntry2 = other.mRegion;
				if ((object)thisEntry2 != null)
				{
					// The region is cloned against the source tool's image with
					// CogClone.WithInput, so the copy gets its own region instance.
					mRegion = Cognex.VisionPro.Implementation.CogToolUtility.CloneRegionForInspectionRecord(
						thisEntry2, other.mInputImage, CogClone.WithInput);
				}
				else
				{
					mRegion = null;
				}
				CogImage8Grey thisEntry3 = other.mInputImageMask;
				if ((object)thisEntry3 != null)
				{
					// A new CogImage8Grey is built from the source mask, so the two tools do not
					// hold the same mask object.
					mInputImageMask = new CogImage8Grey(thisEntry3);
				}
				else
				{
					mInputImageMask = null;
				}
				mInputImageMaskOffsetX = other.mInputImageMaskOffsetX;
				mInputImageMaskOffsetY = other.mInputImageMaskOffsetY;
				// The graphic manager is not taken from other; a fresh one gets its normal angle
				// from this tool's RunParams, or null when there are none, and its image is the
				// copied image.
				mExpectedLineNormalGraphicManager = new CogLineNormalGraphicManager();
				if ((object)RunParams != null)
				{
					mExpectedLineNormalGraphicManager.NormalAngle = RunParams.ExpectedLineNormal;
				}
				else
				{
					mExpectedLineNormalGraphicManager.NormalAngle = null;
				}
				mExpectedLineNormalGraphicManager.Image = mInputImage;
				mInnerInputImages = MakeInner<ICogImage>(
					mInputImage);
				mInnerRegions = MakeInner<ICogRegion>(
					mRegion);
				mInnerInputImageMasks = MakeInner<CogImage8Grey>(
					mInputImageMask);
				mInnerInputImageMaskOffsetXs = MakeInner<int>(
					mInputImageMaskOffsetX);
				mInnerInputImageMaskOffsetYs = MakeInner<int>(
					mInputImageMaskOffsetY);
				mInnerExpectedLineNormalGraphicManagers = MakeInner<CogLineNormalGraphicManager>(
					mExpectedLineNormalGraphicManager);
				// Validation runs only after all six arrays exist and hold the copied values.
				ValidateInternalFOVCollections();
				success = true;
			}
			finally
			{
				if (!success)
				{
					Dispose(true);
				}
			}
		}
		/// <summary>
		/// Creates a new <see cref = "CogLineMaxTool" />.
		/// </summary>
		public CogLineMaxTool()
		{
			// A new tool starts with no image or mask, both offsets at zero, and an interactive
			// affine rectangle as its region.
			mInputImage = null;
			mRegion = CreateDefaultRegion();
			mInputImageMask = null;
			mInputImageMaskOffsetX = 0;
			mInputImageMaskOffsetY = 0;
			mExpectedLineNormalGraphicManager = new CogLineNormalGraphicManager();
			mInnerInputImages = MakeInner<ICogImage>(
				mInputImage);
			mInnerRegions = MakeInner<ICogRegion>(
				mRegion);
			mInnerInputImageMasks = MakeInner<CogImage8Grey>(
				mInputImageMask);
			mInnerInputImageMaskOffsetXs = MakeInner<int>(
				mInputImageMaskOffsetX);
			mInnerInputImageMaskOffsetYs = MakeInner<int>(
				mInputImageMaskOffsetY);
			mInnerExpectedLineNormalGraphicManagers = MakeInner<CogLineNormalGraphicManager>(
				mExpectedLineNormalGraphicManager);
			// The arrays are built before the try, so only the graphic-manager setup is covered by
			// the dispose-on-failure block.
			bool success = false;
			try
			{
				mExpectedLineNormalGraphicManager.NormalAngle = RunParams.ExpectedLineNormal;
				mExpectedLineNormalGraphicManager.Image = mInputImage;
				success = true;
			}
			finally
			{
				if (!success)
				{
					Dispose(true);
				}
			}
		}
		/// <summary>
		/// The input image to the tool.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Differences)]
		public ICogImage InputImage
		{
			get
			{
				// Every accessor throws ObjectDisposedException once the tool is disposed, using
				// the name of the running accessor method, read from the stack, as the message.
				if (mIsDisposed)
				{
					throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
				}
				return mInputImage;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
				}
				// The comparison is by reference: assigning the same instance again does nothing
				// and raises no change, while a different instance always raises one. Element 0 is
				// updated before the change is raised so both copies already agree.
				if (!ReferenceEquals(value, mInputImage))
				{
					mInputImage = value;
					mInnerInputImages[0] = value;
					base.OnChanged(SfInputImage | 1L);
				}
			}
		}
		/// <summary>
		/// The ROI containing the fiducial line to be located.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Differences)]
		public ICogRegion Region
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
				}
				return mRegion;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
				}
				// As with the image, only a different region instance updates the field, element 0
				// and raises the SfRegion change.
				if (!ReferenceEquals(value, mRegion))
				{
					mRegion = value;
					mInnerRegions[0] = value;
					base.OnChanged(SfRegion | 1L);
				}
			}
		}
		/// <summary>
		/// An optional segmentation mask.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.RunTime)]
		public CogImage8Grey InputImageMask
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
				}
				return mInputImageMask;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
				}
				// Null is accepted, so clearing a set mask counts as a change and raises
				// SfInputImageMask.
				if (!ReferenceEquals(value, mInputImageMask))
				{
					mInputImageMask = value;
					mInnerInputImageMasks[0] = value;
					base.OnChanged(SfInputImageMask | 1L);
				}
			}
		}
		/// <summary>
		/// The horizontal offset of <see cref = "InputImageMask" /> coordinate
		/// system (origin @center) relative to the tool's <see cref =
		/// "InputImage" /> coordinate system (origin @center).
		/// </summary>
		[DefaultValue(0)]
		[CogFilterThreshold(CogFilterThresholdConstants.RunTime)]
		public int InputImageMaskOffsetX
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
				}
				return mInputImageMaskOffsetX;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
				}
				// Offsets compare by value; for example, setting 0 on a new tool raises nothing,
				// because the field already starts at 0.
				if (value != mInputImageMaskOffsetX)
				{
					mInputImageMaskOffsetX = value;
					mInnerInputImageMaskOffsetXs[0] = value;
					base.OnChanged(SfInputImageMaskOffsetX | 1L);
				}
			}
		}
		/// <summary>
		/// The vertical offset of <see cref = "InputImageMask" /> coordinate
		/// system (origin @center) relative to the tool's <see cref =
		/// "InputImage" /> coordinate system (origin @center).
		/// </summary>
		[DefaultValue(0)]
		[CogFilterThreshold(CogFilterThresholdConstants.RunTime)]
		public int InputImageMaskOffsetY
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
				}
				return mInputImageMaskOffsetY;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
				}
				// Same value comparison as the X offset, raising SfInputImageMaskOffsetY only when
				// the number differs.
				if (value != mInputImageMaskOffsetY)
				{
					mInputImageMaskOffsetY = value;
					mInnerInputImageMaskOffsetYs[0] = value;
					base.OnChanged(SfInputImageMaskOffsetY | 1L);
				}
			}
		}
		/// <summary>
		/// Copies this tool and returns the copy.
		/// </summary>
		/// <returns>The copy.</returns>
		protected override object Clone()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
			}
			// Cloning goes through the copy constructor, so the clone gets its own copies of the
			// image, region and mask, plus a new graphic manager.
			return new CogLineMaxTool(this);
		}

		/// <summary>
		/// Invoked just before and just after an object in "this" changes.
		/// </summary>
		protected override void OnChanged(CogChangedEventArgs e)
		{
			// Only the image bit is tested; region, mask or offset changes leave the graphic
			// manager untouched. The base handler runs afterwards, so the manager already shows
			// the new image during base handling.
			if ((e.StateFlags & SfInputImage) != 0)
			{
				mExpectedLineNormalGraphicManager.Image = mInputImage;
			}
			base.OnChanged(e);
		}

		/// <summary>
		/// These getters return the arrays themselves, so the base always sees the element the
		/// setters last wrote.
		/// </summary>
		private protected override IEnumerable<ICogImage> InnerInputImages
		{
			get
			{
				return mInnerInputImages;
			}
		}
		private protected override IEnumerable<ICogRegion> InnerRegions
		{
			get
			{
				return mInnerRegions;
			}
		}
		private protected override IEnumerable<CogImage8Grey> InnerInputImageMasks
		{
			get
			{
				return mInnerInputImageMasks;
			}
		}
		private protected override IEnumerable<int> InnerInputImageMaskOffsetXs
		{
			get
			{
				return mInnerInputImageMaskOffsetXs;
			}
		}
		private protected override IEnumerable<int> InnerInputImageMaskOffsetYs
		{
			get
			{
				return mInnerInputImageMaskOffsetYs;
			}
		}
		private protected override IEnumerable<CogLineNormalGraphicManager> InnerExpectedLineNormalGraphicManagers
		{
			get
			{
				return mInnerExpectedLineNormalGraphicManagers;
			}
		}
		/// <summary>
		/// The index is ignored, so every index maps to the same input-image record key.
		/// </summary>
		private protected override string InputImageRecordKey(int index)
		{
			return CogRecordKeyConstants.InputImage;
		}
		/// <summary>
		/// The annotation is a localized string from the core resources and is likewise the same
		/// for every index.
		/// </summary>
		private protected override string InputImageRecordAnnotation(int index)
		{
			return CogLocalizer.GetString(
				typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys),
				Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkStrInputImage);
		}
		/// <summary>
		/// Execute receives the single fields rather than the Inner arrays; the setters and
		/// constructors keep both holding the same values.
		/// </summary>
		private protected override CogLineMaxResults InvokeExecute(CogLineMax runParams)
		{
			return runParams.Execute(
				mInputImage,
				mRegion,
				mInputImageMask,
				mInputImageMaskOffsetX,
				mInputImageMaskOffsetY);
		}
		/// <summary>
		/// Builds the region a new tool starts with, set up so it can be edited interactively.
		/// </summary>
		private static ICogRegion CreateDefaultRegion()
		{
			ICogGraphicInteractive region = new CogRectangleAffine();
			region.Interactive = true;
			// ~0 sets every bit of the degree-of-freedom flags, enabling every kind of handle the
			// rectangle supports.
			region.GraphicDOFEnableBase = unchecked((CogGraphicDOFConstants) ~0);
			return (ICogRegion)region;
		}
		/// <summary>
		/// Wraps one value in a new one-element array.
		/// </summary>
		private static T[] MakeInner<T>(T first)
		{
			T[] result = new T[1];
			result[0] = first;
			return result;
		}
	}
}
