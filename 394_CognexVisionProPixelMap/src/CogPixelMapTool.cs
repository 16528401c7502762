/*
 * Wraps a CogPixelMap as a VisionPro tool that maps the grey level of each pixel of InputImage,
 * within the optional Region, into OutputImage, and keeps the display graphics used to edit that
 * mapping. InternalRun checks its inputs, calls Execute on RunParams, then snapshots the input
 * image and region for the last-run record according to the diagnostic enable bits. Change
 * handlers on RunParams, Region and the reference point markers discard cached histogram and
 * function graphics, while marker drags are clamped and written back into RunParams. The histogram
 * record builders store a grey-level-indexed histogram in mHistogram, which SetupCachedHistogram
 * reduces to 256 normalized bars. Each property throws ObjectDisposedException after
 * Dispose(true).
 */
using System;

using System.Runtime.Serialization;
using System.Runtime.ExceptionServices;
using System.Resources;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;


using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.PixelMap.Resources;
using Cognex.VisionPro3D;

namespace Cognex.VisionPro.PixelMap
{
	/// <summary>
	/// CogPixelMapTool is a tool that performs a direct pixel-to-pixel map by applying a user-definable mapping
	/// function to the gray level of each pixel in an image.
	/// </summary>
	/// <remarks>
	/// The mapping function is defined by the <see cref="Cognex.VisionPro.PixelMap.CogPixelMap">CogPixelMap</see>
	/// assigned to the <see cref="Cognex.VisionPro.PixelMap.CogPixelMapTool.RunParams">RunParams</see>
	/// property. Boundary information is determined from the <see cref="Cognex.VisionPro.PixelMap.CogPixelMapTool.Region">Region</see>
	/// property. Running the tool uses the values encapsulated in
	/// the <see cref="Cognex.VisionPro.PixelMap.CogPixelMapTool.RunParams">RunParams</see> property and the <see cref="Cognex.VisionPro.PixelMap.CogPixelMapTool.Region">Region</see>
	/// property to generate a result in the
	/// <see cref="Cognex.VisionPro.PixelMap.CogPixelMapTool.OutputImage">OutputImage</see> property.
	/// </remarks>
	[Serializable]
	[CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
	[CogDefaultToolOutputTerminal(0, "OutputImage", "OutputImage")]
	[Editor("Cognex.VisionPro.PixelMap.CogPixelMapEditV2, Cognex.VisionPro.PixelMap.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public partial class CogPixelMapTool : CogToolBase
	{
		/// <summary>
		/// Set by ReleaseResources; once true, the property accessors, InternalRun,
		/// InternalCreateLastRunRecord and Clone throw ObjectDisposedException.
		/// </summary>
		[NonSerialized] private bool mIsDisposed = default(bool);
		/// <summary>
		/// Bar heights for 256 buckets, each scaled to at most 0.7, filled by SetupCachedHistogram;
		/// cleared whenever the input image or region changes.
		/// </summary>
		[NonSerialized] private double[] mCachedHistogram = default(double[]);
		/// <summary>
		/// Logarithmic counterpart of mCachedHistogram, built only when SetupCachedHistogram is
		/// asked for a log scale.
		/// </summary>
		[NonSerialized] private double[] mCachedLogHistogram = default(double[]);
		/// <summary>
		/// Pixel counts indexed directly by grey level (256 or 65536 entries), written by the
		/// histogram record builders and read by SetupCachedHistogram.
		/// </summary>
		[NonSerialized] private int[] mHistogram = default(int[]);
		[NonSerialized] private CogImage8Grey mCachedGraphicImage = default(CogImage8Grey);
		/// <summary>
		/// Yellow unit-square axes with quarter ticks, built by SetupCachedCoordinateAxes.
		/// </summary>
		[NonSerialized] private CogCompositeShape mCachedCoordinateAxes = default(CogCompositeShape);
		[NonSerialized] private CogCompositeShape mCachedHistogramGraphics = default(CogCompositeShape);
		[NonSerialized] private CogCompositeShape mCachedLogHistogramGraphics = default(CogCompositeShape);
		/// <summary>
		/// Cyan piecewise-linear curve through the reference points, built by
		/// SetupRawFunctionGraphics and dropped when the reference points or RunParams change.
		/// </summary>
		[NonSerialized] private CogCompositeShape mCachedRawFunctionGraphics = default(CogCompositeShape);
		[NonSerialized] private CogCompositeShape mCachedFinalFunctionGraphics = default(CogCompositeShape);
		/// <summary>
		/// One draggable marker per reference point; each has PointMarkerChanged attached, so
		/// UnregisterReferencePoints runs before the setters and handlers drop this collection.
		/// </summary>
		[NonSerialized] private CogGraphicCollection mCachedReferencePointsGraphics = default(CogGraphicCollection);
		/// <summary>
		/// Marker last reported as selected by PointMarkerChanged, or null.
		/// </summary>
		[NonSerialized]private CogPointMarker mPointMarkerSelected = default(CogPointMarker);

		/// <summary>
		/// Base bit for this tool's state flags; the flags below are successive powers of two, 32,
		/// 64, 128, 256, 512, 1024 and 2048, leaving 4096 as the first bit for derived classes.
		/// </summary>
		private const long Sf0 = 32L;

		/// <summary>
		/// State flag for the LastRunRecordEnable property.
		/// </summary>
		public const long SfLastRunRecordEnable = Sf0;
		/// <summary>
		/// State flag for the LastRunRecordDiagEnable property.
		/// </summary>
		public const long SfLastRunRecordDiagEnable = Sf0 << 1;
		/// <summary>
		/// State flag for the CurrentRecordEnable property.
		/// </summary>
        public const long SfCurrentRecordEnable = Sf0 << 2;
		/// <summary>
		/// State flag for the RunParams property.
		/// </summary>	
		public const long SfRunParams = Sf0 << 3;
		/// <summary>
		/// State flag for the InputImage property.
		/// </summary>
        public const long SfInputImage = Sf0 << 4;
		/// <summary>
		/// State flag for the Region property.
		/// </summary>
        public const long SfRegion = Sf0 << 5;
		/// <summary>
		/// State flag for the OutputImage property.
		/// </summary>
        public const long SfOutputImage = Sf0 << 6;
		/// <summary>
		/// First state flag available to derived classes.
		/// </summary>
		protected const long SfNextSf = Sf0 << 7;
		
		/// <summary>
		/// Keys under which subrecords are stored in the records this tool builds.
		/// </summary>
		private static string strInputImageKey = "InputImage";
		private static string strRegionKey = "Region";
		private static string strOutputImageKey = "OutputImage";
		private static string strGraphicImageKey = "GraphicImage";
		private static string strCoordinateAxesKey = "CoordinateAxes";
		private static string strHistogramKey = "Histogram";
		private static string strReferencePointKey = "ReferencePoint";
		private static string strReferencePointsKey = "ReferencePoints";
		private static string strRawFunctionKey = "RawMappingFunction";
		private static string strFinalFunctionKey = "FinalMappingFunction";
		private static string strHistogramStatsKey = "HistogramStats";

		[CogSerializationOptions(CogSerializationOptionsConstants.InputImages)]
		private ICogImage mInputImage = default(ICogImage);
		private ICogRegion mRegion = default(ICogRegion);
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)]
		private ICogImage mOutputImage = default(ICogImage);
        /// <summary>
        /// Input image as it was at the last successful run, held either as the same reference or
        /// as a clone depending on LastRunRecordDiagEnable; read by InternalCreateLastRunRecord.
        /// </summary>
        [CogSerializationOptions(CogSerializationOptionsConstants.Results)]
        private ICogImage mInputImage_LastRun = default(ICogImage);
        /// <summary>
        /// Region clone taken together with the input snapshot; stays null whenever no input
        /// snapshot was taken.
        /// </summary>
        [CogSerializationOptions(CogSerializationOptionsConstants.Results)]
        private ICogRegion mRegion_LastRun = default(ICogRegion);
		/// <summary>
		/// The mapping parameters; RunParamsChanged is subscribed to whichever instance is
		/// assigned, and InternalRun throws CogToolNoOperatorException when this is null.
		/// </summary>
		private CogPixelMap mRunParams = default(CogPixelMap);

		/// <summary>
		/// Rebuilds the tool from serialized data and reattaches the RunParams and Region change
		/// handlers to the restored objects; the NonSerialized caches start out null.
		/// </summary>
		protected CogPixelMapTool(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
		{
            // bDispose becomes true only after every step succeeds; if anything throws, the
            // finally block disposes the base so a half-built instance releases its resources
            // before the exception propagates.
            bool bDispose = false;

			try
			{
                if (mRunParams != null)
                {
                    mRunParams.Changed +=
                        new CogChangedEventHandler(RunParamsChanged);
                }

                if (mRegion != null)
                {
                    ((ICogChangedEvent)(mRegion)).Changed +=
                        new CogChangedEventHandler(RegionChanged);
                }

                bDispose = true;
			}
			finally
			{
				if (!bDispose)
				{
					base.Dispose(true);
				}
			}
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Other">Instance to clone</param>
		public CogPixelMapTool(CogPixelMapTool Other)
			: base(Other)
		{
			// Deep copy: RunParams goes through its own copy constructor, images through CopyBase
			// with pixels, and regions through ICloneable. A region that is not ICloneable raises
			// CogInternalErrorException, and the finally block then disposes the base.
			bool bDispose = default(bool);
			try
			{
				if (Other == null)
				{
					throw new ArgumentNullException("Other");
				}
				mIsDisposed = false;
				mRunParams = null;
				mInputImage = null;
				mRegion = null;
                mInputImage_LastRun = null;
                mRegion_LastRun = null;

				CogPixelMap PixelMap_Other;
				PixelMap_Other = Other.mRunParams;
				if (PixelMap_Other != null) 
				{
					// The handler is attached to the copied map, so its changes reach this tool
					// and not Other.
					mRunParams = new CogPixelMap(PixelMap_Other);
					mRunParams.Changed += 
						new CogChangedEventHandler(RunParamsChanged);
				}
 
			    ICogImage iLocal1;
			    iLocal1 = Other.mInputImage;
			    if (iLocal1 != null)
			    {
				    mInputImage = iLocal1.CopyBase(CogImageCopyModeConstants.CopyPixels);
			    }

			    ICogRegion iLocal2;
			    iLocal2 = Other.mRegion;
			    if (iLocal2 != null) 
			    {
				    ICloneable iLocal2_Clone;
				    iLocal2_Clone = iLocal2 as ICloneable;
				    if (iLocal2_Clone == null) 
				    {
					    throw new CogInternalErrorException();
				    }
				    // Only the live region gets RegionChanged; the last-run region clone below is
				    // a passive snapshot with no handler.
				    mRegion = iLocal2_Clone.Clone() as ICogRegion;
				    ((ICogChangedEvent)(mRegion)).Changed += 
					    new CogChangedEventHandler(RegionChanged);
			    }

			    ICogImage iLocal3;
			    iLocal3 = Other.mInputImage_LastRun;
                if (iLocal3 != null)
			    {
				    // Last-run snapshots are copied as well, so a cloned tool can build the same
				    // last-run record as the source.
				    mInputImage_LastRun = iLocal3.CopyBase(CogImageCopyModeConstants.CopyPixels);
			    }

			    ICogRegion iLocal4;
			    iLocal4 = Other.mRegion_LastRun;
			    if (iLocal4 != null) 
			    {
				    ICloneable iLocal4_Clone;
				    iLocal4_Clone = iLocal4 as ICloneable;
				    if (iLocal4_Clone == null) 
				    {
					    throw new CogInternalErrorException();
				    }
				    mRegion_LastRun = iLocal4_Clone.Clone() as ICogRegion;
			    }
				bDispose = true;
			}
			finally
			{
				if (!bDispose)
				{
					base.Dispose(true);
				}
			}
		}

        /// <summary>
        /// Constructor
        /// </summary>
		public CogPixelMapTool()
		{
			mIsDisposed = false;
			mRunParams = null;
			mInputImage = null;
			mRegion = null;
            mInputImage_LastRun = null;
            mRegion_LastRun = null;

			bool bDispose = default(bool);
			try
			{
					//New the CogPixelMap
					mRunParams = new CogPixelMap();
					mRunParams.Changed +=
						new CogChangedEventHandler(RunParamsChanged);
						
					//Set the default record enables
					CurrentRecordEnable_ = -1;
		
					// -1 sets every bit, so all current-record and last-run-record items start
					// enabled; diagnostics start with only the input image by reference plus the
					// region.
					LastRunRecordEnable_ = -1;
			                        
					LastRunRecordDiagEnable_ = (int)CogPixelMapLastRunRecordDiagConstants.InputImageByReference
					  | (int)CogPixelMapLastRunRecordDiagConstants.Region;
					// LastRunLastRunRecordDiagEnable_ receives the same two diagnostic bits.
					LastRunLastRunRecordDiagEnable_ = (int)CogPixelMapLastRunRecordDiagConstants.InputImageByReference
						  |(int)CogPixelMapLastRunRecordDiagConstants.Region;
				bDispose = true;
			}
			finally
			{
				if (!bDispose)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Controls what information is shown in the Current Record.
		/// </summary>
		[CogFilterThresholdAttribute(CogFilterThresholdConstants.Advanced)]
		public CogPixelMapCurrentRecordConstants CurrentRecordEnable
		{
			get
			{
				if (mIsDisposed)
				{
					throw new System.ObjectDisposedException("CurrentRecordEnable");
				}
				// Casts the stored int; the default of -1 reads back with every flag set.
				return (CogPixelMapCurrentRecordConstants)CurrentRecordEnable_;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new System.ObjectDisposedException("CurrentRecordEnable");
				}
				// Only a real change notifies; the flag sent is SfCurrentRecordEnable (128)
				// combined with bit 1, giving 129.
				if ((int)value != CurrentRecordEnable_)
				{
					CurrentRecordEnable_ = (int)value;
					OnChanged(CogPixelMapTool.SfCurrentRecordEnable | 1L);
				}
			}
		}

        /// <summary>
        /// Controls what is stored in the Last Run Record and any Created Last Run Records.
        /// </summary>
		[CogFilterThresholdAttribute(CogFilterThresholdConstants.Advanced)]
		public CogPixelMapLastRunRecordConstants LastRunRecordEnable
		{
			get
			{
				if (mIsDisposed)
				{
					throw new System.ObjectDisposedException("LastRunRecordEnable");
				}
				return (CogPixelMapLastRunRecordConstants)LastRunRecordEnable_;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new System.ObjectDisposedException("LastRunRecordEnable");
				}
				if ((int)value != LastRunRecordEnable_) 
				{
					LastRunRecordEnable_ = (int)value;
					// Sends SfLastRunRecordEnable (32) combined with bit 2, giving 34.
					OnChanged(CogPixelMapTool.SfLastRunRecordEnable | 2L);
				}
			}
		}

        /// <summary>
        /// Controls what is stored in the LastRunRecord diagnostics.
        /// </summary>
		[CogFilterThresholdAttribute(CogFilterThresholdConstants.Advanced)]
		public CogPixelMapLastRunRecordDiagConstants LastRunRecordDiagEnable
		{
			get
			{
				if (mIsDisposed)
				{
					throw new System.ObjectDisposedException("LastRunRecordDiagEnable");
				}
				return (CogPixelMapLastRunRecordDiagConstants)LastRunRecordDiagEnable_;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new System.ObjectDisposedException("LastRunRecordDiagEnable");
				}
				if ((int)value != LastRunRecordDiagEnable_)
				{
					LastRunRecordDiagEnable_ = (int)value;
					// Unlike the other two enables, this raises its flag (64) alone.
					OnChanged(CogPixelMapTool.SfLastRunRecordDiagEnable);
				}
			}
		}

        /// <summary>
        /// The input image.
        /// </summary>
        [CogFilterThresholdAttribute(CogFilterThresholdConstants.Normal)]
		public ICogImage InputImage
		{
			get
			{
				if (mIsDisposed)
				{
					throw new System.ObjectDisposedException("InputImage");
				}
				return mInputImage;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new System.ObjectDisposedException("InputImage");
				}
				// Compared by reference, so assigning the same image object again neither clears
				// caches nor raises a change.
				if (!object.ReferenceEquals(value, mInputImage)) 
				{

					mInputImage = value;

					// A new image invalidates the histogram data and every cached function
					// graphic; markers are unsubscribed before their collection is discarded so
					// they stop calling PointMarkerChanged.
					mCachedHistogram = null;
					mCachedLogHistogram = null;

					UnregisterReferencePoints();
					mCachedReferencePointsGraphics = null;
					mCachedRawFunctionGraphics = null;
					mCachedFinalFunctionGraphics = null;
					mCachedHistogramGraphics = null;
					mCachedLogHistogramGraphics = null;

					ICogImage iLocal1;
					iLocal1 = mInputImage;
					if (iLocal1 != null)
					{
						CogPixelMap PixelMap_Local;
						PixelMap_Local = mRunParams;
						if (PixelMap_Local != null) 
						{
							// SetInputDepth receives the new image; this step is skipped when the
							// image is null or RunParams is unset.
							PixelMap_Local.SetInputDepth(iLocal1);
						}
					}


					// Raises SfInputImage (512) combined with bit 1, giving 513.
					OnChanged(CogPixelMapTool.SfInputImage | 1L);
				}
			}
		}

        /// <summary>
        /// The user-specified region of interest. The transform is the same as the transform that
        /// is exposed via InputImage.Transform.
        /// </summary>
		[CogFilterThresholdAttribute(CogFilterThresholdConstants.Normal)]
		public ICogRegion Region
		{
			get
			{
				if (mIsDisposed)
				{
					throw new System.ObjectDisposedException("Region");
				}
				return mRegion;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new System.ObjectDisposedException("Region");
				}
				if (!object.ReferenceEquals(value, mRegion))
				{
					// The handler moves from the old region to the new one, so the old region
					// stops invalidating this tool's histogram.
					if (mRegion != null)	
					{
						((ICogChangedEvent)(mRegion)).Changed -= 
							new CogChangedEventHandler(RegionChanged);
					}
										
					// Histogram data depends on the region and is cleared; the function graphics
					// are built from RunParams only and are kept.
					mCachedHistogram = null;
					mCachedLogHistogram = null;

					mRegion = value;
					
					if (value != null)
					{
						((ICogChangedEvent)value).Changed += 
							new CogChangedEventHandler(RegionChanged);					
					}
					
					// Raises SfRegion (1024) combined with bit 1, giving 1025.
					OnChanged(CogPixelMapTool.SfRegion | 1L);
				}
			}
		}

        /// <summary>
        /// Instance of the <see cref="Cognex.VisionPro.PixelMap.CogPixelMap">CogPixelMap</see> class.
        /// Contains parameters used to direct the operation of the pixel map functionality.
        /// Running the tool without parameters throws an exception.
        /// </summary>
		public CogPixelMap RunParams
		{
			get
			{
				if (mIsDisposed)
				{
					throw new System.ObjectDisposedException("RunParams");
				}
				return mRunParams;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new System.ObjectDisposedException("RunParams");
				}
				// Swapping maps drops every graphic derived from the old map's reference points,
				// moves the change subscription to the new map and passes it the current input
				// image through SetInputDepth. Null is accepted here; InternalRun then throws
				// CogToolNoOperatorException.
				if (!object.ReferenceEquals(value, mRunParams))
				{
					UnregisterReferencePoints();
					mCachedReferencePointsGraphics = null;
					mCachedRawFunctionGraphics = null;
					mCachedFinalFunctionGraphics = null;
					if (mRunParams != null)	
					{
						mRunParams.Changed -= 
							new CogChangedEventHandler(RunParamsChanged);
					}
					mRunParams = value;
					if (value != null)
					{
						ICogImage inputImage;
						inputImage = this.mInputImage;
						if (inputImage != null)
						{
							value.SetInputDepth(inputImage);
						}
						mRunParams.Changed += 
							new CogChangedEventHandler(RunParamsChanged);
					}
					// Raises SfRunParams (256) alone.
					OnChanged(CogPixelMapTool.SfRunParams);
				}
			}
		}
		
