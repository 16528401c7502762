using System;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro3D
{
	#region PublicEnum

	#region Cog3DRangeImageVolumeCalculatorCurrentRecordConstants

	/// <summary>
	/// Values used by the <B>CurrentRecordEnable</B> property
	/// to control which <A Href="Cognex.VisionPro~Cognex.VisionPro.CogRecord.html">CogRecord</A>s are
	/// created.
	/// </summary>
	[Flags]
    	public enum Cog3DRangeImageVolumeCalculatorCurrentRecordConstants
	{
		/// <summary>
		/// These values are stored as plain ints in CurrentRecordEnable_, so changing a value
		/// changes what a saved setting means. They are listed out of numeric order: Region is 2
		/// and InputImageMask is 4.
		/// </summary>
		InputImage				= 0x00000001,
		InputImageMask				= 0x00000004,
		Region					= 0x00000002
	}

	#endregion

	#region Cog3DRangeImageVolumeCalculatorLastRunRecordConstants 

	/// <summary>
	/// Values used by the <B>LastRunRecordEnable</B> property to
	/// control which <A Href="Cognex.VisionPro~Cognex.VisionPro.CogRecord.html">CogRecord</A>s are
	/// created.
	/// </summary>
	[Flags]
    	public enum Cog3DRangeImageVolumeCalculatorLastRunRecordConstants
	{
		/// <summary>
		/// None is zero, so testing a bit of this enum against zero never selects None on its own.
		/// </summary>
		None			= 0x00000000,
		RecordsDiag		= 0x00000001,
		Record			= 0x00000002
	}

	#endregion

	#region Cog3DRangeImageVolumeCalculatorLastRunRecordDiagConstants

	/// <summary>
	/// Values used by the <A Href="Cog3DRangeImageVolumeCalculatorTool-LastRunRecordDiagEnable.html">LastRunRecordDiagEnable</A>
	/// property to control which <A
	/// Href="Cognex.VisionPro~Cognex.VisionPro.CogRecord.html">CogRecord</A>s are created.
	/// </summary>
	[Flags]
    	public enum Cog3DRangeImageVolumeCalculatorLastRunRecordDiagConstants
	{
		/// <summary>
		/// Each member is a distinct bit so any combination can be ORed together. InputImage and
		/// InputImageCopy both select the input-image record; CacheLastRunData decides which one
		/// actually stores a copy.
		/// </summary>
		InputImage				= 0x00000001,
		InputImageCopy				= 0x00000002,
		Region					= 0x00000004,
		InputImageMask				= 0x00000008,
		PixelCountsDiagImage			= 0x00000010
	}
	#endregion

	#endregion

	/// <summary>
	/// Use this class to calculate the volume between a range image run-time region and a
	/// plane.
	/// </summary>
	/// <seealso cref="Cognex.VisionPro3D.Cog3DRangeImageVolumeCalculator" />
	/// <seealso cref="Cognex.VisionPro3D.Cog3DRangeImageVolumeCalculatorTool" />
	/// <seealso cref="Cognex.VisionPro3D.Cog3DRangeImageVolumeCalculatorResult" />
	[Serializable()]
	[CogDefaultToolOutputTerminal(0, "Result.Volume", "Result.Volume")]
    [CogDefaultToolInputTerminal(1, "BasePlane", "BasePlane")]
	[global::System.ComponentModel.Editor("Cognex.VisionPro3D.Cog3DRangeImageVolumeCalculatorEditV2, Cognex.VisionPro3D.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505",
		"System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	[CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
	public class Cog3DRangeImageVolumeCalculatorTool : CogToolBase
	{
		#region MemberVariables

		/// <summary>
		/// The input image is cloned by reference on serialization. It is not deep-copied through
		/// this attribute, unlike the copy constructor, which copies pixels.
		/// </summary>
		[ CogSerializationOptions( CogSerializationOptionsConstants.CloneReference) ]
		private ICogImage mInputImage;
		private ICogRegion mRegion;
		private Cog3DPlane mBasePlane;
		private Cog3DRangeImageVolumeCalculator mRunParams;
		/// <summary>
		/// The result is not persisted. A loaded tool starts with the default result until it is
		/// run again.
		/// </summary>
		[CogSerializationOptions( CogSerializationOptionsConstants.NonserializedDefaultOnLoad)]
		private Cog3DRangeImageVolumeCalculatorResult mResult;

		/// <summary>
		/// The last-run caches below are not persisted either. After loading, the last-run record
		/// has nothing to show until the next run.
		/// </summary>
		[ CogSerializationOptions( CogSerializationOptionsConstants.NonserializedDefaultOnLoad) ]
		private ICogImage mInputImage_lastRun;
		[ CogSerializationOptions( CogSerializationOptionsConstants.NonserializedDefaultOnLoad) ]
		private ICogRegion mRegion_lastRun;
		[CogSerializationOptions( CogSerializationOptionsConstants.NonserializedDefaultOnLoad)]
		private Cog3DPlane mBasePlane_lastRun;
		[ CogSerializationOptions( CogSerializationOptionsConstants.NonserializedDefaultOnLoad) ]
		private CogMaskGraphic mInputImageMask_lastRun;

		#endregion

		#region Subject/Flag definitions

		// This value is the next unused subject/flag value.
		private const long Sf0 = 1L << 5;				// = 32
		/// <summary>
		/// Subject/flag bits for this class start at bit 5. Each property change raises its own bit
		/// so listeners can tell which member changed; keep every value unique and never renumber
		/// them.
		/// </summary>
		public const long SfInputImage = 1L << 5;			// = 32
		public const long SfRegion = 1L << 6;				// = 64
		public const long SfBasePlane = 1L << 7;			// = 128
		public const long SfRunParams = 1L << 8;			// = 256
		public const long SfResult = 1L << 9;				// = 512
		public const long SfCurrentRecordEnable = 1L << 10;		// = 1024
		public const long SfLastRunRecordEnable = 1L << 11;		// = 2048
		public const long SfLastRunRecordDiagEnable = 1L << 12;	// = 4096

		/// <summary>
		/// This value is the next unused "subject/flag" value defined for any particular
        /// VisionPro class derived from this class.  The recommended style is to use shift
        /// operations because it clearly lists each bit.  The viable alternatives are
        /// (1) ++Sf0, (2) Sf0 += n, (3) Sf0=(1L<<5). The disadvantage of (1) is that if you
        /// add or delete an item you renumber the rest of the items resulting in changes to your
        /// file format.  The disadvantage of (2) is that you might overlap the next class.
        /// A disadvantage of (3) is that it might overlap with the base class. If you want to
        /// use (3) add the following check during development: if (Sf0 &lt;= SfNextSf)
		/// throw Exception("Subject/Flag value is conflicting with those of another class.");
		/// </summary>
		protected const long SfNextSf = 1L << 13;

		#endregion

		#region Constructors

		/// <summary>
		/// Create an instance of this tool from serialized data.
		/// </summary>
		protected Cog3DRangeImageVolumeCalculatorTool(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
			// The deserialization constructor only rewires the RunParams Changed handler. Field
			// values come from the base serialization, and if hooking fails the partly built
			// object is disposed.
			bool success = false;
			try
			{
				// result (mResult) is serialized/deserialized independently
				HookRunParamsEvents();
				success = true;
			}
			finally
			{
				if (!success)
					Dispose(true);
			}
		}

		/// <summary>
		/// Create a copy of the specified object.
		/// </summary>
        /// <param name="other">The object to be copied.</param>
		public Cog3DRangeImageVolumeCalculatorTool(Cog3DRangeImageVolumeCalculatorTool other) : base(other)
		{
			// Every copy below must finish, or the finally block disposes the half-built copy so
			// no partly copied tool escapes.
			bool success= false;
			try
			{
                if (other == null)
                    throw new ArgumentNullException("other");

                // The pixels are copied, so the copy and the source never share image data.
                if (other.mInputImage != null)
                    mInputImage = other.mInputImage.CopyBase(CogImageCopyModeConstants.CopyPixels);
                if (other.mRegion != null)
                {
                    // Regions are copied through ICloneable. A region that cannot be cloned makes
                    // the whole copy fail instead of sharing the instance.
                    var cloneable = other.mRegion as System.ICloneable;
                    if (cloneable == null)
                        throw new InvalidOperationException(
                            CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogResourceKeys),
                            Cognex.VisionPro.Implementation.Resources.CogResourceKeys.RkCogOperatorInvalidRegionException));
                    mRegion = cloneable.Clone() as ICogRegion;
                }
                if (other.mBasePlane != null)
                    mBasePlane = new Cog3DPlane(other.mBasePlane);
                if (other.mRunParams != null)
                {
                    // RunParams is copied before hooking, so the copy listens to its own
                    // parameters and not to the source's.
                    mRunParams = new Cog3DRangeImageVolumeCalculator(other.mRunParams);
                    HookRunParamsEvents();
                }
                if (other.mResult != null)
                    mResult = new Cog3DRangeImageVolumeCalculatorResult(other.mResult);

                // The last-run caches are copied too, so a cloned tool shows the same last-run
                // record as its source.
                if (other.mInputImage_lastRun != null)
                    mInputImage_lastRun = other.mInputImage_lastRun.CopyBase(CogImageCopyModeConstants.CopyPixels);
                if (other.mRegion_lastRun != null)
                {
                    var cloneable = other.mRegion_lastRun as System.ICloneable;
                    if (cloneable == null)
                        throw new InvalidOperationException(
                            CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogResourceKeys),
                            Cognex.VisionPro.Implementation.Resources.CogResourceKeys.RkCogOperatorInvalidRegionException));
                    mRegion_lastRun = cloneable.Clone() as ICogRegion;
                }
                if (other.mBasePlane_lastRun != null)
                    mBasePlane_lastRun = new Cog3DPlane(other.mBasePlane_lastRun);
                // The mask graphic is copied through its own copy constructor, so both tools get
                // separate graphic instances.
                if (other.mInputImageMask_lastRun != null)
                    mInputImageMask_lastRun = new CogMaskGraphic(other.mInputImageMask_lastRun);

				success = true;
			}
			finally 
			{
				if(!success) 
					Dispose(true);
			}
		}

		/// <summary>
		/// Create a new instance of this class - public default constructor.
		/// </summary>
		public Cog3DRangeImageVolumeCalculatorTool()
		{
			// The default construction order matters. RunParams must exist before
			// HookRunParamsEvents, or no handler is attached.
			bool success= false;
			try
			{
				// Input
				mInputImage = null;
				// The default region is an interactive affine rectangle with all degrees of
				// freedom enabled, so a user can move, size, rotate and skew it in a display.
				CogRectangleAffine region = new CogRectangleAffine();
                region.Interactive = true;
                region.GraphicDOFEnable = CogRectangleAffineDOFConstants.All;
                mRegion = region;
                // The default base plane has normal (0,0,1) and offset 0.
                Cog3DVect3 planeNormal = new Cog3DVect3(0, 0, 1);
                mBasePlane = new Cog3DPlane(planeNormal, 0);
				mRunParams = new Cog3DRangeImageVolumeCalculator();
				HookRunParamsEvents();

				// Record display controls
                CurrentRecordEnable_ = (int)(Cog3DRangeImageVolumeCalculatorCurrentRecordConstants.InputImage
                                                | Cog3DRangeImageVolumeCalculatorCurrentRecordConstants.Region);
                // By default no last-run record is created. The diagnostic defaults below still
                // decide what a diagnostic request would contain.
                LastRunRecordEnable_ = (int)(Cog3DRangeImageVolumeCalculatorLastRunRecordConstants.None);
                // PixelCountsDiagImage is on by default, so InternalRun requires
                // RunParams.ComputePixelCountsDiagImage to be true unless this flag is cleared.
                LastRunRecordDiagEnable_ = (int)(Cog3DRangeImageVolumeCalculatorLastRunRecordDiagConstants.InputImage
                                                | Cog3DRangeImageVolumeCalculatorLastRunRecordDiagConstants.Region
                                                | Cog3DRangeImageVolumeCalculatorLastRunRecordDiagConstants.PixelCountsDiagImage);
				ClearLastRunCache();
				mResult = null;
				
				success = true;
			}
			finally
			{
				if(!success) 
					Dispose(true);
			}
		}

		#endregion

		#region Operators

		/// <summary>
		/// Clone delegates to the copy constructor, which disposes itself if any copy step throws.
		/// </summary>
		public override object Clone()
		{
			// constructors should take care of their own exception cleanup
			return new Cog3DRangeImageVolumeCalculatorTool(this);
		}

		#endregion

		#region InternalMethods

		/// <summary>
		/// All four caches are cleared together, so a record never mixes data from two runs.
		/// </summary>
		private void ClearLastRunCache()
		{
			mInputImage_lastRun = null;
			mRegion_lastRun = null;
			mInputImageMask_lastRun = null;
			mBasePlane_lastRun = null;
		}

		/// <summary>
		/// The cached data depends on LastRunRecordDiagEnable at run time. Changing the flags after
		/// a run does not fill in data that was skipped.
		/// </summary>
		private void CacheLastRunData()
		{
			// Cache the input image and input image mask for the diagnostic records.
            if (((LastRunRecordDiagEnable_ & (int)Cog3DRangeImageVolumeCalculatorLastRunRecordDiagConstants.InputImageCopy) != 0) &&
                (mInputImage != null))
            {
                // copy the image using CopyPixels
                mInputImage_lastRun = mInputImage.CopyBase(CogImageCopyModeConstants.CopyPixels);
            }
            else if ((LastRunRecordDiagEnable_ & (int)Cog3DRangeImageVolumeCalculatorLastRunRecordDiagConstants.InputImage) != 0)
                mInputImage_lastRun = mInputImage;
            else
                mInputImage_lastRun = null;

			// The region is cached only when an input image was cached, because the
			// inspection-record clone is built against the input image.
			if ( (mInputImage_lastRun != null) && 
                ((LastRunRecordDiagEnable_ & (int)(Cog3DRangeImageVolumeCalculatorLastRunRecordDiagConstants.Region)) != 0) &&
                (mRegion != null) )
			{
                // The cloned region is drawn in green for the inspection record, so the live
                // region is never changed by the record.
                mRegion_lastRun = CogToolUtility.CloneRegionForInspectionRecord
                                    (mRegion, mInputImage, CogColorConstants.Green);
			}
			else
				mRegion_lastRun = null;

            // Save mask for the current run for a subsequent call to  InputImageMask_GetData
            if (((LastRunRecordDiagEnable_ & (int)Cog3DRangeImageVolumeCalculatorLastRunRecordDiagConstants.InputImageMask) != 0) &&
                (mRunParams != null) && (mRunParams.InputImageMask != null))
            {
                // The mask pixels are copied. Later edits to RunParams.InputImageMask do not
                // change the last-run display.
                mInputImageMask_lastRun = new CogMaskGraphic();
                mInputImageMask_lastRun.Image = mRunParams.InputImageMask.Copy(CogImageCopyModeConstants.CopyPixels);
                mInputImageMask_lastRun.OffsetX = mRunParams.InputImageMaskOffsetX;
                mInputImageMask_lastRun.OffsetY = mRunParams.InputImageMaskOffsetY;
                mInputImageMask_lastRun.Color = CogColorConstants.White;
            }
		}

		/// <summary>
		/// Hook and unhook must be called in pairs around any change to mRunParams, or a replaced
		/// calculator keeps raising changes into this tool.
		/// </summary>
		private void HookRunParamsEvents()
		{
			if (mRunParams != null)
				mRunParams.Changed += new CogChangedEventHandler(OnRunParamsChanged);
		}

		private void UnHookRunParamsEvents()
		{
			if (mRunParams != null)
				mRunParams.Changed -= new CogChangedEventHandler(OnRunParamsChanged);
		}

		/// <summary>
		/// Only changes whose state flags intersect this mask are forwarded, so other RunParams
		/// changes do not mark the tool as changed.
		/// </summary>
		private void OnRunParamsChanged(object sender, CogChangedEventArgs e)
		{
			if ((e.StateFlags & 112L) > 0)
				OnChanged(1L);
		}

		/// <summary>
		/// A null input image gives null, which is then passed to Execute. Any other image type
		/// that is not CogImage16Range throws before the calculation runs.
		/// </summary>
		private CogImage16Range GetRangeImage()
		{
			if (mInputImage == null)
				return null;

			// Type check the input image.
			CogImage16Range inputImage = mInputImage as CogImage16Range;
			if (inputImage == null)
				throw new InvalidOperationException("Input Image must be of type CogImage16Range");

			return inputImage;
		}

		/// <summary>
		/// The run order is: drop the old result, rebuild the last-run cache, validate, execute. A
		/// run that throws therefore leaves Result null instead of showing the previous result.
		/// </summary>
		protected override CogToolResultConstants InternalRun(ref string msg)
		{
			if (mResult != null)
			{
				mResult = null;
				OnChanged(SfResult);
			}

			// The cache is cleared and refilled before validation, so the cache reflects the
			// inputs of this attempt even if the run then fails.
			ClearLastRunCache();
			CacheLastRunData();
			OnChanged(2L);

			Cog3DRangeImageVolumeCalculator runParams = mRunParams;
			if (runParams == null)
				throw new CogToolNoOperatorException();

            // The diagnostic image can only be shown if the calculator produces it, so this
            // combination of settings fails the run up front.
            if (((LastRunRecordDiagEnable_ & (int)(Cog3DRangeImageVolumeCalculatorLastRunRecordDiagConstants.PixelCountsDiagImage)) > 0) &&
                (!runParams.ComputePixelCountsDiagImage))
			{
				throw new InvalidOperationException("RunParams.ComputePixelCountsDiagImage must be true for current LastRunRecordDiagEnable flags");
			}

            // The base plane and region are passed as currently set. A null region or plane goes
            // straight to Execute.
            mResult = mRunParams.Execute(GetRangeImage(),mRegion,mBasePlane);
			OnChanged(SfResult);

			return CogToolResultConstants.Accept;
		}

		#endregion

		#region CurrentRecord

        /// <summary>
        /// The current record reflects the live inputs, not cached ones. The mask and region
        /// sub-records are only added under the input-image record, so they need the InputImage bit
        /// as well.
        /// </summary>
        protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
		{
            bool CurrentRecord_InputImage_IsEnabled
                    = ((currentRecordEnable & (int)(Cog3DRangeImageVolumeCalculatorCurrentRecordConstants.InputImage)) > 0);
            bool CurrentRecord_InputImageMask_IsEnabled
                    = ((currentRecordEnable & (int)(Cog3DRangeImageVolumeCalculatorCurrentRecordConstants.InputImageMask)) > 0);
            bool CurrentRecord_Region_IsEnabled
                    = ((currentRecordEnable & (int)(Cog3DRangeImageVolumeCalculatorCurrentRecordConstants.Region)) > 0);

            bool InputImageMaskHasBeenSet = ((mRunParams != null) && (mRunParams.InputImageMask != null));

            bool IsRegionValid = (mRegion != null);

			// Create input image record
			if (CurrentRecord_InputImage_IsEnabled)
			{
				CogRecord recordInputImage = new CogRecord("InputImage", typeof(ICogImage), 
                                                              CogRecordUsageConstants.ToolInput, 
                                                              false, mInputImage, "InputImage");
                newRecord.SubRecords.Add(recordInputImage);

                if (CurrentRecord_InputImageMask_IsEnabled && InputImageMaskHasBeenSet)
                {
                    // The live mask image is used here without copying, unlike the last-run cache.
                    CogImage8Grey inputMask = mRunParams.InputImageMask;

                    CogMaskGraphic newInputImageMask = new CogMaskGraphic();
                    newInputImageMask.Image = inputMask;
                    newInputImageMask.OffsetX = mRunParams.InputImageMaskOffsetX;
                    newInputImageMask.OffsetY = mRunParams.InputImageMaskOffsetY;
                    newInputImageMask.Color = CogColorConstants.White;

					// Add the record
                    recordInputImage.SubRecords.Add(
                        new CogRecord("InputImageMask", 
                                       typeof(CogMaskGraphic), 
                                       CogRecordUsageConstants.ToolInput, 
                                       false,
                                       newInputImageMask, 
                                       "InputImageMask"));
				}

                // The region record is marked Selected and editable, so a display can change the
                // tool's live region through it.
                if (CurrentRecord_Region_IsEnabled == true &&
                    IsRegionValid == true)
				{
                    ICogRegion region = mRegion;

					// Add the record
                    recordInputImage.SubRecords.Add(
                        new CogRecord("Region",
                                       region.GetType(),
                                       CogRecordUsageConstants.Selected, 
                                       true,
                                       region,
                                       "Region"));
				}
			}
		}

		#endregion

		#region LastRunRecord

		/// <summary>
		/// Every sub-record hangs under the input-image record. With neither InputImage nor
		/// InputImageCopy set, nothing is added, even when other diagnostic bits are set.
		/// </summary>
		protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
		{
			if ((lastRunRecordDiagEnable & (int)(Cog3DRangeImageVolumeCalculatorLastRunRecordDiagConstants.InputImage | 
                                                 Cog3DRangeImageVolumeCalculatorLastRunRecordDiagConstants.InputImageCopy)) != 0)
			{
				// Add the input image to the lastRunRecord
                CogRecord inputImageRecord = new CogRecord("InputImage", typeof(ICogImage),
                                                              CogRecordUsageConstants.Calculated, false,
                                                              mInputImage_lastRun, "InputImage");
                newRecord.SubRecords.Add(inputImageRecord);

                // Add the input image mask to the lastRunRecord (if the diagnostic recording 
                // of the input image mask is enabled).
                bool diagEnabled;
                diagEnabled = ((lastRunRecordDiagEnable & (int)Cog3DRangeImageVolumeCalculatorLastRunRecordDiagConstants.InputImageMask) > 0);
                if (diagEnabled)
                {
                    // A null cache means the mask bit was off at run time or no mask was set; the
                    // mask record is then skipped.
                    CogMaskGraphic inputImageMask = mInputImageMask_lastRun;
                    if (inputImageMask != null)
                    {
                        inputImageRecord.SubRecords.Add(
                            new CogRecord("InputImageMask",
                                            typeof(CogMaskGraphic),
                                            CogRecordUsageConstants.Calculated,
                                            false,
                                            inputImageMask,
                                            "InputImageMask"));
                    }
                }

                diagEnabled = ((lastRunRecordDiagEnable & (int)Cog3DRangeImageVolumeCalculatorLastRunRecordDiagConstants.PixelCountsDiagImage) > 0);
                if (diagEnabled)
                {
                    // This uses the current mResult, which is null after a failed run, so no
                    // used-pixels graphic appears in that case.
                    Cog3DRangeImageVolumeCalculatorResult result = mResult;
                    if ((result != null) &&
                        (result.PixelCountsDiagImage != null))
                    {
                        CogMaskGraphic usedPixelsGraphicMask = new CogMaskGraphic();
                        usedPixelsGraphicMask.Image = result.PixelCountsDiagImage;
                        usedPixelsGraphicMask.OffsetX = result.PixelCountsDiagImageOffsetX;
                        usedPixelsGraphicMask.OffsetY = result.PixelCountsDiagImageOffsetY;
                        // Every grey level is made invisible first, so only the level set next is
                        // drawn.
                        for (int i = 0; i < 256; i++)
                            usedPixelsGraphicMask.SetTransparencyMap((byte)i,
                                    CogMaskGraphicTransparencyConstants.Invisible);
                        // Only grey level 15 in the diagnostic image is shown, as translucent red.
                        // The graphic depends on the calculator marking used pixels with that
                        // value.
                        usedPixelsGraphicMask.SetColorMap(15, CogColorConstants.MediumRed);
                        usedPixelsGraphicMask.SetTransparencyMap(15,
                                    CogMaskGraphicTransparencyConstants.Translucent);
                        usedPixelsGraphicMask.Interactive = true;
                        // The tip text shows the volume with 6 significant digits, for example
                        // 1234.5678 becomes "1234.57".
                        double sliderValue = result.Volume;
                        usedPixelsGraphicMask.TipText = "Volume = " + sliderValue.ToString("g6");
                        usedPixelsGraphicMask.Color = CogColorConstants.White; // set the interactive graphic color to white.
                        usedPixelsGraphicMask.SelectedColor = CogColorConstants.White; // set the interactive graphic color to white.
                        // The graphic is interactive only to show the tip text. It cannot be
                        // moved, so it stays aligned with the image.
                        usedPixelsGraphicMask.GraphicDOFEnable = CogGraphicDOFConstants.None; // non-translatable

                        // Add the record
                        inputImageRecord.SubRecords.Add(
                            new CogRecord("UsedPixels",
                                           typeof(ICogGraphicInteractive),
                                           CogRecordUsageConstants.Calculated, 
                                           false,
                                           usedPixelsGraphicMask, 
                                           "UsedPixels"));
                    }
                }

                diagEnabled = ((lastRunRecordDiagEnable & (int)Cog3DRangeImageVolumeCalculatorLastRunRecordDiagConstants.Region) > 0);
                if (diagEnabled)
                {
                    // This is the green clone made at run time, not the live region, so editing it
                    // does not affect the tool.
                    ICogRegion region = mRegion_lastRun;
                    if (region != null)
                    {
                        inputImageRecord.SubRecords.Add(
                                new CogRecord("Region",
                                typeof(ICogGraphicInteractive),
                                CogRecordUsageConstants.Calculated,
                                false, region, "Region"));
                    }
                }
			}
		}

		#endregion

		#region Public Class-Specific Properties

		/// <summary>
		/// Specifies the Range Image to be processed in the next call to the
		/// <B>Run</B> method.
		/// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Default)]
		public ICogImage InputImage
		{
			get { return mInputImage; }
			set
			{
				// Only a different reference raises Changed. Setting the same instance again is
				// silent, even if its contents changed.
				if (value != mInputImage)
				{
					mInputImage = value;
					// Besides the property bit, a general change bit is raised here, as for
					// Region, RunParams and the record-enable flags. BasePlane and
					// LastRunRecordDiagEnable raise only their own bit.
					OnChanged(SfInputImage | 1L);
				}
			}
		}

		/// <summary>
        /// Specifies the Range run-time region to be processed in the next call to the
        /// <B>Run</B> method.
		/// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Default)]
        public ICogRegion Region
		{
			get { return mRegion; }
			set
			{
				if (value != mRegion)
				{
					mRegion = value;
					OnChanged(SfRegion | 1L);
				}
			}
		}

        /// <summary>
        /// Specifies the base plane to use when calculating the volume above/below the plane.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Default)]
        public Cog3DPlane BasePlane
        {
            get { return mBasePlane; }
            set
            {
                if (value != mBasePlane)
                {
                    mBasePlane = value;
                    OnChanged(SfBasePlane);
                }
            }
        }

		/// <summary>
        /// Specifies the <A HREF="Cog3DRangeImageVolumeCalculator.html">Cog3DRangeImageVolumeCalculator</A> instance
        /// containing the runtime parameters that are used when processing
        /// the next call to the <B>Run</B> method. 
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Default)]
		public Cog3DRangeImageVolumeCalculator RunParams
		{
			get { return mRunParams; }
			set
			{
				// Reference equality is used so the event hooks move only when the instance really
				// changes. The old instance is unhooked before the field is overwritten.
				if (!object.ReferenceEquals(value,mRunParams))
				{
					UnHookRunParamsEvents();
					mRunParams = value;
					HookRunParamsEvents();
					OnChanged(SfRunParams | 1L);
				}
			}
		}

        /// <summary>
        /// Contains the result of the most recent call to the <B>Run</B> method.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Default)]
        public Cog3DRangeImageVolumeCalculatorResult Result
        {
            get { return mResult; }
        }

		/// <summary>
		/// Specifies which <A Href="Cognex.VisionPro~Cognex.VisionPro.ICogRecord.html">CogRecord</A>s
		/// are to be created at the completion of the current operation.  
		/// </summary>
		/// <returns>Current record enable state of this tool.</returns>
        [CogFilterThreshold(CogFilterThresholdConstants.Default)]
        [DefaultValue((int)(Cog3DRangeImageVolumeCalculatorCurrentRecordConstants.InputImage |
            Cog3DRangeImageVolumeCalculatorCurrentRecordConstants.Region))]
		public Cog3DRangeImageVolumeCalculatorCurrentRecordConstants CurrentRecordEnable
		{
            get { return (Cog3DRangeImageVolumeCalculatorCurrentRecordConstants)CurrentRecordEnable_; }
			set
			{
                if ((int)value != CurrentRecordEnable_)
				{
                    CurrentRecordEnable_ = (int)value;
					OnChanged(SfCurrentRecordEnable | 1L);
				}
			}
		}

		/// <summary>
		/// Specifies which <A Href="Cognex.VisionPro~Cognex.VisionPro.CogRecord.html">CogRecord</A>s 
		/// are to be created when <B>GetLastRunRecord</B> is invoked.  
		/// </summary>
		/// <returns>The current last run record enable value for this tool instance.</returns>
        [CogFilterThreshold(CogFilterThresholdConstants.Default)]
        [DefaultValue(Cog3DRangeImageVolumeCalculatorLastRunRecordConstants.None)]
		public Cog3DRangeImageVolumeCalculatorLastRunRecordConstants LastRunRecordEnable
		{
            get { return (Cog3DRangeImageVolumeCalculatorLastRunRecordConstants)LastRunRecordEnable_; }
			set
			{
                if ((int)value != LastRunRecordEnable_)
				{
                    LastRunRecordEnable_ = (int)value;
					OnChanged(SfLastRunRecordEnable | 2L);
				}
			}
		}

		/// <summary>
		/// Specifes which <A Href="Cognex.VisionPro~Cognex.VisionPro.CogRecord.html">CogRecord</A>s 
		/// are to be created given let <A
		/// Href="Cog3DRangeImageVolumeCalculatorTool-LastRunRecordEnable.html">LastRunRecordEnable</A>
		/// be set to  LastRunRecordDiag or when <B>GetLastRunRecordDiag</B> is invoked.  
		/// </summary>
		/// <returns>The current last run record diagnostic enable value for this tool instance.</returns>
        [CogFilterThreshold(CogFilterThresholdConstants.Default)]
        [DefaultValue((int)(Cog3DRangeImageVolumeCalculatorLastRunRecordDiagConstants.InputImage|
            Cog3DRangeImageVolumeCalculatorLastRunRecordDiagConstants.Region|
            Cog3DRangeImageVolumeCalculatorLastRunRecordDiagConstants.PixelCountsDiagImage))]
		public Cog3DRangeImageVolumeCalculatorLastRunRecordDiagConstants LastRunRecordDiagEnable
		{
            get { return (Cog3DRangeImageVolumeCalculatorLastRunRecordDiagConstants)LastRunRecordDiagEnable_; }
			set
			{
                if ((int)value != LastRunRecordDiagEnable_)
				{
                    LastRunRecordDiagEnable_ = (int)value;
					OnChanged(SfLastRunRecordDiagEnable);
				}
			}
		}

		#endregion
	}
}
