using System;
using Cognex.VisionPro;
using System.ComponentModel;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.ColorSegmenter.Implementation;
using Cognex.VisionPro.ColorSegmenter.Implementation.Resources;


namespace Cognex.VisionPro.ColorSegmenter
{
	/// <summary>
	/// This class provides tool level access to the CogColorSegmenter operator. 
    /// This class encapsulates all of the classes required to 
	/// perform a color image segmentation.
	/// </summary>
	[Editor("Cognex.VisionPro.ColorSegmenter.CogColorSegmenterEditV2, Cognex.VisionPro.ColorSegmenter.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	[Serializable]
	[CogDocSummary("This class provides tool level access to the CogColorSegmenter operator. This class encapsulates all of the classes required to perform a color image segmentation.")]
	[CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
	[CogDefaultToolOutputTerminal(0, "Result", "Result")]
	public class CogColorSegmenterTool : CogToolBase
	{
		#region Constructors
		/// <summary>
		/// Construct a default CogColorSegmenterTool object.
		/// </summary>
		[CogDocSummary("Construct a default CogColorSegmenterTool object.")]
		public CogColorSegmenterTool() : base()
		{
			pInputImage = null;
			pResult = null;
			// Last run Record Cache
			pInputImage_LastRun = null;
			pRegion_LastRun = null;

			pRegion = null;
			overlayColor = CogColorConstants.Green;
		
			// The flag turns true only after every step has succeeded. Any exception before that
			// disposes the partly built object in the finally block.
			bool creatingObject = false;
			try
			{
				pRunParams = new CogColorSegmenter();

				CurrentRecordEnable_ = (int)CogColorSegmenterCurrentRecordConstants.InputImage | (int)CogColorSegmenterCurrentRecordConstants.Region;
				LastRunRecordEnable_ = (int)CogColorSegmenterLastRunRecordConstants.All;
				LastRunRecordDiagEnable_ = (int)CogColorSegmenterLastRunRecordDiagConstants.InputImageByReference;
                LastRunLastRunRecordDiagEnable_ = (int)CogColorSegmenterLastRunRecordDiagConstants.InputImageByReference;

				creatingObject = true;
			}
			finally
			{
				if (! creatingObject)
					Dispose(true);
			}
		}

        protected CogColorSegmenterTool(System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext ctxt) : base (info, ctxt)
        {
			bool inInitSerializationFrame = false;
            try
            {
				// this clears the bits for the cleanup record enables
				CurrentRecordEnable_ &= ~((int) CogColorSegmenterCurrentRecordConstants.CleanupRegion | (int) CogColorSegmenterCurrentRecordConstants.CleanupPointMarker);

                inInitSerializationFrame = true;
            }
			finally 
			{
                if (! inInitSerializationFrame)
					Dispose(true);
			}
        }

		/// <summary>
		/// Construct a deep copy of the supplied CogColorSegmenterTool object.
		/// </summary>
		/// <param name="other">
		/// The <c>CogColorSegmenterTool</c> object to be copied. May not be <c>NULL</c>.
		/// </param>
		/// <exception cref="System.NullReferenceException"> 
		/// If <paramref name="other"/> is <c>NULL</c>. 
		/// </exception>
		[CogDocParam("other", "The CogColorSegmenterTool object to be copied. May not be NULL.")]
		[CogDocSummary("Construct a deep copy of the supplied CogColorSegmenterTool object.")]
		[CogDocException("T:System.NullReferenceException", "If <paramref name=\"other\"/>t is NULL.")]
		public CogColorSegmenterTool(CogColorSegmenterTool other) : base(other)
		{
			pInputImage = null;
			pResult = null;
			// Last run Record Cache
			pInputImage_LastRun = null;
			pRegion_LastRun = null;

			pRegion = null;
			overlayColor = CogColorConstants.Green;

			
			// As in the default constructor, an exception during the copy disposes this instance
			// before the exception propagates.
			bool creatingObject = false;
			try
			{
				// The check runs after base(other) has already been called with the same argument.
				if(other == null)
				{
					throw(new System.ArgumentNullException("other"));
				}

				// Perform deep copies
				pRunParams = new CogColorSegmenter(other.pRunParams);

				if(other.pInputImage != null)
				{
					// The pixels are copied, so the two tools never share an input image.
					pInputImage = other.pInputImage.Copy(CogImageCopyModeConstants.CopyPixels);
				}
				if (other.pRegion != null)
				{
					// A region that cannot be cloned fails the whole copy instead of being shared
					// between the tools.
					ICloneable iClone = other.pRegion as ICloneable;
					if (iClone == null)
						throw(new InvalidOperationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogResourceKeys),"RkCogOperatorInvalidRegionException")));

					// If Clone returns something that is not an ICogRegion, the copy ends up with
					// no region.
					pRegion = iClone.Clone() as ICogRegion;
				}

				// This replaces the Green default set above.
				overlayColor = other.overlayColor;

				if(other.pResult != null)
				{
					pResult = other.pResult.Copy(CogImageCopyModeConstants.CopyPixels);
				}

				// Copy Last Run Record Fields
				if(other.pInputImage_LastRun != null)
				{
					pInputImage_LastRun = other.pInputImage_LastRun.Copy(CogImageCopyModeConstants.CopyPixels);
				}
				if (other.pRegion_LastRun != null)
				{
					System.ICloneable iClone = other.pRegion_LastRun as System.ICloneable;
					if (iClone == null)
						throw(new System.InvalidOperationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogResourceKeys),"RkCogOperatorInvalidRegionException")));

					pRegion_LastRun = iClone.Clone() as ICogRegion;
				}