        /// <summary>
        /// The output image produced by the last run of the CogPixelMap.
        /// </summary>
        [CogFilterThresholdAttribute(CogFilterThresholdConstants.Normal)]
		public ICogImage OutputImage
		{
			// Read-only; set by InternalRun and cleared by ReleaseResources.
			get
			{
				if (mIsDisposed)
				{
					throw new System.ObjectDisposedException("OutputImage");
				}
				return mOutputImage;
			}
		}

		/// <summary>
		/// Returns an ICogRecord which contains, as subrecords, the graphics indicated by the 'enable'
		/// argument.  This is the same set of records which will be enabled in the Current Record;
		/// please refer to the CurrentRecordEnable property for the appropriate values.
		/// <remarks>
		/// This method differs from CreateCurrentRecord because it does not return the images used,
		/// so the resulting ICogRecord is useful for compositing the graphics created by multiple tools,
		/// especially those which have different display origins.
		/// </remarks>
		/// </summary>
		/// <param name="enable">Indicates what the enable flags on the returned record should be set to.</param>
		/// <returns>An ICogRecord containing only graphics.</returns>
		public ICogRecord CreateGraphicRecord(int enable) 
		{
			// The record holds no value, only subrecords; InternalCreateCurrentRecord adds them
			// according to the caller's enable bits rather than CurrentRecordEnable.
			string strRecordKey = "Graphic";
			CogRecord graphicRecord = new CogRecord(
			  strRecordKey,
			  null /*type*/,
		      CogRecordUsageConstants.Configuration,
			  false,  // copyTree
			  null, /*value*/
			  strRecordKey); /*annotation*/
			InternalCreateCurrentRecord(graphicRecord,enable);
			return graphicRecord;		
		}

