using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;

using Cognex.VisionPro.ColorExtractor.Resources;


namespace Cognex.VisionPro.ColorExtractor
{
	/// <summary>
	/// Use <see cref="Cognex.VisionPro.ColorExtractor.CogColorExtractorTool"/> to extract a grey
	/// scale image from a color image by looking for color similarities within the specified color
	/// image, region of interest, input image mask and a color model.
	/// </summary>
	[CogDefaultToolInputTerminalAttribute(0, "InputImage", "InputImage")]
	[CogDefaultToolOutputTerminalAttribute(0, "Results.OverallResult.GreyscaleImage", "Results.OverallResult.GreyscaleImage")]
	[CogDefaultToolOutputTerminalAttribute(1, "Results.OverallResult.PixelCount", "Results.OverallResult.PixelCount")]
	[Serializable()]
	[Editor("Cognex.VisionPro.ColorExtractor.CogColorExtractorEditV2, Cognex.VisionPro.ColorExtractor.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public partial class CogColorExtractorTool : CogToolBase
	{
		#region Private consts

		// Private serialization flag.
		private const long Sf0							= 32L;
		// Color extractor criteria member flags.
		public const long SfLastRunRecordEnable			= Sf0			<< 0;
		/// <summary>
		/// Each flag doubles the one before, starting from Sf0 = 32, so the three record-enable
		/// flags are 32, 64 and 128. Together with the member flags below, no tool flag overlaps
		/// the two low state flags.
		/// </summary>
		public const long SfLastRunRecordDiagEnable		= SfLastRunRecordEnable << 1;
		public const long SfCurrentRecordEnable			= SfLastRunRecordDiagEnable << 1;

		// Member variables serialization flag.
		public const long SfPattern						= SfCurrentRecordEnable << 1;
		/// <summary>
		/// SfPattern is 256, SfRunParams is 512, SfInputImage is 1024, SfRegion is 2048 and
		/// SfResults is 4096. Inserting a flag in the middle of the chain shifts every flag after
		/// it, SfNextSf included.
		/// </summary>
		public const long SfRunParams					= SfPattern << 1;
		public const long SfInputImage					= SfRunParams << 1;
		public const long SfRegion						= SfInputImage << 1;
		public const long SfResults						= SfRegion << 1;
		// The next serialization can continue from this flag.
		protected const long SfNextSf					= SfResults << 1;

		// Base state flags raised when the current or last run record changes.
		private const long SfCurrentRecordChanged		= 1L;
		/// <summary>
		/// These base state flags, 1 and 2, sit below Sf0 so they can be OR-ed with any member flag
		/// in a single OnChanged call.
		/// </summary>
		private const long SfLastRunRecordChanged		= 2L;
		#endregion

		#region Private members

		////////////////////////
		// Object members
		////////////////////////

		[NonSerialized()]
		private bool							mIsDisposed;

		// Tool data
		private CogColorExtractorPattern		mPattern;
		private CogColorExtractorRunParams		mRunParams;
		[CogSerializationOptions(CogSerializationOptionsConstants.InputImages)]
		private CogImage24PlanarColor			mInputImage;
		private ICogRegion						mRegion;
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)]
		private CogColorExtractorResults		mResults;

		////////////////////////
		// Last run object
		////////////////////////
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)]
		private CogImage24PlanarColor			mInputImage_LastRun;
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)]
		private ICogRegion						mRegion_LastRun;
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)]
		private CogMaskGraphic					mInputImageMaskGraphic_LastRun;
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)]
		private CogImage8Grey					mOverallGreyscaleImage_LastRun;
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)]
		private CogImage24PlanarColor			mOverallColorImage_LastRun;
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)]
		private Hashtable						mGroupGreyscaleImages_LastRun;
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)]
		private Hashtable						mGroupColorImages_LastRun;

		////////////////////////
		// Record key strings
		////////////////////////
		private static string strInputImageKey = "InputImage";
		private static string strRegionKey = "Region";
		private static string strInputImageMaskKey = "InputImageMask";
		private static string strOverallGreyscaleImageKey = "OverallGreyscaleImage";
		private static string strOverallColorImageKey = "OverallColorImage";
		private static string strGroupGreyscaleImageKey = "GroupGreyscaleImage{0}";
		private static string strGroupColorImageKey = "GroupColorImage{0}";

		#endregion

		#region Constructors, deserializer, destructors
		/// <summary>
		/// Serialization constructor.
		/// </summary>
		/// <param name="Info"></param>
		/// <param name="Ctxt"></param>
		protected CogColorExtractorTool(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
		{
			// The flag becomes true only when every step succeeds. On an exception, the finally
			// block disposes the half-built base object before the exception moves on.
			bool CallDispose = false;

			try
			{
				// Hook run parameters events
				HookRunParamsEvents();

				// Older or partial streams may carry no group tables. Creating them here keeps the
				// Clear and Add calls in later runs from hitting null.
				if(mGroupGreyscaleImages_LastRun == null)
				{
					mGroupGreyscaleImages_LastRun = new Hashtable();
				}
				if(mGroupColorImages_LastRun == null)
				{
					mGroupColorImages_LastRun = new Hashtable();
				}

				CallDispose = true;
			}
			finally
			{
				if(CallDispose == false)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public CogColorExtractorTool() 
		{

			// Initialize private members
			mIsDisposed = false;

			// Every field starts null. If construction throws partway, the dispose path can still
			// test each field.
			mPattern = null;
			mRunParams = null;
			mInputImage = null;
			mRegion = null;
			mResults = null;
			mInputImage_LastRun = null;
			mRegion_LastRun = null;
			mInputImageMaskGraphic_LastRun = null;
			mOverallGreyscaleImage_LastRun = null;
			mOverallColorImage_LastRun = null;
			mGroupGreyscaleImages_LastRun = null;
			mGroupColorImages_LastRun = null;

     
		    // Exception management
			bool CallDispose = false;

			//Use try-finally to ensure that resources are cleaned up in case of exception
			try
			{
				// Create the pattern with a default color group.
				mPattern = new CogColorExtractorPattern();

				CogColorExtractorColorGroup CEDG = new CogColorExtractorColorGroup();
	            // The default group is named from a localized format string, using the current
	            // group count (0 here) as its number.
	            CEDG.Name = string.Format(CogLocalizer.GetString(typeof(CogColorExtractorResourceKeys), CogColorExtractorResourceKeys.RkDefaultGroupName), mPattern.ColorModel.Count);
		        mPattern.ColorModel.Add(CEDG);
	
				// Create run parameters.
				mRunParams = new CogColorExtractorRunParams();

		
				// Hook run parameters events
				HookRunParamsEvents();



				// Init serialized members
				mGroupGreyscaleImages_LastRun = new Hashtable();
				mGroupColorImages_LastRun = new Hashtable();

				// Init current record enable flags
				CurrentRecordEnable_ = (int)(CogColorExtractorCurrentRecordConstants.InputImage |
					CogColorExtractorCurrentRecordConstants.Region |
					CogColorExtractorCurrentRecordConstants.InputImageMask);
				
				// By default only the overall images are kept from a run; the per-group images are
				// not.
				LastRunRecordEnable_ = (int)(CogColorExtractorLastRunRecordConstants.OverallGreyscaleImage |
					CogColorExtractorLastRunRecordConstants.OverallColorImage);
				LastRunRecordDiagEnable_ = (int)(
					CogColorExtractorLastRunRecordDiagConstants.InputImageByReference |
					CogColorExtractorLastRunRecordDiagConstants.Region |
					CogColorExtractorLastRunRecordDiagConstants.InputImageMask);

				// This second copy of the diag enable flags is a member of the base class. It is
				// set to the same default combination as LastRunRecordDiagEnable_.
				LastRunLastRunRecordDiagEnable_ = (int)(
					CogColorExtractorLastRunRecordDiagConstants.InputImageByReference |
					CogColorExtractorLastRunRecordDiagConstants.Region |
					CogColorExtractorLastRunRecordDiagConstants.InputImageMask);

				CallDispose = true;
			}
			finally
			{
				if(CallDispose == false)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Both branches run DisposeHelper first and then pass the same flag on to the base class.
		/// The finally blocks ensure the base class is disposed even if the helper throws.
		/// </summary>
		protected override void Dispose(bool Disposing)
		{
			if(Disposing == true)
			{
				try
				{
					DisposeHelper(Disposing);
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					DisposeHelper(Disposing);
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		private void DisposeHelper(bool Disposing)
		{
			// The guard makes a second dispose call a no-op, since the group tables are already
			// null by then and Clear would throw.
			if(mIsDisposed == false)
			{
				mPattern = null;

				// Unhook run parameters events
				UnHookRunParamsEvents();

				mRunParams = null;

				mInputImage = null;
				mRegion = null;

				mResults = null;

				mInputImage_LastRun = null;
				mRegion_LastRun = null;
				mInputImageMaskGraphic_LastRun = null;
				mOverallGreyscaleImage_LastRun = null;
				mOverallColorImage_LastRun = null;

				// The tables are emptied before they are released, so any other holder of the same
				// table does not keep the cached images.
				mGroupGreyscaleImages_LastRun.Clear();
				mGroupGreyscaleImages_LastRun = null;

				mGroupColorImages_LastRun.Clear();
				mGroupColorImages_LastRun = null;
			}

			mIsDisposed = true;
		}


		#endregion

		#region Public properties
		/// <summary>
		/// Gets or sets the value that controls what current record information is generated by
		/// Run.
		/// <para><i>CurrentRecordEnable</i> can be set to Nothing, an arbitrary combination 
		/// of CogColorExtractorCurrentRecordConstants values, or CogColorExtractorCurrentRecordConstants.All</para>
		/// </summary>
		[
		CogFilterThresholdAttribute(CogFilterThresholdConstants.ApplicationPreview)
		]
		public CogColorExtractorCurrentRecordConstants CurrentRecordEnable
		{
			get
			{
				if(mIsDisposed == true)
					throw new ObjectDisposedException("CurrentRecordEnable");

				return (CogColorExtractorCurrentRecordConstants)CurrentRecordEnable_;
			}
			set
			{
				if(mIsDisposed == true)
					throw new ObjectDisposedException("CurrentRecordEnable");

				int val = (int)value;
				if(val != CurrentRecordEnable_)
				{
					CurrentRecordEnable_ = val;
					// The record-enable flag is sent together with the current-record state flag,
					// so the host can both persist the setting and rebuild the record.
					OnChanged(SfCurrentRecordEnable | SfCurrentRecordChanged);
				}
			}
		}

		/// <summary>
		/// Gets or sets the value that controls what information in the last run is
		/// kept for future result generation.
		/// <para>
		/// <i>LastRunRecordEnable</i> can be set to Nothing, an arbitrary combination 
		/// of the CogColorExtractorLastRunRecordConstants values, or 
		/// CogColorExtractorLastRunRecordConstants.All</para>
		/// </summary>
		/// <seealso cref="LastRunRecordDiagEnable">LastRunRecordDiagEnable</seealso>
		[
		CogFilterThresholdAttribute(CogFilterThresholdConstants.ApplicationPreview)
		]
		public CogColorExtractorLastRunRecordConstants LastRunRecordEnable
		{
			get
			{
				if(mIsDisposed == true)
					throw new ObjectDisposedException("LastRunRecordEnable");

				return (CogColorExtractorLastRunRecordConstants)LastRunRecordEnable_;
			}
			set
			{
				if(mIsDisposed == true)
					throw new ObjectDisposedException("LastRunRecordEnable");

				int val = (int)value;

				if(val != LastRunRecordEnable_)
				{
					LastRunRecordEnable_ = val;
					// The last-run record is flagged too, since a different enable mask changes
					// which images a run keeps.
					OnChanged(SfLastRunRecordEnable | SfLastRunRecordChanged);
				}
			}
		}

		/// <summary>
		/// Gets or sets the value that controls what diagnostic information in the last run is
		/// kept for future diagnostic and result generation.
		/// <para>
		/// <i>LastRunRecordDiagEnable</i> can be set to Nothing, an arbitrary combination 
		/// of the CogColorExtractorLastRunRecordDiagConstants values, or 
		/// CogColorExtractorLastRunRecordDiagConstants.All</para>
		/// </summary>
		[
		CogFilterThresholdAttribute(CogFilterThresholdConstants.ApplicationPreview)
		]
		public CogColorExtractorLastRunRecordDiagConstants LastRunRecordDiagEnable
		{
			get
			{
				if(mIsDisposed == true)
					throw new ObjectDisposedException("LastRunRecordDiagEnable");

				return (CogColorExtractorLastRunRecordDiagConstants)LastRunRecordDiagEnable_;
			}

			set
			{
				if(mIsDisposed == true)
					throw new ObjectDisposedException("LastRunRecordDiagEnable");

				int val = (int)value;

				if(val != LastRunRecordDiagEnable_)
				{
					LastRunRecordDiagEnable_ = val;
					// Only the setting flag is raised here. The new diag mask takes effect at the
					// next run's caching.
					OnChanged(SfLastRunRecordDiagEnable);
				}
			}
		}

		/// <summary>
		/// Gets or sets the image to analyse.
		/// </summary>
		[
		CogFilterThresholdAttribute(CogFilterThresholdConstants.Developer)
		]
		public CogImage24PlanarColor InputImage
		{
			get
			{
				if(mIsDisposed == true)
					throw new ObjectDisposedException("InputImage");

				return mInputImage;
			}
			set
			{
				if(mIsDisposed == true)
					throw new ObjectDisposedException("InputImage");

				// Only RGB colour-space images or null are accepted. Any other colour space
				// throws, and the stored image is left unchanged.
				if(value == null || value.ColorSpace == CogImageColorSpaceConstants.RGB)
				{
					// Change events fire only when a different instance is assigned. Changing the
					// pixels of the same image raises nothing.
					if(!System.Object.ReferenceEquals(mInputImage, value))
					{

						mInputImage = value;
						OnChanged(SfInputImage | SfCurrentRecordChanged);
					}
				}
				else
				{
					 throw new ArgumentException(CogLocalizer.GetString(typeof(CogColorExtractorResourceKeys), CogColorExtractorResourceKeys.RkRGBImageOnly));
				}
			}
		}

		/// <summary>
		/// Gets or sets the input image region of interest to limit which pixels will
		/// be processed in the input image.
		/// </summary>
		[
		CogFilterThresholdAttribute(CogFilterThresholdConstants.Developer)
		]
		public ICogRegion Region
		{
			get
			{
				if(mIsDisposed == true)
					throw new ObjectDisposedException("Region");

				return mRegion;
			}
			set
			{
				if(mIsDisposed == true)
					throw new ObjectDisposedException("Region");

				if(!System.Object.ReferenceEquals(value, mRegion))
				{
					mRegion = value;
					OnChanged(SfRegion | SfCurrentRecordChanged);
				}
			}
		}

		/// <summary>
		/// Gets or sets the color extractor pattern.
		/// </summary>
		public CogColorExtractorPattern Pattern
		{
			get
			{
				if(mIsDisposed == true)
					throw new ObjectDisposedException("Pattern");

				return mPattern;
			}
			set
			{
				if(mIsDisposed == true)
					throw new ObjectDisposedException("Pattern");

				if(!System.Object.ReferenceEquals(value, mPattern))
				{
					mPattern = value;
					// Unlike the other inputs, a new pattern does not raise the current-record
					// flag.
					OnChanged(SfPattern);
				}
			}
		}

		/// <summary>
		/// Gets or sets Color Extractor tool's run-time parameters.
		/// </summary>
		[
		CogFilterThresholdAttribute(CogFilterThresholdConstants.Developer)
		]
		public CogColorExtractorRunParams RunParams
		{
			get
			{
				if(mIsDisposed == true)
					throw new ObjectDisposedException("RunParams");
				return mRunParams;
			}
			set
			{
				if(mIsDisposed == true)
					throw new ObjectDisposedException("RunParams");

				// The old run parameters are unhooked before the swap, so they stop raising events
				// into this tool once replaced.
				if(!System.Object.ReferenceEquals(value, mRunParams))
				{
					// Unhook run parameters events
					UnHookRunParamsEvents();
					mRunParams = value;

					// Hook run parameters events
					HookRunParamsEvents();
					OnChanged(SfRunParams | SfCurrentRecordChanged);
				}
			}
		}

		/// <summary>
		/// Gets the tool results.
		/// For more details see <see cref="Cognex.VisionPro.ColorExtractor.CogColorExtractorResults">CogColorExtractorResults</see>.
		/// </summary>
		[
		CogFilterThresholdAttribute(CogFilterThresholdConstants.Developer)
		]
		public CogColorExtractorResults Results
		{
			get
			{
				if(mIsDisposed == true)
					throw new ObjectDisposedException("Results");

				return mResults;
			}
			
		}
		#endregion

		#region Protected methods
		/// <summary>
		/// Creates current record. 
		/// Generates the current set of results consistent with the specified current record
		/// enable flags.
		/// If problems occurred in the current record then use exception mechanism.
		/// </summary>
		/// <param name="newRecord">The record to be created.</param>
		/// <param name="currentRecordEnable">The enable flags of the results.</param>
		protected override void InternalCreateCurrentRecord( ICogRecord newRecord, int currentRecordEnable )
		{
			if(mIsDisposed == true)
				throw new ObjectDisposedException("InternalCreateCurrentRecord");


			const int CrUseInputImage		= 0x1 << 0;	 
			const int CrUseRegion			= 0x1 << 1;
			const int CrUseInputImageMask	= 0x1 << 2;



			bool UseInputImage		= (currentRecordEnable & CrUseInputImage) != 0;	 
			// Despite the name, this is true when an input image is present.
			bool InValidInputImage	= (mInputImage != null);
			bool UseRegion			= (currentRecordEnable & CrUseRegion) != 0;
			bool InValidRegion		= (mRegion != null);
			bool UseInputImageMask	= (currentRecordEnable & CrUseInputImageMask) != 0;

			// The mask can only be reached through the run parameters, so without run parameters
			// it counts as absent.
			bool InValidInputImageMask = false;
			CogColorExtractorRunParams RunParams = mRunParams;
			if(RunParams != null) 
				InValidInputImageMask = (RunParams.InputImageMask != null);

			if(UseInputImage)
			{
				// The input image record is always added when its bit is set, even if the image is
				// null. The region and mask sub-records need a present image.
				ICogRecord InputImageRecord	= new CogRecord(strInputImageKey,
																typeof(CogImage24PlanarColor),
																CogRecordUsageConstants.Input,
																false,
																mInputImage,
																CogLocalizer.GetString(typeof(CogCoreResourceKeys),
																		CogCoreResourceKeys.RkStrInputImage));
				newRecord.SubRecords.Add(InputImageRecord);

				if(InValidInputImage)
				{
					ICogRecord	RegionRecord; 
					if(UseRegion && InValidRegion)
					{
						ICogRegion Region = mRegion;
						RegionRecord =new CogRecord(strRegionKey,Region.GetType(),
							CogRecordUsageConstants.Configuration,
							true,
							Region,
							CogLocalizer.GetString(typeof(CogCoreResourceKeys),
							CogCoreResourceKeys.RkStrRegion));
							InputImageRecord.SubRecords.Add(RegionRecord);
					}

					if(UseInputImageMask && InValidInputImageMask)
					{
						CogMaskGraphic MaskGraphic = new CogMaskGraphic();
						MaskGraphic.Image = mRunParams.InputImageMask;
						MaskGraphic.OffsetX = mRunParams.InputImageMaskOffsetX;
						MaskGraphic.OffsetY = mRunParams.InputImageMaskOffsetY;
						// A colour of None keeps the mask graphic from being drawn in a colour of
						// its own.
						MaskGraphic.Color = CogColorConstants.None;


						RegionRecord = new CogRecord(strInputImageMaskKey , typeof(CogMaskGraphic), 
								CogRecordUsageConstants.Input, false, MaskGraphic, 
								CogLocalizer.GetString(typeof(CogColorExtractorResourceKeys),CogColorExtractorResourceKeys.RkInputImageMask)); 
						InputImageRecord.SubRecords.Add(RegionRecord);

					}	
				}
			}
		}

		/// <summary>
		/// Executes the tool. Sets up and calls the underlying library.
		/// If problem occurred then use exception mechanism to report error.
		/// </summary>
		/// <param name="msg">Output messages.</param>
		/// <returns>The result of the run.</returns>
		protected override CogToolResultConstants InternalRun(ref string msg)
		{
			if(mIsDisposed == true)
				throw new ObjectDisposedException("InternalRun");

			// Clear tool results.
			if(mResults != null)
			{
				// Old results are dropped before the precondition checks. A run that throws
				// therefore leaves Results null instead of showing the previous run's output.
				mResults = null;
				OnChanged(SfResults);
			}

			// Clear and cache the last run data.
			ClearLastRunCache();
			// Inputs are cached before the checks below can throw, so a failed run still keeps its
			// input image, region and mask for diagnosis.
			CacheLastRunDataPart1();

			// The last run record changed.
			OnChanged(SfLastRunRecordChanged);

			// Check preconditions.
			if(mInputImage == null)
				throw new CogOperatorNoInputImageException();
			if(mRunParams == null)
				throw new CogOperatorNoRunParamsException();
			CogColorExtractorPattern Pattern = mPattern;
			if(Pattern == null)
				throw new CogToolNoOperatorException();
			// An untrained pattern is accepted only when AutoTrain is set. Training is then left
			// to Execute.
			if(Pattern.Trained == false && !mRunParams.AutoTrain)
				throw new CogOperatorNotTrainedException();


			// Run the extractor.

			mResults = mPattern.Execute(mInputImage,mRegion,mRunParams);
			OnChanged(SfResults);

			// Cache the last run data.
			CacheLastRunDataPart2();


			// Every run that gets this far reports Accept. Failures are reported only through
			// exceptions.
			return CogToolResultConstants.Accept;
		}

		#endregion

		#region Interfaces overrides

		/// <summary>
		/// Clone the current <see cref="Cognex.VisionPro.ColorExtractor.CogColorExtractorTool">CogColorExtractorTool</see>
		/// into a separate instance.
		/// </summary>
		/// <returns>Cloned instance.</returns>
		protected override object Clone()
		{
			if(mIsDisposed == true)
				throw new ObjectDisposedException("Clone");

			return new CogColorExtractorTool(this);
		}
		#endregion

		#region Private methods
		/// <summary>
		/// For the last run diagnostic.
		/// </summary>
		private void ClearLastRunCache()
		{  
			mInputImage_LastRun = null;
			mRegion_LastRun = null;
			mInputImageMaskGraphic_LastRun = null;
			mOverallGreyscaleImage_LastRun = null;
			mOverallColorImage_LastRun = null;
			mGroupGreyscaleImages_LastRun.Clear();
			mGroupColorImages_LastRun.Clear();
		}

		private void CacheLastRunDataPart1()
		{
			// Cache last run data.
			// This is first cache pass. Underlying data must not be cached since there are no underlying
			// results yet. This cache operation only caches input images and input image region of interest.
			bool IsRunResultValid = true;

			// Set what should be cached.
			CogColorExtractorLastRunRecordDiagConstants	lastRunRecordConstants = (CogColorExtractorLastRunRecordDiagConstants)LastRunRecordDiagEnable_;


			// The diag bits are read by position. Bit 1 deep-copies the input image and bit 0
			// keeps only a reference. If both are set, the copy wins.
			bool DoCache_LastRunColorImage = (((int)lastRunRecordConstants & (0x1 << 1)) != 0);
			bool DoCache_LastRunGreyscaleImage = (((int)lastRunRecordConstants & (0x1 << 0)) != 0);
			bool DoCache_LastRunRegion = (((int)lastRunRecordConstants & (0x1 << 2)) != 0);
			bool DoCache_LastRunInputMask = (((int)lastRunRecordConstants & (0x1 << 3)) != 0);


			// Last run input image.
			CogImage24PlanarColor CacheImage = mInputImage;
			if(CacheImage == null)
			{
				IsRunResultValid = false;
			}		
			else
			{
				if(DoCache_LastRunColorImage) 
				{
					// Cache deep copy of the result to release memory reference at the end of the run.
					mInputImage_LastRun = CacheImage.Copy(CogImageCopyModeConstants.CopyPixels);
				}
				else if(DoCache_LastRunGreyscaleImage) 
				{
					// cache reference to preserve memory resources.
					mInputImage_LastRun = CacheImage;
				}
				else
				{
					// With neither image bit set, nothing is cached as the last-run input image.
					// The region and mask caches below are then skipped, so they never refer to an
					// image that was not kept.
					IsRunResultValid = false;
				}
			}
		

			// Last run input region.
			if(DoCache_LastRunRegion == true)
			{
				// The region can be created after run (e.g. flood fill tool
				// result is segmentation fill region). Therefore the tool must
				// clone the region for last run and for applications.
				ICogRegion CacheRegion = mRegion;
				if(CacheRegion != null && IsRunResultValid == true)
				{
					// The region is cloned, not referenced, so later changes to mRegion do not
					// alter the last-run diagnostic. The clone is made against the current input
					// image.
					mRegion_LastRun = CogToolUtility.CloneRegionForInspectionRecord(CacheRegion,mInputImage,CogColorConstants.DarkGreen);
				}
			}

			// Last run input image mask.
			if(DoCache_LastRunInputMask == true)
			{
				CogColorExtractorRunParams RunParams = mRunParams;
				if( RunParams != null && RunParams.InputImageMask != null && IsRunResultValid == true)
				{
					mInputImageMaskGraphic_LastRun = new CogMaskGraphic();	
					// The mask pixels are copied, so a mask replaced after the run leaves this
					// graphic unchanged.
					mInputImageMaskGraphic_LastRun.Image = mRunParams.InputImageMask.Copy(CogImageCopyModeConstants.CopyPixels);
					mInputImageMaskGraphic_LastRun.OffsetX = mRunParams.InputImageMaskOffsetX;
					mInputImageMaskGraphic_LastRun.OffsetY = mRunParams.InputImageMaskOffsetY;
					mInputImageMaskGraphic_LastRun.Color = CogColorConstants.None;
				}
			}
		}

		private void CacheLastRunDataPart2()
		{
			// Cache last run data.
			// This is the second cache pass; it must be called after the run has finished and the core tool results are created.
			// This cache operation caches everything which depends on core tool results.
			CogColorExtractorResults	tr = mResults;
			if(tr != null)
			{
			

				// Set what should be cached.
				int	ToolLastRunRecordFlags = LastRunRecordEnable_;

				// These last-run bits are read by position. Bit 0 is the overall greyscale image,
				// bit 1 the overall colour image, bit 2 the per-group greyscale images and bit 3
				// the per-group colour images.
				bool DoCache_GreyscaleImages = ((ToolLastRunRecordFlags & (0x1 << 0)) != 0);
				bool DoCache_ColorImages = ((ToolLastRunRecordFlags & (0x1 << 1)) != 0);
				bool DoCache_GroupGreyscale = ((ToolLastRunRecordFlags & (0x1 << 2)) != 0);
				bool DoCache_GroupColor = ((ToolLastRunRecordFlags & (0x1 << 3)) != 0);

				if(DoCache_GreyscaleImages)
				{
					mOverallGreyscaleImage_LastRun = tr.OverallResult.GreyscaleImage;
				}
				if(DoCache_ColorImages)
				{
					mOverallColorImage_LastRun = mResults.OverallResult.ColorImage;
				}

		
		
				// Group images are keyed by their group index, boxed as an object. Groups whose
				// image is null leave a gap, so a table may hold keys 0 and 2 but no key 1.
				int TotalGroupResults = mResults.GroupResults.Count;
				
				// Cache group greyscale data.
				if(DoCache_GroupGreyscale == true)
				{
					for(int i=0;i<TotalGroupResults;++i)
					{
						CogColorExtractorGroupResult Res = mResults.GroupResults[i];
						if(Res.GreyscaleImage!=null)
						{
							object HashIndex = (object)i;
							CogImage8Grey GreyScaleImage = Res.GreyscaleImage;
							// Hashtable.Add throws on a duplicate key. This relies on
							// ClearLastRunCache having emptied the table earlier in the same run.
							mGroupGreyscaleImages_LastRun.Add(HashIndex,GreyScaleImage);
						}
					}
				}

				// Cache group color data.
				if(DoCache_GroupColor == true)
				{

					for(int i=0;i<TotalGroupResults;++i)
					{
						CogColorExtractorGroupResult r = mResults.GroupResults[i];
						if(r.ColorImage!=null)
						{
							object HashIndex = (object)i;
							CogImage24PlanarColor planarColorImage = r.ColorImage;
							mGroupColorImages_LastRun.Add(HashIndex,planarColorImage);
						}
					}
				}
			}
		}


		/// <summary>
		/// Hooks all run parameters events.
		/// </summary>
		private void HookRunParamsEvents()
		{
			if(mRunParams != null)
			{
				// Hook underlying object events
				mRunParams.Changed += new CogChangedEventHandler(OnRunParamsChanged);
			}
		}

		/// <summary>
		/// Unhooks all run parameters events.
		/// </summary>
		private void UnHookRunParamsEvents()
		{
			if(mRunParams != null)
			{
				// Unhook underlying object events
				mRunParams.Changed -= new CogChangedEventHandler(OnRunParamsChanged);

			}
		}

		// Run parameters changed.
		private void OnRunParamsChanged(Object sender, CogChangedEventArgs e)
		{
			// 28 is binary 11100, so this mask tests bits 2 to 4 of the run parameters' state
			// flags. Any of those bits only marks the current record as changed; other run
			// parameter changes raise nothing here.
			long OfflineMask = 28L;
			if( (e.StateFlags & OfflineMask) > 0)
			{
				// Training parameter changes affect the current record.
				OnChanged(SfCurrentRecordChanged);
			}
		}

		#endregion
	}
}