				creatingObject = true;
			}
			finally
			{
				if (! creatingObject)
					Dispose(true);
			}
		}

		/// <summary>
		/// Construct a deep copy of the supplied CogColorSegmenterTool object.
		/// </summary>
		protected override object Clone()
		{
            return new CogColorSegmenterTool(this);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the run parameters.
		/// </summary>
		/// <value>
		/// The run parameters
		/// </value>
		[CogFilterThreshold(CogFilterThresholdConstants.Volatile)]
		[CogDocSummary("Gets or sets the ColorSegmenter object for the run parameters. This embodies all the color ranges for segmentation.")]
		[CogDocValue("The run parameters")]
		[CogDocEvent(typeof(ICogChangedEvent),"Changed","Fires when this property changes.")]
        public CogColorSegmenter RunParams
		{
			get
			{
				return(pRunParams);
			}
			set
			{
				// This is a reference comparison. Assigning the same object again raises no
				// Changed event, and null is accepted here but makes Run throw.
				if(pRunParams != value)   
				{
					pRunParams = value;
					OnChanged(SfRunParams);
				}
			}
		}

		/// <summary>
		/// Gets or sets the input image.
		/// </summary>
		/// <value>
		/// The input image
		/// </value>
		[CogFilterThreshold(CogFilterThresholdConstants.Essential)]
		[CogDocSummary("Gets or sets the input image used to perform color segmentation.")]
		[CogDocValue("The input image")]
		[CogDocEvent(typeof(ICogChangedEvent),"Changed","Fires when this property changes.")]
		public CogImage24PlanarColor InputImage
		{
			get
			{
				return(pInputImage);
			}
			set
			{
				// A reference comparison, as in RunParams, so only a different object raises
				// Changed.
				if(pInputImage != value)   
				{
					pInputImage = value;
					OnChanged(SfInputImage | 1L);
				}
			}
		}

		/// <summary>
		/// Gets or sets the region on the input image upon which to perform color segmentation.
		/// </summary>
		/// <value>
		/// The region. If it is empty, segmentation will be performed on the whole input image.
		/// </value>
		/// <remarks>
		/// The pixel aligned bounding box of the region is used to specify the portion of the input
		/// image for segmentation.  If Region is NULL, the whole InputImage is used.
		/// </remarks>
		[CogFilterThreshold(CogFilterThresholdConstants.Essential)]
		[CogDocSummary("Gets or sets the region on the InputImage that will be used to perform color segmentation.")]
		[CogDocValue("The region. If it is empty, segmentation will be performed on the whole InputImage.")]
		[CogDocEvent(typeof(ICogChangedEvent),"Changed","Fires when this property changes.")]
		[CogDocRemarks("The pixel aligned bounding box of the region is used to specify the portion of the input image for segmentation. If Region is NULL, the whole InputImage is used")]
		public ICogRegion Region
		{
			get
			{
				return(pRegion);
			}
			set
			{
				if (pRegion != value)
				{
					pRegion = value;
					OnChanged(SfRegion | 1L);
				}
			}
		}

		/// <summary>
		/// Gets or sets the overlay color which is used for creating the overlay graphic upon the last input image.
		/// </summary>
		/// <value>
		/// The overlay color
		/// </value>
		[CogDocSummary("Gets or sets the overlay color which is used for creating the overlay graphic upon the last input image.")]
		[CogDocValue("The overlay color")]
		[CogDocEvent(typeof(ICogChangedEvent),"Changed","Fires when this property changes.")]
		public CogColorConstants OverlayColor
		{
			get
			{
				return(overlayColor);
			}
			set
			{
				if (overlayColor != value)
				{
					overlayColor = value;
					OnChanged(SfOverlayColor | 2L);
				}
			}
		}

		/// <summary>
		/// Gets the result from the last invocation of the Run method.
		/// </summary>
		/// <value>
		/// The resulting segment image
		/// </value>
		[CogFilterThreshold(CogFilterThresholdConstants.Essential)]
		[CogDocSummary("Gets the result from the last invocation of the Run method. A new instance of CogImage8Grey is created for each segmentation.")]
		[CogDocValue("The resulting segment image")]
		public CogImage8Grey Result
		{
			get
			{
				return(pResult);
			}
		}
		#endregion

		#region public Protected Properties
		private const long Sf0 = 32L;
		public const long SfLastRunRecordEnable = 32L;
		public const long SfLastRunRecordDiagEnable = 64L;
		public const long SfCurrentRecordEnable = 128L;


		// These are the SerializeFlags (Sf) for this class
		public const long SfRunParams         = 256L;
		/// <summary>
		/// The Sf values are distinct powers of two so that they can be ORed together in one
		/// OnChanged call.
		/// </summary>
		public const long SfInputImage        = 512L;
		public const long SfResult            = 1024L;
		public const long SfOverlayColor      = 2048L;
		public const long SfRegion            = 4096L;
		protected const long SfNextSf         = 8192L;    // next available

		/// <summary>
		/// Enable creation of records by bitwise ORing the appropriate <c>CogColorSegmenterCurrentRecordConstants</c>.
		/// </summary>
		/// <value>
		/// This read/write property is a bitwise combination of CogColorSegmenterCurrentRecordConstants. Options include None, InputImage, Region, All.
		/// </value> 
		[CogDocSummary("Enable creation of records by bitwise ORing the appropriate CogColorSegmenterCurrentRecordConstants.")]
		[CogDocValue("This read/write property is a bitwise combination of CogColorSegmenterCurrentRecordConstants. Options include None, InputImage, Region, All.")]
		[CogDocEvent(typeof(ICogChangedEvent),"Changed","Fires when this property changes.")]
		public CogColorSegmenterCurrentRecordConstants CurrentRecordEnable
		{
			get
			{
				return (CogColorSegmenterCurrentRecordConstants)CurrentRecordEnable_;
			}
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
		/// Enable creation of records by bitwise ORing the appropriate <c>CogColorSegmenterLastRunRecordConstants</c>.
		/// </summary>
		/// <value>
		/// This read/write property is a bitwise combination of CogColorSegmenterLastRunRecordConstants. Options include None, SegmentImage, Overlay, All.
		/// </value> 
		[CogDocSummary("Enable creation of records by bitwise ORing the appropriate CogColorSegmenterLastRunRecordConstants.")]
		[CogDocValue("This read/write property is a bitwise combination of CogColorSegmenterLastRunRecordConstants. Options include None, SegmentImage, Overlay, All.")]
		[CogDocEvent(typeof(ICogChangedEvent),"Changed","Fires when this property changes.")]
		public CogColorSegmenterLastRunRecordConstants LastRunRecordEnable
		{
			get
			{
				return (CogColorSegmenterLastRunRecordConstants)LastRunRecordEnable_;
			}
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
		/// Enable creation of records by bitwise ORing the appropriate <c>CogColorSegmenterLastRunRecordDiagConstants</c>.
		/// </summary>
		/// <value>
		/// This read/write property is a bitwise combination of CogColorSegmenterLastRunRecordDiagConstants. Options include None, InputImageByReference, InputImageDeepCopy,  All.
		/// </value> 
		[CogDocSummary("Enable creation of records by bitwise ORing the appropriate CogColorSegmenterLastRunRecordDiagConstants.")]
		[CogDocValue("This read/write property is a bitwise combination of CogColorSegmenterLastRunRecordDiagConstants. Options include None, InputImageByReference, InputImageDeepCopy,  All.")]
		[CogDocEvent(typeof(ICogChangedEvent),"Changed","Fires when this property changes.")]
		public CogColorSegmenterLastRunRecordDiagConstants LastRunRecordDiagEnable
		{
			get
			{
				return (CogColorSegmenterLastRunRecordDiagConstants)LastRunRecordDiagEnable_;
			}
			set
			{
				if ((int)value != LastRunRecordDiagEnable_)
				{
					LastRunRecordDiagEnable_ = (int)value;
					OnChanged(SfLastRunRecordDiagEnable);
				}
			}
		}

		// Record name strings created as constant
		private static string strInputImageKey = "InputImage";
		private static string strColorRegionKey = "ColorRegion";
		private static string strRegionKey = "Region";
		private static string strPointMarkerKey = "PointMarker";
		private static string strSegmentImageKey = "SegmentImage";
		private static string strOverlayKey = "Overlay";

		/// <summary>
		/// Creates a record containing the input to the operator on which this result is based.
		/// </summary>
		/// <param name="newRecord">
		/// The record to which sub-records are to be added.
		/// </param>
		/// <param name="currentRecordEnable">
		/// This fine-tunes which records are to be generated (e.g., creation of a record containing
		/// the input image and etc.). It is a bitwise combination of <c>CogColorSegmenterCurrentRecordConstants</c>.
		/// </param>
		protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
		{
			// Every current sub-record hangs under the input image record, so with the InputImage
			// bit clear nothing at all is added.
			if((currentRecordEnable & (int)CogColorSegmenterCurrentRecordConstants.InputImage) != 0)
			{ 
				CogRecord sr = new CogRecord(
					strInputImageKey,
					typeof(Cognex.VisionPro.CogImage24PlanarColor),
					CogRecordUsageConstants.Diagnostic,
					false, // noSynthesisCaching,
					pInputImage,
					CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkStrInputImage));
				newRecord.SubRecords.Add(sr);

				if((currentRecordEnable & (int)CogColorSegmenterCurrentRecordConstants.CleanupRegion) != 0)
				{
					// A missing UserData entry, or one of the wrong type, is skipped silently.
					if(UserData.Contains("RegionForCreatingColor"))
					{
						ICogRegion cr = UserData["RegionForCreatingColor"] as ICogRegion;
						if(cr != null)
						{
							CogRecord r = new CogRecord(
								strColorRegionKey,
								typeof(ICogGraphicInteractive),
								CogRecordUsageConstants.MeasuredGeometry,
								true, // noSynthesisCaching,
								cr,
								CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkStrColorRegion)
								);
							
							sr.SubRecords.Add(r);
						}
					}
				}
				if((currentRecordEnable & (int)CogColorSegmenterCurrentRecordConstants.CleanupPointMarker) != 0)
				{
					if(UserData.Contains("PointMarkerForCreatingColor"))
					{
						CogPointMarker cr = UserData["PointMarkerForCreatingColor"] as CogPointMarker;
						if(cr != null)
						{
							CogRecord r = new CogRecord(
								strPointMarkerKey,
								cr.GetType(),
								CogRecordUsageConstants.MeasuredGeometry,
								true, // noSynthesisCaching,
								cr,
								CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkStrPointMarker)
								);
							
							sr.SubRecords.Add(r);
						}
					}
				}
				// The region record needs both a non-null region and the Region bit.
				if(pRegion != null && (currentRecordEnable & (int)CogColorSegmenterCurrentRecordConstants.Region) != 0)
				{
					ICogRegion rgn = pRegion;
					CogRecord sr2 = new CogRecord(strRegionKey, rgn.GetType(), CogRecordUsageConstants.MeasuredGeometry, 
						true, // noSynthesisCaching,
						rgn, 
						CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkStrRegion)
						);
					sr.SubRecords.Add(sr2);
				}
			}
		}

		/// <summary>
		/// Creates a record containing the results generated by the operator.
		/// </summary>
		/// <param name="newRecord">
		/// The record to which sub-records are to be added.
		/// </param>
		/// <param name="lastRunRecordEnable">
		/// This fine-tunes which records are to be generated (e.g., creation of a record containing
		/// the input image and etc.). It is a bitwise combination of <c>CogColorSegmenterLastRunRecordConstants</c>.
		/// </param>
		/// <param name="lastRunRecordDiagEnable">
		/// This also is bitwise combination of <c>CogColorSegmenterLastRunRecordDiagConstants</c>.
		/// </param>
		/// <exception cref="Cognex.VisionPro.Exceptions.CogRecordAlreadyOwnedException">
		/// <c>newRecord</c> already is owned by another record.
		/// </exception>
		protected override void InternalCreateLastRunRecord
			(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
		{
			bool doInputImageRecord = false;
			bool doRegionDiagRecord = false;
			bool doOverlayRecord = false;
	
			// DiagRecord section
			ICogRecord subRecord;
			CogColorSegmenterLastRunRecordDiagConstants diagEnable = (CogColorSegmenterLastRunRecordDiagConstants)lastRunRecordDiagEnable;

			if((diagEnable & CogColorSegmenterLastRunRecordDiagConstants.InputImageByReference) != 0) doInputImageRecord = true;
			if((diagEnable & CogColorSegmenterLastRunRecordDiagConstants.InputImageDeepCopy) != 0) doInputImageRecord = true;
			// Bit value 4 of the diag enable gates the region sub-record. It is the same bit
			// CacheLastRunData tests before caching the region.
			if((lastRunRecordDiagEnable >> 2 & 1) != 0) doRegionDiagRecord = true;

			// LastRunRecord section
			if (doInputImageRecord && ((lastRunRecordEnable & (int)CogColorSegmenterLastRunRecordConstants.Overlay) != 0))
			{
				doOverlayRecord = true;
			}

			bool hasRun = pInputImage_LastRun != null;

			bool hasRegion = pRegion_LastRun != null;

			// end setting preConditions

			bool tool_record = false;
			if((lastRunRecordEnable & (int)CogColorSegmenterLastRunRecordConstants.SegmentImage) != 0) tool_record = true;
			CogImage8Grey segmentImage = pResult as CogImage8Grey;
			
			CogRecord inputImageRecord;
			if (doInputImageRecord)
			{
				// This record is added whenever a diag flag asks for it, even if no run has cached
				// an image. In that case its content is null.
				inputImageRecord = new CogRecord(
					strInputImageKey,
					typeof(Cognex.VisionPro.CogImage24PlanarColor),
					CogRecordUsageConstants.Result,
					false, // noSynthesisCaching,
					pInputImage_LastRun,
					CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkStrInputImage));
				newRecord.SubRecords.Add(inputImageRecord);

				// hasRegion can only be true after a run that cached an image, so this test
				// rejects records built before any run.
				if (hasRun && doRegionDiagRecord && hasRegion)
				{
					ICogRegion rgn = pRegion_LastRun;
					subRecord = new CogRecord(strRegionKey, rgn.GetType(), CogRecordUsageConstants.MeasuredGeometry,
						false, // noSynthesisCaching,
						rgn, 
						CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkStrRegion)
						);
					inputImageRecord.SubRecords.Add(subRecord);
				}
				// A null result or a null collection from CreateOverlay simply leaves out the
				// overlay sub-record.
				if((pResult != null) && doOverlayRecord)
				{					
					CogGraphicCollection cgc = CreateOverlay();
					if (cgc != null)
					{
						inputImageRecord.SubRecords.Add(new CogRecord(strOverlayKey,typeof(CogGraphicCollection),CogRecordUsageConstants.Result,false,cgc,CogLocalizer.GetString(typeof(CogColorSegmenterResourceKeys), CogColorSegmenterResourceKeys.RkStrOverlay)));
					}
				}
			}

			if (tool_record)
			{
				// don't need more subrecords for tool_record, don't add segmentimage's references
				// so the file size doesn't double when saving segmented image. If the references were added, 
				// we'd be saving two copies of the image when we save just one.
				CogRecord notMeantToMaterialize = new CogRecord(strSegmentImageKey,typeof(CogImage8Grey),CogRecordUsageConstants.ToolSpecific,false,segmentImage,CogLocalizer.GetString(typeof(CogColorSegmenterResourceKeys), CogColorSegmenterResourceKeys.RkStrSegmentImage));
				// This record is added whenever the SegmentImage bit is set, even if no result
				// exists yet and segmentImage is null.
				newRecord.SubRecords.Add(notMeantToMaterialize);
			}
		}
		#endregion

		#region protected Methods
		/// <summary>
		/// 
		/// Runs the tool.  See <see cref= "ICogTool.Run">ICogTool.Run</see>.  
		/// </summary>
		/// <exception cref="Cognex.VisionPro.Exceptions.CogOperatorNoInputImageException">
		/// No input image has been set.
		/// </exception>
		/// <exception cref="Cognex.VisionPro.Exceptions.CogToolNoOperatorException">
		/// No operator has been set.
		/// </exception>
		protected override CogToolResultConstants InternalRun(ref string message)
		{
			
			// The old result is dropped before the input checks, so a run that throws leaves
			// Result null rather than stale.
			if (pResult != null)
			{
				pResult = null;
				OnChanged(SfResult);
			}

			// The last-run cache is also cleared before anything can throw. A failed run therefore
			// leaves no cached input or region behind.
			ClearLastRunCache();
			OnChanged(2L);

			CogImage24PlanarColor Image = pInputImage;
			if(Image == null)
				throw(new CogOperatorNoInputImageException());

			CogColorSegmenter tool = pRunParams;
			if (tool == null)
				throw ( new CogToolNoOperatorException() );

			// A null pRegion is passed through as is, and Execute then works on the whole input
			// image.
			pResult = tool.Execute(Image,pRegion);

			OnChanged(SfResult);

			// Cache the input in a Last Run Record Cache if required

			CacheLastRunData();

			// Every run that returns normally is reported as Accept. Failures surface only as
			// exceptions.
			return(CogToolResultConstants.Accept);
		}
		#endregion
		#region Private Methods
		private CogGraphicCollection CreateOverlay()
		{
			CogImage8Grey image = pResult;
			if (image == null)
				return null;

			CogMaskGraphic mask_graphic = new CogMaskGraphic();

			// Create the transparency map
			for( int loop = 0, trans = 0 ; trans < 256 * 50 ; ++loop, trans += 50 )
			{
				mask_graphic.SetTransparencyMap((byte)loop, 
					(CogMaskGraphicTransparencyConstants)(100 - trans / 255)
					);
			}

			// Set the non segmented color to transparent.
			mask_graphic.Color = CogColorConstants.Transparent;
			// Grey value 0 means not segmented and stays invisible. Values 1 to 255 all show in
			// the overlay colour, whatever their actual level.
			mask_graphic.SetColorMap(0, CogColorConstants.Transparent);
			// Set all of the segmented values to the overlay color (assumes no fine tuning is used on it).
			// Note that this means that the pixel values will be overwritten with "virtual" values on the display..
			// This is by design - it provides a better visual to interpret the operator's output.

			for( int loop = 1 ; loop < 256 ; ++loop )
				mask_graphic.SetColorMap((byte)loop, overlayColor);

			// This check runs only in debug builds. Release builds go on without it.
			System.Diagnostics.Debug.Assert(image.GetTransform("#", image.SelectedSpaceName) != null);

			// set the image first so that it can conform to the proper size
			mask_graphic.Image = image;

			// Without a cached input the offsets keep their defaults, and the mask is drawn from
			// the image origin.
			if (pInputImage_LastRun != null)
			{  
				double inputZeroX, inputZeroY, imageZeroX, imageZeroY;
				image.GetTransform( image.SelectedSpaceName, "#" ).MapPoint( 0.0, 0.0, out imageZeroX, out imageZeroY );
				// The result's (0,0) is mapped through the result's own transform and then the
				// last input's transform. This places the mask on the input at the sub-area that
				// was segmented, which matters when a region limited the run.
				pInputImage_LastRun.GetTransform("#", pInputImage_LastRun.SelectedSpaceName ).MapPoint( imageZeroX, imageZeroY, out inputZeroX, out inputZeroY );
				mask_graphic.OffsetX = global::Module1.cfRound( inputZeroX );
				// Offsets are rounded to whole pixels and clamped so that the mask never starts
				// left of or above the input's origin.
				if (mask_graphic.OffsetX < 0) mask_graphic.OffsetX = 0;
				mask_graphic.OffsetY = global::Module1.cfRound( inputZeroY );
				if (mask_graphic.OffsetY < 0) mask_graphic.OffsetY = 0;
			}	

			CogGraphicCollection new_list = new CogGraphicCollection();
			new_list.Add(mask_graphic);

			return ( new_list );
		}

		private void ClearLastRunCache()
		{
			pInputImage_LastRun = null;
			pRegion_LastRun = null;
		}

		private void CacheLastRunData()
		{
			int diag = LastRunRecordDiagEnable_;
			// Only the low three bits of the diag enable are read here: value 2 sets noOwnerCheck,
			// value 1 sets noReference and value 4 sets copyInspectionLocalized.
			bool noOwnerCheck = ( diag >> 1 & 1 ) != 0;
			bool noReference = (diag & 1) != 0;
			bool copyInspectionLocalized = ( diag >> 2 & 1 ) != 0;

			bool tosave = true;
			// With no input image, or neither bit 1 nor bit 2 set, no image is cached and tosave
			// blocks the region cache below.
			if (pInputImage == null) tosave = false;
			else if (noOwnerCheck)
			{
				// Bit value 2 takes precedence over bit value 1. When both are set, a pixel copy
				// is cached rather than the live input reference.
				pInputImage_LastRun = pInputImage.Copy(CogImageCopyModeConstants.CopyPixels);
			}
			else if (noReference)
			{
				// This shares the caller's image, so later changes to its pixels show up in the
				// last-run record.
				pInputImage_LastRun = pInputImage;
			}
			else tosave = false;

			// The region is cached only when bit 4 is set, a region exists and an input image was
			// cached. A region is therefore never kept without its image.
			if (copyInspectionLocalized)
			{
				// copy the input globalized but as a parent to the localized region
				// used by inspections that cache inspections
				ICogRegion region = pRegion;
				if(region != null && tosave)
				{
					// The clone is made against the live input image, not the cached copy, and is
					// drawn in DarkGreen.
					pRegion_LastRun = CogToolUtility.CloneRegionForInspectionRecord(region, pInputImage, CogColorConstants.DarkGreen);
				}
			}
		}
		#endregion

		#region private instance fields
		#region private serialized fields
		private CogColorSegmenter pRunParams;

		[CogSerializationOptionsAttribute(CogSerializationOptionsConstants.NotSerialized)]
		private CogImage24PlanarColor pInputImage;
		[CogSerializationOptionsAttribute(CogSerializationOptionsConstants.LastRunRecordOnly)]
		private CogImage8Grey pResult;
 
		[CogSerializationOptionsAttribute(CogSerializationOptionsConstants.LastRunRecordOnly)]
		private CogImage24PlanarColor pInputImage_LastRun; 
		[CogSerializationOptionsAttribute(CogSerializationOptionsConstants.LastRunRecordOnly)] 
		private ICogRegion pRegion_LastRun;

		private ICogRegion pRegion;
		
		/// <summary> The color which is to be used in overlaying upon the segmented image. </summary>
		private CogColorConstants overlayColor;
		#endregion

		#endregion
	}
}