        /// <summary>
        /// InternalCreateLastRunRecord is method called by CreateLastRunRecord to create a record containing
        /// the results of the last call to Run.
        /// </summary>
        /// <param name="newRecord">The CogRecord to contain the results. May already contain subrecords
        /// which should not be removed.</param>
        /// <param name="lastRunRecordEnable">An integer that indicates what to store in the record. See
        /// the comment on the lastRunRecordEnable_ variable for details.</param>
        /// <param name="lastRunRecordDiagEnable">An integer that indicates what diagnostics to store in the
        /// record. See the comments on the LastRunRecordDiagEnable_ variable and the CogXLastRunRecordDiagConstants
        /// enum for details.</param>
        override protected void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable) 
		{
			if (mIsDisposed) 
			{
				throw new ObjectDisposedException("InternalCreateLastRunRecord");
			}

            // Each item is added only when its enable bit is set and a snapshot exists; the byte
            // casts only turn 0 or 1 into a bool.
            bool bInputImageEnabled;
            int bitLocalInputImage;
            bool bOutputImageEnabled;
            int bitLocalOutputImage;

            // The output image is governed by lastRunRecordEnable, whereas the input image and
            // region come from the diagnostic bits.
            bool bShowOutputImage = (lastRunRecordEnable & (int)CogPixelMapLastRunRecordConstants.OutputImage) != 0;
            if (mOutputImage == null)
            {
                bitLocalOutputImage = 0;
            }
            else
            {
                bitLocalOutputImage = 1;
            }
            bOutputImageEnabled = (byte)bitLocalOutputImage != 0;

            // Either input bit shows the input snapshot; the two bits differ only in how
            // CacheLastRunData took it.
            bool bShowInputImage = ((lastRunRecordDiagEnable & (int)CogPixelMapLastRunRecordDiagConstants.InputImageByReference) != 0)
            || ((lastRunRecordDiagEnable & (int)CogPixelMapLastRunRecordDiagConstants.InputImageByValue) != 0);

            if (mInputImage_LastRun == null)
            {
                bitLocalInputImage = 0;
            }
            else
            {
                bitLocalInputImage = 1;
            }
            bInputImageEnabled = (byte)bitLocalInputImage != 0;

            bool bShowRegion = ((lastRunRecordDiagEnable & (int)CogPixelMapLastRunRecordDiagConstants.Region) != 0);
            bool bRegionEnabled = (mRegion_LastRun != null);

            // Example: diagnostic bits InputImageByReference and Region after a run with a region
            // give an InputImage subrecord containing a Region subrecord; without the Region bit
            // the input record has no children.
            if (bShowInputImage && bInputImageEnabled) 
            {
                ICogImage inputImageClone_LastRun = (ICogImage)mInputImage_LastRun;
			    CogRecord inputImageRecord_LastRun =
                    new CogRecord(
                        strInputImageKey,
                        inputImageClone_LastRun.GetType(),
                        CogRecordUsageConstants.Result,
                        false, // skipRecordProcessing
                        inputImageClone_LastRun,
                        CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrInputImage));
			    newRecord.SubRecords.Add(inputImageRecord_LastRun);
			    // The region nests under the input image with Configuration usage here, but with
			    // Diagnostic usage under the output image.
			    if (bShowRegion
                    && bRegionEnabled) 
			    {
                    ICogRegion regionClone_LastRun = (ICogRegion)mRegion_LastRun;
				    inputImageRecord_LastRun.SubRecords.Add(new CogRecord(
					    strRegionKey,
					    regionClone_LastRun.GetType(),
					    CogRecordUsageConstants.Configuration,
					    false, // skipRecordProcessing
					    regionClone_LastRun,
					    CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrRegion)));
                }
			}

            // The output record takes its label from the pixel-map resource strings; the input and
            // region records use the core strings.
            if (bShowOutputImage
                && bOutputImageEnabled) 
            {
                ICogImage outputImageLocal = mOutputImage;
                CogRecord outputImageRecord =
                    new CogRecord(
                    strOutputImageKey,
                    outputImageLocal.GetType(),
                    CogRecordUsageConstants.Diagnostic,
                    false,  // skipRecordProcessing
                    outputImageLocal,
                    CogLocalizer.GetString(typeof(CogPixelMapResourceKeys), CogPixelMapResourceKeys.RkStrOutputImage));
                newRecord.SubRecords.Add(outputImageRecord);

                // The region is attached under the output image as well, so it is shown over both
                // images.
                if (mRegion_LastRun != null
                    && bShowRegion
                    && bRegionEnabled) 
                {
                    ICogRegion regionLocal = mRegion_LastRun;
                    outputImageRecord.SubRecords.Add(new CogRecord(
                         strRegionKey,
                         regionLocal.GetType(),
                         CogRecordUsageConstants.Diagnostic,
                         false, // skipRecordProcessing
                         regionLocal,
                         CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrRegion)));
                }
			}
		}

        /// <summary>
        /// Run the tool, using the InputImage and Region properties.  Throws various
        /// exceptions if those properties are not set properly or other errors occur.
        /// </summary>
        protected override CogToolResultConstants InternalRun(ref string msg)
		{
			if (mIsDisposed) 
			{
                throw new ObjectDisposedException("InternalRun");
			}

			// Clearing the snapshots first means a run that throws leaves no stale last-run input
			// or region behind; OnChanged is then raised with bit 2.
			ClearLastRunCache();
			OnChanged(2L);

			ICogImage inputImage;
			inputImage = this.mInputImage;

            if (inputImage == null)
            {
                // A missing input throws before RunParams is checked, so a tool lacking both
                // reports the missing image.
                throw new CogOperatorNoInputImageException();
            }

			CogPixelMap PixelMap_Local;
			PixelMap_Local = this.mRunParams;

			if (PixelMap_Local == null) 
			{
				throw new CogToolNoOperatorException();
			}

			// Execute gets the live image and region; a null region is passed through unchanged.
			mOutputImage = PixelMap_Local.Execute(inputImage, mRegion);
			OnChanged(CogPixelMapTool.SfOutputImage);

			// If Execute throws, mOutputImage is not reassigned and no snapshot is taken.
			CacheLastRunData();

			// Every run that returns gives Accept; failures surface only as exceptions.
			return CogToolResultConstants.Accept;
		}

        /// <summary>
        /// Create a clone of this tool.  Called by CogToolBase.Clone.
        /// </summary>
        /// <returns>A clone of this tool</returns>
        protected override object Clone()
		{
			if (mIsDisposed) 
			{
				throw new ObjectDisposedException("Clone");
			}

			// Delegates to the copy constructor, which deep-copies parameters, images and regions.
			return new CogPixelMapTool(this);
		}

		private void RegionChanged(object sender, CogChangedEventArgs e)
		{
			// Reacts only when the region's change flags include 262144 and the histogram is
			// enabled in the current record; then the histogram bars are dropped and the same flag
			// as a Region assignment (1025) is raised.
			if ((e.StateFlags & 262144L) != 0L)
			{
				if ((CurrentRecordEnable & CogPixelMapCurrentRecordConstants.Histogram) != 0)
				{
					mCachedHistogram = null;
					mCachedHistogramGraphics = null;
					
					OnChanged(CogPixelMapTool.SfRegion | 1L);
					
				}
			}
		}

        private void RunParamsChanged(object sender, CogChangedEventArgs e)
        {
            long longLocalState;
            longLocalState = e.StateFlags;

            // Two tiers: when neither bit 1 nor bit 512 is set, a change in mask 192 drops
            // mCachedRawFunctionGraphics, mCachedFinalFunctionGraphics and the marker collection,
            // a change in mask 56 drops only mCachedFinalFunctionGraphics, and other changes do
            // nothing. When either bit is set, everything derived from the map is discarded,
            // including the selected marker.
            if ((longLocalState & 1L) == 0L
                    && (longLocalState & 512L) == 0L)
            {
                if ((longLocalState & 192L) != 0L)
                {
                    mCachedRawFunctionGraphics = null;
                    mCachedFinalFunctionGraphics = null;
                    mCachedReferencePointsGraphics = null;
                    OnChanged(1L);
                }
                else if ((longLocalState & 56L) != 0L)
                {
                    mCachedFinalFunctionGraphics = null;
                    OnChanged(1L);
                }
            }
            else
            {
                // Markers are unsubscribed before the collection is released, so they no longer
                // call PointMarkerChanged.
                UnregisterReferencePoints();
                mPointMarkerSelected = null;
                mCachedReferencePointsGraphics = null;
                mCachedRawFunctionGraphics = null;
                mCachedFinalFunctionGraphics = null;
                OnChanged(1L);
            }
        }
		
		private void PointMarkerChanged(object sender, CogChangedEventArgs e)
		{
			// Any change from a marker updates the selection: the sender becomes
			// mPointMarkerSelected when Selected is true, otherwise the selection is cleared, even
			// if a different marker had been selected.
			bool bSelected = true;
			double newXPos;
			CogPointMarker pointMarker = sender as CogPointMarker;
			if (pointMarker != null) 
			{
				if (pointMarker.Selected == bSelected)
				{
					mPointMarkerSelected = pointMarker;
				}
				else
				{
					mPointMarkerSelected = null;
				}

				// Only changes matching mask 25769803776 move the reference point; any other
				// marker change ends after the selection update.
				if ((e.StateFlags & 25769803776L) != 0L)
				{
					if (mCachedReferencePointsGraphics != null)
					{
						newXPos = pointMarker.X;
						double newYPos2 = pointMarker.Y;
						// The marker's position in the collection is its reference point index,
						// since SetupCachedReferencePoints adds one marker per point in order.
						int referencePointIndex = mCachedReferencePointsGraphics.IndexOf(pointMarker);

						// Make sure the point doesn't violate input constraints
						double prevInput, nextInput;
						// X is clamped between the neighbouring points' inputs so inputs stay in
						// non-decreasing order, then to [0, 1]. Example: neighbours at 0.2 and 0.6
						// with a drag to 0.7 give 0.6; the first point dragged to -0.1 has no left
						// neighbour and ends at 0.0.
						if (referencePointIndex > 0)
						{
							prevInput = mRunParams.GetReferencePointInput(referencePointIndex - 1);
							if (newXPos < prevInput)
							{
								newXPos = prevInput;
							}
						}
						if (referencePointIndex < mRunParams.NumReferencePoints - 1) 
						{
							nextInput = mRunParams.GetReferencePointInput(referencePointIndex + 1);
							if (newXPos > nextInput)
							{
								newXPos = nextInput;
							}
						}
						if (newXPos < 0.0)
						{
							newXPos = 0.0;
						}
						else if (newXPos > 1.0)
						{
							newXPos = 1.0;
						}

						// Y is clamped to [0, 1] on its own, with no ordering kept between
						// outputs; 1.3 becomes 1.0.
						if (newYPos2 < 0.0)
						{
							newYPos2 = 0.0;
						}
						else if (newYPos2 > 1.0)
						{
							newYPos2 = 1.0;
						}

						// We've changed the constrained values, put 'em back in the marker
						if (newXPos != pointMarker.X)
							pointMarker.X = newXPos;
						if (newYPos2 != pointMarker.Y)
							pointMarker.Y = newYPos2;


						// Now set 'em in the map  -- will fire a change event that will recache
						mRunParams.SetReferencePoint(referencePointIndex, newXPos, newYPos2);
					}
				}
			}
		}


		/// <summary>
		/// Detaches PointMarkerChanged from each marker in the cached collection but leaves the
		/// collection in place; callers null it afterwards. Does nothing when no collection is
		/// cached. Removing a fresh delegate instance works because delegates compare by target and
		/// method.
		/// </summary>
		private void UnregisterReferencePoints()
		{
			CogGraphicCollection pointsCollection;
			pointsCollection = mCachedReferencePointsGraphics;

			if (pointsCollection != null)
			{
				CogPointMarker pointMarker;
				int i;
				for (i = 0; i < pointsCollection.Count; i++)
				{
					pointMarker = mCachedReferencePointsGraphics[i] as CogPointMarker;
					if (pointMarker != null) 
					{
						pointMarker.Changed -=
							new CogChangedEventHandler(PointMarkerChanged);
					}
				}
			}
		}


		/// <summary>
		/// Drops both snapshots; mOutputImage keeps its value until InternalRun reassigns it.
		/// </summary>
		private void ClearLastRunCache()
		{
			mInputImage_LastRun = null;
            mRegion_LastRun = null;
		}

        /// <summary>
        /// Reads LastRunRecordDiagEnable_ at run time to decide what to keep: InputImageByValue
        /// clones the image, InputImageByReference alone keeps the same object, so later changes to
        /// that image show in the record, and with neither bit nothing is kept.
        /// </summary>
        private void CacheLastRunData()
        {
            ICogImage iLocal1;
            ICogRegion iLocal2;

            int lastRunRecordDiagEnable = LastRunRecordDiagEnable_;

            bool bRecordSelectedInput, bRecordCompleteInput, bRecordRegionsInput;
            bool bLocalFlagInput;

            bRecordCompleteInput = ((lastRunRecordDiagEnable & (int)CogPixelMapLastRunRecordDiagConstants.InputImageByValue) != 0);
            // ByValue takes precedence: with both bits set, the image is cloned.
            bRecordSelectedInput = ((lastRunRecordDiagEnable & (int)CogPixelMapLastRunRecordDiagConstants.InputImageByReference) != 0) && !bRecordCompleteInput;

            bRecordRegionsInput = ((lastRunRecordDiagEnable & (int)CogPixelMapLastRunRecordDiagConstants.Region) != 0);

            bLocalFlagInput = true;
            iLocal1 = mInputImage;
            if (iLocal1 == null)
            {
                bLocalFlagInput = false;
            }
            else if (bRecordCompleteInput)
            {
                ICloneable inputImageICloneable;
                inputImageICloneable = iLocal1 as ICloneable;
                if (inputImageICloneable == null)
                {
                    // An image that is not ICloneable cannot be kept by value and raises
                    // CogInternalErrorException.
                    throw new CogInternalErrorException();
                }
                mInputImage_LastRun = inputImageICloneable.Clone() as ICogImage;
            }
            else if (bRecordSelectedInput)
            {
                mInputImage_LastRun = iLocal1;
            }
            else
            {
                bLocalFlagInput = false;
            }

            // The region is kept only when an input snapshot was taken and the region is non-null;
            // CloneRegionForInspectionRecord clones it in dark green against the live input image.
            if (bRecordRegionsInput)
            {
                iLocal2 = mRegion;
                if ((iLocal2 != null) && (bLocalFlagInput))
                {
                    mRegion_LastRun =
                    CogToolUtility.CloneRegionForInspectionRecord(
                        iLocal2,
                        this.mInputImage,
                        CogColorConstants.DarkGreen);
                }
            }
        }

        /// <summary>
        /// Reduces mHistogram to 256 bars on a unit scale: levelAddOn neighbouring levels are
        /// summed per bucket (256 for a 65536-entry histogram, 1 for a 256-entry one), then each
        /// bucket is scaled so the largest is 0.7. Example: bucket counts 1000 and 500 give heights
        /// 0.7 and 0.35. Nothing is built when mHistogram is null.
        /// </summary>
        void SetupCachedHistogram(bool bLogarithmic)
        {
            if (mHistogram != null)
            {
                mCachedHistogram = new double[256];
                int[] numPixelsAtLevel = new int[256];

                int maxNumPixel = 0;

                if (mHistogram != null)
                {
                    int histLength = mHistogram.Length;
                    int maxPos = 0;
                    int accum;
                    int levelAddOn = histLength / 256;
                    int counterBucket; // counter var

                    for (int k = 0; k < 256; k++)
                    {
                        for (accum = 0, counterBucket = 0; counterBucket < levelAddOn; counterBucket++)
                        {
                            accum += mHistogram[maxPos++];
                        }
                        numPixelsAtLevel[k] = accum;

                        // if the next maximum number of pixels is found then
                        // save it.
                        if (accum > maxNumPixel)
                        {
                            maxNumPixel = accum;
                        }
                    }
                    for (int k = 0; k < 256; k++)
                    {
                        double height = numPixelsAtLevel[k] * 0.7 / maxNumPixel;
                        mCachedHistogram[k] = height;
                    }
                }

                // One vertical dark grey line per non-empty bucket at x = k/256, rising from 0 to
                // its height; bucket 128 sits at 0.5.
                mCachedHistogramGraphics = new CogCompositeShape();
                mCachedHistogramGraphics.CompositionMode = CogCompositeShapeCompositionModeConstants.Union;
                mCachedHistogramGraphics.Interactive = false;
                mCachedHistogramGraphics.Color = CogColorConstants.DarkGrey;

                for (int k = 0; k < 256; k++)
                {
                    if (mCachedHistogram[k] > 0)
                    {
                        CogLineSegment line = new CogLineSegment();
                        line.Interactive = false;
                        double xPos = k * (1.0 / 256.0);
                        line.StartX = xPos;
                        line.StartY = 0.0;
                        line.EndX = xPos;
                        line.EndY = mCachedHistogram[k];
                        line.Color = mCachedHistogramGraphics.Color;
                        line.SelectedSpaceName = "$";
                        mCachedHistogramGraphics.Children.Add(line);
                    }
                }

                // The log scale uses log10(n + 1), so empty buckets stay at 0. Example: a largest
                // bucket of 999 gives log10(1000) = 3, and a bucket of 9 gives log10(10) = 1, a
                // height of 1 × 0.7 / 3 ≈ 0.233.
                if (bLogarithmic)
                {
                    double log10MaxNumPixel = System.Math.Log10(maxNumPixel + 1);
                    mCachedLogHistogram = new double[256];
                    for (int k = 0; k < 256; k++)
                    {
                        double height = System.Math.Log10(numPixelsAtLevel[k] + 1) * 0.7 / log10MaxNumPixel;
                        mCachedLogHistogram[k] = height;
                    }

                    mCachedLogHistogramGraphics = new CogCompositeShape();
                    mCachedLogHistogramGraphics.CompositionMode = CogCompositeShapeCompositionModeConstants.Union;
                    mCachedLogHistogramGraphics.Interactive = false;
                    mCachedLogHistogramGraphics.Color = CogColorConstants.DarkGrey;

                    for (int k = 0; k < 256; k++)
                    {
                        if (mCachedLogHistogram[k] > 0)
                        {
                            CogLineSegment line = new CogLineSegment();
                            line.Interactive = false;
                            double xPos = k * (1.0 / 256.0);
                            line.StartX = xPos;
                            line.StartY = 0.0;
                            line.EndX = xPos;
                            line.EndY = mCachedLogHistogram[k];
                            line.Color = mCachedLogHistogramGraphics.Color;
                            line.SelectedSpaceName = "$";
                            mCachedLogHistogramGraphics.Children.Add(line);
                        }
                    }
                }
            }
        }

        void SetupCachedCoordinateAxes()
        {
            // Draws the unit square's x and y axes from the origin in yellow, with ticks at 0.25,
            // 0.5, 0.75 and 1.0 that are 0.02 tall on the x axis and 0.01 wide on the y axis,
            // matching the unit space of the histogram and function graphics.
            mCachedCoordinateAxes = new CogCompositeShape();
            mCachedCoordinateAxes.CompositionMode = CogCompositeShapeCompositionModeConstants.Union;
            mCachedCoordinateAxes.Interactive = false;

            AddLineSegment(mCachedCoordinateAxes, // composite shape
                0.0, 0.0, // x,y start pos
                1.0, 0.0, // x,y end pos
                CogColorConstants.Yellow); // default color

            AddLineSegment(mCachedCoordinateAxes,
                0.0, 0.0, 0.0, 1.0, CogColorConstants.Yellow);

            for (int i = 1; i < 5; i++)
            {
                double markPos = i * .25;
                AddLineSegment(mCachedCoordinateAxes,	// x axis marker
                    markPos, 0.0, markPos, 0.02, CogColorConstants.Yellow);

                AddLineSegment(mCachedCoordinateAxes,	// y axis marker
                    0.0, markPos, 0.01, markPos, CogColorConstants.Yellow);
            }

            mCachedCoordinateAxes.Color = CogColorConstants.Yellow;
        }

        void SetupCachedReferencePoints()
        {
            // Builds a fresh collection without detaching handlers from a previous one; the
            // setters and handlers that drop an old collection call UnregisterReferencePoints
            // before doing so.
            mCachedReferencePointsGraphics = null;
            mCachedReferencePointsGraphics = new CogGraphicCollection();
            for (int i = 0; i < mRunParams.NumReferencePoints; i++)
            {
                CogPointMarker point = new CogPointMarker();
                point.X = mRunParams.GetReferencePointInput(i);
                point.Y = mRunParams.GetReferencePointOutput(i);
                // Markers can be dragged only when AutoComputeEnabled is false; with auto compute
                // on they are shown but not interactive.
                bool bEnable = mRunParams.AutoComputeEnabled ? false : true;
                point.Interactive = bEnable;
                point.GraphicType = CogPointMarkerGraphicTypeConstants.Square;
                point.GraphicDOFEnable = CogPointMarkerDOFConstants.All;
                point.SelectedColor = CogColorConstants.Yellow;
                point.Changed += new CogChangedEventHandler(PointMarkerChanged);
                mCachedReferencePointsGraphics.Add(point);
            }
        }

        void SetupRawFunctionGraphics()
        {
            // Draws the mapping as a cyan polyline over [0, 1]: a flat segment from x = 0 to the
            // first point at its output, one segment per pair of neighbouring points, and a flat
            // segment from the last point to x = 1. Example: points (0.2, 0.1) and (0.8, 0.9) give
            // (0, 0.1)-(0.2, 0.1), (0.2, 0.1)-(0.8, 0.9) and (0.8, 0.9)-(1, 0.9).
            mCachedRawFunctionGraphics = null;
            mCachedRawFunctionGraphics = new CogCompositeShape();
            mCachedRawFunctionGraphics.CompositionMode = CogCompositeShapeCompositionModeConstants.Union;
            mCachedRawFunctionGraphics.Interactive = false;

            // With no reference points the shape stays empty; with one point the loop is skipped
            // and only the flat end segments are drawn.
            if (mRunParams.NumReferencePoints >= 1)
            {
                // A flat end segment is left out when the first point already sits at 0, or the
                // last at 1.
                if (mRunParams.GetReferencePointInput(0) > 0.0)
                {
                    AddLineSegment(mCachedRawFunctionGraphics,
                        0.0, // start x pos
                        mRunParams.GetReferencePointOutput(0), // start y pos
                        mRunParams.GetReferencePointInput(0), // end x pos
                        mRunParams.GetReferencePointOutput(0), // end y pos
                        CogColorConstants.Cyan); // default color
                }

                int rptLimit = mRunParams.NumReferencePoints - 1;
                int p;
                for (p = 0; p < rptLimit; p++)
                {
                    int pp1 = p + 1;
                    AddLineSegment(mCachedRawFunctionGraphics,
                        mRunParams.GetReferencePointInput(p), // start x pos
                        mRunParams.GetReferencePointOutput(p), // start y pos
                        mRunParams.GetReferencePointInput(pp1), // end x pos
                        mRunParams.GetReferencePointOutput(pp1), // end y pos
                        CogColorConstants.Cyan); // default color
                }

                if (mRunParams.GetReferencePointInput(rptLimit) < 1.0)
                {
                    AddLineSegment(mCachedRawFunctionGraphics,
                        mRunParams.GetReferencePointInput(rptLimit), // start x pos
                        mRunParams.GetReferencePointOutput(rptLimit), // start y pos
                        1.0,  // end x pos
                        mRunParams.GetReferencePointOutput(rptLimit), // end y pos
                        CogColorConstants.Cyan); // default color
                }

                mCachedRawFunctionGraphics.Color = CogColorConstants.Cyan;
            }
        }

		private void AddLineSegment(CogCompositeShape cs, double x1, double y1, double x2, double y2, CogColorConstants color)
		{
			// Adds a non-interactive segment in selected space "$"; used for the axes and the
			// function curve.
			CogLineSegment line = new CogLineSegment();
			line.StartX = x1;
			line.StartY = y1;
			line.EndX = x2;
			line.EndY = y2;
			line.Interactive = false;
			line.Color = color;
			line.SelectedSpaceName = "$";
			cs.Children.Add(line);
		}

		private void AddMarker(string text, double height, double numPixelsRange, int index, 
								Font font,
								CogGraphicCollection histGraphics, string selectedSpaceName)
		{
			// Builds a white vertical line at x = height, rising from 0 to numPixelsRange in the
			// given space, with a label child rotated by −π/2 and placed at index/5 along x in
			// space "$". The text also serves as the line's tooltip.
			CogLineSegment line = new CogLineSegment();
			line.StartX = height;
			line.StartY = 0.0;
			line.EndX = height;
			line.EndY = numPixelsRange;
			line.Interactive = true;
			line.Color = CogColorConstants.White;
			line.SelectedColor = CogColorConstants.White;
			line.TipText = text;
			line.SelectedSpaceName = selectedSpaceName;

			CogGraphicLabel label = new CogGraphicLabel();
			label.Interactive = true;
			label.Color = CogColorConstants.White;
			label.SelectedColor = CogColorConstants.White;
			label.X = index * (1.0 / 5.0);
			label.Y = 0.0;
			label.Rotation = -(Math.PI / 2.0);
			label.Alignment = CogGraphicLabelAlignmentConstants.TopLeft;
            label.SelectedSpaceName = "$";
			label.Text = text;
			label.Font = font;
			label.OffsetSpaceName = "#"; // non-scalable, scaled down version of what #(Pixels) is.
			label.Offset = 2;
			line.Children.Add(label);

			histGraphics.Add(line);
		}

		private CogRecord.DisplayMethod BuildHistogramAddSpaceCmd(CogTransform2DLinear xfrm, string spaceName)
		{
			// Packages a deferred call, made by reflection on the display, to
			// UserPixelTree.AddSpace with the given transform and space name.
			object[] Fargs = { "^", spaceName, xfrm, false, CogAddSpaceConstants.ChildCoord };
			return new CogRecord.DisplayMethod ("UserPixelTree.AddSpace", Fargs, BindingFlags.InvokeMethod);
		}

		private CogRecord.DisplayMethod BuildHistogramChangeSpaceNameCmd(string oldSpaceName, string newSpaceName)
		{
			// Same mechanism for UserPixelTree.ChangeName; the histogram records use it right
			// after AddSpace to rename the temporary space to "_Histogram".
			object[] Fargs = { oldSpaceName, newSpaceName };
			return new CogRecord.DisplayMethod ("UserPixelTree.ChangeName", Fargs, BindingFlags.InvokeMethod);
		}

		private int GetMaxNumPixels(int [] histogram)
		{
			// Largest single count in the array; 0 for null or empty input, and also when no count
			// is above 0.
			int maxNumPixel = 0;

			if (histogram != null)
			{
				for (int k = 0; k < histogram.Length; k++)
				{
					int numPixelAtCurLevel = (int)histogram[k];
					if (numPixelAtCurLevel > maxNumPixel)
					{
						maxNumPixel = numPixelAtCurLevel;
					}
				}
			}

			return maxNumPixel;
		}

		private CogRecord BuildHistogramRecord16(CogPixelMapHistogramStatResult result)
		{
			// Turns a 16-bit histogram result into a record of yellow axes, five statistic markers
			// and a contour of counts, plus commands that create the "_Histogram" space they are
			// drawn in. Returns null when the result or its histogram is null. As a side effect,
			// mHistogram is replaced by a 65536-entry array indexed by grey level.
			if (result != null && result.Histogram != null)
			{
				int maxNumInputPixel;

				CogGraphicCollection histGraphics = new CogGraphicCollection();
				int [] histogram = result.Histogram;
				int max;
				int min = result.Minimum;

				double mean = result.Mean;
				int lowTail = result.LowTail;
				int highTail = result.HighTail;

				maxNumInputPixel = GetMaxNumPixels(result.Histogram);
				mHistogram = null;
				
				max = result.Maximum;
				// A full-length histogram is used as is, sharing the result's array; a shorter one
				// is taken to start at min and is copied into place. Example: min 100, max 102 and
				// histogram {5, 7, 3} give mHistogram[100..102] = 5, 7, 3 and 0 elsewhere.
				if (histogram.Length == 65536)
				{
					// No transformation needed
					mHistogram = histogram;
				}
				else
				{
					mHistogram = new int[65536];
					int i;
					for (i = 0; i < min; i++)
					{
						mHistogram[i] = 0;
					}
					int hislimit = max + 1;
					for (i = min; i < hislimit; i++)
					{
						mHistogram[i] = histogram[i - min];
					}
					for (; i < 65536; i++)
					{
						mHistogram[i] = 0;
					}
				}

				// The x scaling is (max − min)/256 and the y scaling −maxCount/256, with min
				// passed as the x offset argument. Example: min 1000 and max 3560 give an x
				// scaling of 10; the inverted transform is what the AddSpace command installs.
				double scaleFactorX = max - min;
				double minPixelLevel = min;
				CogTransform2DLinear xfrm = new CogTransform2DLinear();
				// When min equals max the x scaling falls back to a width of 256 levels, as do the
				// axes below.
				if (scaleFactorX > 0)
				{	//If the min and the max are different
					xfrm.SetScalingsRotationsTranslation(
						scaleFactorX * (1.0 / 256.0),
						-(maxNumInputPixel  * (1.0 / 256.0)),
						0.0, // rotation
						0.0, // translation X
						minPixelLevel,
						0
						);
				}
				else
				{	//If the min and the max are the same
					xfrm.SetScalingsRotationsTranslation(
						256 * (1.0 / 256.0),
						-(maxNumInputPixel * (1.0 / 256.0)),
						0.0, // rotation
						0.0, // translation X
						minPixelLevel,
						0
						);
				}
				CogTransform2DLinear invertedXfrm = xfrm.Invert();

				CogCoordinateAxes axes = new CogCoordinateAxes();
				axes.DisplayMode = CogCoordinateAxesModeConstants.YAtOriginAngleXAxis;
				axes.SelectedSpaceName = "_Histogram";
				if (scaleFactorX > 0)
				{
					// The axes reach 5% beyond the data range, so 2560 levels display as 2688.
					axes.DisplayedScaleFactorX = scaleFactorX * 1.05;
				}
				else
				{
					axes.DisplayedScaleFactorX = 256  * 1.05;
				}
				axes.DisplayedScaleFactorY = maxNumInputPixel * 1.05;
				axes.Color = CogColorConstants.Yellow;
				axes.OriginX = minPixelLevel;
				axes.OriginY = 0.0;

				CogGraphicLabel label;
				
				label = axes.YAxisLabel;
				label.Text = "Number of Pixels";
				label.Alignment = CogGraphicLabelAlignmentConstants.BaselineLeft;
				label.Offset = 10;
				label.OffsetAngle = Math.PI / 2;
				label.Color = CogColorConstants.Yellow;

				label = axes.XAxisLabel;
				label.Text = "Grey-Level";
				label.Alignment = CogGraphicLabelAlignmentConstants.TopRight;
				label.Offset = -10;
				label.OffsetAngle = Math.PI / 2;
				label.Color = CogColorConstants.Yellow;

				histGraphics.Add(axes);
				Font font = label.Font;

				string strMaxPump;
				
				// Markers with indices 5 to 1 put the labels for min, lowTail, mean, highTail and
				// max at x = 1.0, 0.8, 0.6, 0.4 and 0.2.
				strMaxPump = String.Format("{0} ({1:G5})", "min", min);
				AddMarker(strMaxPump, minPixelLevel, (double)maxNumInputPixel, 5, font, histGraphics, "_Histogram");

				strMaxPump = String.Format("{0} ({1:G5})", "lowTail", lowTail);
				AddMarker(strMaxPump, lowTail, (double)maxNumInputPixel, 4, font, histGraphics, "_Histogram");

				strMaxPump = String.Format("{0} ({1:G5})", "mean", mean);
				AddMarker(strMaxPump, mean, (double)maxNumInputPixel, 3, font, histGraphics, "_Histogram");

				strMaxPump = String.Format("{0} ({1:G5})", "highTail", highTail);
				AddMarker(strMaxPump, highTail, (double)maxNumInputPixel, 2, font, histGraphics, "_Histogram");

				strMaxPump = String.Format("{0} ({1:G5})", "max", max);
				AddMarker(strMaxPump, max, (double)maxNumInputPixel, 1, font, histGraphics, "_Histogram");

				// draw histogram
				CogGeneralContour contour = new CogGeneralContour();
				contour.SelectedSpaceName = "_Histogram";
				contour.Color = CogColorConstants.Yellow;
				
				// The contour is indexed by grey level, not by offset from min, so it reads the
				// padded histogram, in which every grey level is a valid index. With min
				// equal to max, the entry past min, or zero pixels at the top level, gives the
				// contour a second point.
				Cog3DVect2 firstPoint = new Cog3DVect2(min, mHistogram[min]);
				if (max == min)
				{
					Cog3DVect2 secondPoint;
					secondPoint = new Cog3DVect2(min + 1, min + 1 < mHistogram.Length ? mHistogram[min + 1] : 0);
					contour.AddLineSegment(null, CogGeneralContourVertexConstants.Start, firstPoint.X, firstPoint.Y, CogGeneralContourVertexConstants.Start, secondPoint.X, secondPoint.Y);
				}
				else
				{
					Cog3DVect2 lastPoint;
					lastPoint = new Cog3DVect2(min + 1, mHistogram[min + 1]);
					contour.AddLineSegment(null, CogGeneralContourVertexConstants.Start, firstPoint.X, firstPoint.Y, CogGeneralContourVertexConstants.Start, lastPoint.X, lastPoint.Y);
					int j;
					// Adds one vertex per level from min + 2 through max, each chained to the
					// previous one with Next.
					for (j = min + 2; j < mHistogram.Length && j <= max; j++)
					{
						Cog3DVect2 curPoint = new Cog3DVect2(j, mHistogram[j]);
						contour.AddLineSegment(null, CogGeneralContourVertexConstants.Next, 0.0, 0.0, CogGeneralContourVertexConstants.Start, curPoint.X, curPoint.Y);
					}
				}
				histGraphics.Add(contour);

				// The parent record holds no value; its subrecords are the graphics collection,
				// then the AddSpace and ChangeName commands in that order, so the space exists
				// before it is renamed to the name the graphics select.
				CogRecord graphicRecord = new CogRecord(
					CogPixelMapTool.strHistogramStatsKey, // key
					typeof(CogImage8Grey), // type
					CogRecordUsageConstants.Result, // usage
					false, // skipRecordProcessing
					null, // value
					CogPixelMapTool.strHistogramStatsKey); // annotation

				CogRecord histogramRecord = new CogRecord(
					"HistogramGraphics", // key
					typeof(CogGraphicCollection), // type
					CogRecordUsageConstants.Result,
					false, // skipRecordProcessing
					histGraphics, // value
					"HistogramGraphics"); // annotation

				graphicRecord.SubRecords.Add(histogramRecord);

                CogRecord.DisplayMethod addSpaceCmd;
				addSpaceCmd = BuildHistogramAddSpaceCmd(invertedXfrm, "VisionProCognoidIsAddingASpecialName#HistogramSpace#");
				graphicRecord.SubRecords.Add(new CogRecord("AddHistogramSpaceNameCmd", typeof(CogRecord.DisplayMethod), CogRecordUsageConstants.Result, false, addSpaceCmd, "AddHistogramSpaceNameCmd"));

                CogRecord.DisplayMethod changeNameCmd;
				changeNameCmd = BuildHistogramChangeSpaceNameCmd("VisionProCognoidIsAddingASpecialName#HistogramSpace#", "_Histogram");
				graphicRecord.SubRecords.Add(new CogRecord("ChangeHistogramSpaceNameCmd", typeof(CogRecord.DisplayMethod), CogRecordUsageConstants.Result, false, changeNameCmd, "ChangeHistogramSpaceNameCmd"));

				return graphicRecord;
			}

			return null;
		}
		private CogRecord BuildHistogramRecord8(CogPixelMapHistogramStatResult result)
		{
			// 8-bit variant: mHistogram becomes a 256-entry grey-level array and the x axis always
			// spans 256 levels from origin 0, so no min-based scaling is needed.
			if (result != null && result.Histogram != null)
			{
				double maxNumInputPixel;

				CogGraphicCollection histGraphics = new CogGraphicCollection();
				int [] histogram = result.Histogram;
				int max = result.Maximum;
				int min = result.Minimum;

				double mean = result.Mean;
				int lowTail = result.LowTail;
				int highTail = result.HighTail;

				maxNumInputPixel = GetMaxNumPixels(result.Histogram);
				mHistogram = null;

				// Padding works as in the 16-bit case; min 10, max 12 and {4, 0, 6} fill levels 10
				// to 12 and leave the rest at 0.
				if (histogram.Length == 256)
				{
					// No transformation needed
					mHistogram = histogram;
				}
				else
				{
					mHistogram = new int[256];
					int i;
					for (i = 0; i < min; i++)
					{
						mHistogram[i] = 0;
					}
					int hislimit = max + 1;
					for (i = min; i < hislimit; i++)
					{
						mHistogram[i] = histogram[i - min];
					}
					for (; i < 256; i++)
					{
						mHistogram[i] = 0;
					}
				}

				CogTransform2DLinear xfrm = new CogTransform2DLinear();
				// The x scaling is fixed at 1; only the y scaling, −maxCount/256, depends on the
				// data. Example: a peak of 2560 pixels gives −10.
				xfrm.SetScalingsRotationsTranslation(1, -(maxNumInputPixel * (1.0 / 256.0)), 0.0, 0.0,
					0.0, 0.0);
				CogTransform2DLinear invertedXfrm = xfrm.Invert();

				CogCoordinateAxes axes = new CogCoordinateAxes();
				axes.DisplayMode = CogCoordinateAxesModeConstants.YAtOriginAngleXAxis;
				axes.SelectedSpaceName = "_Histogram";
				// The x axis always spans 268.8 levels (256 × 1.05), and the y axis 5% above the
				// peak count.
				axes.DisplayedScaleFactorX = 256 * 1.05;
				axes.DisplayedScaleFactorY = maxNumInputPixel * 1.05;
				axes.Color = CogColorConstants.Yellow;
				axes.OriginX = 0.0;
				axes.OriginY = 0.0;

				CogGraphicLabel label;
				
				label = axes.YAxisLabel;
				label.Text = "Number of Pixels";
				label.Alignment = CogGraphicLabelAlignmentConstants.BaselineLeft;
				label.Offset = 10;
				label.OffsetAngle = Math.PI / 2;
				label.Color = CogColorConstants.Yellow;

				label = axes.XAxisLabel;
				label.Text = "Grey-Level";
				label.Alignment = CogGraphicLabelAlignmentConstants.TopRight;
				label.Offset = -10;
				label.OffsetAngle = Math.PI / 2;
				label.Color = CogColorConstants.Yellow;

				histGraphics.Add(axes);
				Font font = label.Font;

				string strMaxPump;
				
                strMaxPump = String.Format("{0} ({1:G5})", "min", min);
                // min is widened to double once and reused for the first marker and the contour's
                // first point.
                double minAsDouble = min;
                AddMarker(strMaxPump, minAsDouble, maxNumInputPixel, 5, font, histGraphics, "_Histogram");

                strMaxPump = String.Format("{0} ({1:G5})", "lowTail", lowTail);
                AddMarker(strMaxPump, lowTail, maxNumInputPixel, 4, font, histGraphics, "_Histogram");

                strMaxPump = String.Format("{0} ({1:G5})", "mean", mean);
                AddMarker(strMaxPump, mean, maxNumInputPixel, 3, font, histGraphics, "_Histogram");

                strMaxPump = String.Format("{0} ({1:G5})", "highTail", highTail);
                AddMarker(strMaxPump, highTail, maxNumInputPixel, 2, font, histGraphics, "_Histogram");

                strMaxPump = String.Format("{0} ({1:G5})", "max", max);
                AddMarker(strMaxPump, max, maxNumInputPixel, 1, font, histGraphics, "_Histogram");

				// draw histogram
				CogGeneralContour contour = new CogGeneralContour();
				contour.SelectedSpaceName = "_Histogram";
				contour.Color = CogColorConstants.Yellow;
				
				// The contour reads the padded histogram by grey level at index min and, when min
				// equals max, at min + 1 if that index exists, otherwise using zero pixels.
				Cog3DVect2 firstPoint = new Cog3DVect2(minAsDouble, mHistogram[min]);
				if (max == min)
				{
					Cog3DVect2 secondPoint;
					secondPoint = new Cog3DVect2(min + 1, min + 1 < mHistogram.Length ? mHistogram[min + 1] : 0);
					contour.AddLineSegment(null, CogGeneralContourVertexConstants.Start, firstPoint.X, firstPoint.Y, CogGeneralContourVertexConstants.Start, secondPoint.X, secondPoint.Y);
				}
				else
				{
					Cog3DVect2 lastPoint;
					lastPoint = new Cog3DVect2(min + 1, mHistogram[min + 1]);
					contour.AddLineSegment(null, CogGeneralContourVertexConstants.Start, firstPoint.X, firstPoint.Y, CogGeneralContourVertexConstants.Start, lastPoint.X, lastPoint.Y);
					int j;
					for (j = min + 2; j < mHistogram.Length && j <= max; j++)
					{
						Cog3DVect2 curPoint = new Cog3DVect2(j, mHistogram[j]);
						contour.AddLineSegment(null, CogGeneralContourVertexConstants.Next, 0.0, 0.0, CogGeneralContourVertexConstants.Start, curPoint.X, curPoint.Y);
					}
				}
				histGraphics.Add(contour);

				// Same record layout as in BuildHistogramRecord16, keyed by strHistogramStatsKey
				// with no value of its own.
				CogRecord graphicRecord = new CogRecord(
					CogPixelMapTool.strHistogramStatsKey, // key
					typeof(CogImage8Grey), // type
					CogRecordUsageConstants.Result, // usage
					false, // skipRecordProcessing
					null, // value
					CogPixelMapTool.strHistogramStatsKey); // annotation

				CogRecord histogramRecord = new CogRecord(
					"HistogramGraphics", // key
					typeof(CogGraphicCollection), // type
					CogRecordUsageConstants.Result,
					false, // skipRecordProcessing
					histGraphics, // value
					"HistogramGraphics"); // annotation

				graphicRecord.SubRecords.Add(histogramRecord);

				// This puts a command into the display of the Operator Result graphics that 
				// generates a space definition rather than building a graphic that a user
				// would see.  It uses the reflection mechanism to cause the graphic to call the
				// specified object with the specified arguments.

				CogRecord.DisplayMethod addSpaceCmd;
				addSpaceCmd = BuildHistogramAddSpaceCmd(invertedXfrm, "VisionProCognoidIsAddingASpecialName#HistogramSpace#");
				graphicRecord.SubRecords.Add(new CogRecord ("AddHistogramSpaceNameCmd", typeof(CogRecord.DisplayMethod), CogRecordUsageConstants.Result, false, addSpaceCmd, "AddHistogramSpaceNameCmd"));

				// This puts a command into the display of the Operator Graphics that 
				// changes the name of the space in question.
				CogRecord.DisplayMethod changeNameCmd;
				changeNameCmd = BuildHistogramChangeSpaceNameCmd("VisionProCognoidIsAddingASpecialName#HistogramSpace#", "_Histogram");
				graphicRecord.SubRecords.Add(new CogRecord ("ChangeHistogramSpaceNameCmd", typeof(CogRecord.DisplayMethod), CogRecordUsageConstants.Result, false, changeNameCmd, "ChangeHistogramSpaceNameCmd"));

				return graphicRecord;
			}

			return null;
		}

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
		{
			// With disposing true, this tool's state is released first and the base is disposed in
			// finally, so it still runs if ReleaseResources throws; the false path touches only
			// the base.
			if (disposing)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					base.Dispose(true);
				}
			 }
			 else
			 {
				base.Dispose(false);
			 }
		}

		private void ReleaseResources()
		{
			// The cleanup runs only once: handlers are detached from the markers, RunParams and
			// Region before the references are dropped, so those objects stop calling into this
			// tool. mIsDisposed is set on every call, which makes the properties throw
			// ObjectDisposedException.
			if (!mIsDisposed) 
			{
				UnregisterReferencePoints();
				mCachedReferencePointsGraphics = null;
				if (mRunParams != null) 
				{
					mRunParams.Changed -= 
						new CogChangedEventHandler(RunParamsChanged);
				}
				mRunParams = null;

				if (mRegion != null) 
				{
					((ICogChangedEvent)(mRegion)).Changed -= 
						new CogChangedEventHandler(RegionChanged);
				}
				mRegion = null;
				mCachedRawFunctionGraphics = null;
				mCachedFinalFunctionGraphics = null;
				mCachedHistogramGraphics = null;
				mCachedLogHistogramGraphics = null;
				mCachedHistogram = null;
				mCachedLogHistogram = null;
				mInputImage = null;
				mOutputImage = null;
                mInputImage_LastRun = null;
                mRegion_LastRun = null;
			}
			mIsDisposed = true;
		}
	}
    
}
