using System;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro3D.Resources;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// runtime version of the 3D height map plane estimator tool,
	/// </summary>

	[
	Serializable(),
	CogDefaultToolInputTerminal(0, "InputImage", "InputImage"),
	CogDefaultToolOutputTerminal(0, "Result.Plane", "Result.Plane"),
	CogDefaultToolOutputTerminal(1, "Result.Plane.GetTilt()", "Result.Plane.GetTilt()"),
	CogDefaultToolOutputTerminal(2, "Result.Plane.GetRotation()", "Result.Plane.GetRotation()"),
    Editor(@"Cognex.VisionPro3D.Cog3DRangeImagePlaneEstimatorEditV2, Cognex.VisionPro3D.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public class Cog3DRangeImagePlaneEstimatorTool : CogToolBase
	{
#region Serialized state bits

		/// <summary>
		/// First state flag of this tool
		/// </summary>
		private const long Sf0 = 32L;

		/// <summary>
		/// The current record needs to be recreated
		/// </summary>
		private const long SfCreateCurrentRecordFlag = 1L;

		/// <summary>
		/// The last run record needs to be recreated
		/// </summary>
		private const long SfCreateLastRunRecordFlag = 2L;

		/// <summary>
		/// LastRunRecordEnable property has changed
		/// </summary>
		public const long SfLastRunRecordEnable = Sf0;

		/// <summary>
		/// LastRunRecordDiagEnable property has changed
		/// </summary>
		public const long SfLastRunRecordDiagEnable = Sf0 << 1;

		/// <summary>
		/// CurrentRecordEnable property has changed
		/// </summary>
		public const long SfCurrentRecordEnable = Sf0 << 2;

		/// <summary>
		/// RunParams property has changed
		/// </summary>
		public const long SfRunParams = Sf0 << 3;

		/// <summary>
		/// InputImage property has changed
		/// </summary>
		public new const long SfInputImage = Sf0 << 4;

		/// <summary>
		/// Region property has changed
		/// </summary>
		public new const long SfRegion = Sf0 << 5;

		/// <summary>
		/// Result property has changed
		/// </summary>
		public new const long SfResult = Sf0 << 6;

		/// <summary>
		/// Next available state flag
		/// </summary>
		protected const long SfNextSf = Sf0 << 7;
#endregion

		/// <summary>
		/// Graphic state flags of a point marker that trigger a point update
		/// </summary>
		private const long SfPointMarkerSelectionMask = 0x600000000L;

		/// <summary>
		/// IsDisposed
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed = false;

		/// <summary>
		/// RunParams of this tool
		/// </summary>
		private Cog3DRangeImagePlaneEstimator mRunParams = null;

		/// <summary>
		/// Input image of the Tool
		/// </summary>
		[CogSerializationOptions(CogSerializationOptionsConstants.InputImages)]
		private ICogImage mInputImage = null;

		/// <summary>
		/// Region of interest to implement in.
		/// </summary>
		private ICogRegion mRegion = null;

		/// <summary>
		/// Result of the Tool
		/// </summary>
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)] 
		private Cog3DRangeImagePlaneEstimatorResult mResult = null;

		/// <summary>
		/// InputImage image cached in LastRun.
		/// </summary>
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)] 
		private ICogImage mInputImage_LastRun = null;

		/// <summary>
		/// Region cached in LastRun.
		/// </summary>
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)] 
		private ICogRegion mRegion_LastRun = null;
		
		/// <summary>
		/// Mask image in input mask cached in LastRun.
		/// </summary>
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)] 
		private CogMaskGraphic mInputImageMaskGraphic_LastRun = null;

		/// <summary>
		/// Cache member for the collection of graphics that represent the measurement points.
		/// This cache will be created and initialized when the current record is created.
		/// </summary>
		[NonSerialized()]
		private CogGraphicCollection mCachedPointsGraphics = null;

		/// <summary>
		/// Cache member for the selected point marker.
		/// </summary>
		[NonSerialized()]
		private int mPointMarkerSelectedIndex;

		/// <summary>
		/// This string is used to ID the input image record
		/// </summary>
		static string strInputImageKey = "InputImage";

		/// <summary>
		/// This string is used to ID the region record
		/// </summary>
		static string strRegionKey = "Region";

		/// <summary>
		/// This string is used to ID the points record
		/// </summary>
		static string strPointsKey = "Points{0}";

		/// <summary>
		/// This string is used to ID the masks record
		/// </summary>
		static string strInputImageMaskKey = "InputImageMask";

		#region Constructors and disposal

		/// <summary>
		/// constructor required for deserialization
		/// </summary>
		/// <param name="info">serialization info</param>
		/// <param name="ctx">serialization context</param>
		protected Cog3DRangeImagePlaneEstimatorTool(System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext ctx)
			: base(info, ctx)
		{
			mPointMarkerSelectedIndex = -1;

			// disposeGuard stays false if hooking throws. The finally block then disposes the
			// base, so a half-built instance never runs derived methods.
			bool disposeGuard = false;
			try
			{
				HookRunParamsEvents();
				disposeGuard = true;
			}
			finally
			{
				if (!disposeGuard)
				{
					// prevent derived class instance methods from being called
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// copy constructor
		/// </summary>
		public Cog3DRangeImagePlaneEstimatorTool(Cog3DRangeImagePlaneEstimatorTool Other) : base(Other)
		{
			mIsDisposed = false;
			// so if the destructor is called because of
			// an exception in this constructor, everything
			// will be properly initialized

			mRunParams = null;
			mInputImage = null;
			mRegion = null;
			mResult = null;
			mInputImage_LastRun = null;
			mRegion_LastRun = null;
			mInputImageMaskGraphic_LastRun = null;

			bool disposeGuard = false;
			try
			{
				if ( Other == null )
				{
					throw new ArgumentNullException( "Other" );
				}

				if ( Other.mRunParams != null )
				{
					// Hook only after the copy exists. HookRunParamsEvents does nothing while
					// mRunParams is null.
					mRunParams = new Cog3DRangeImagePlaneEstimator( Other.mRunParams );
					HookRunParamsEvents();
				}
				if ( Other.mInputImage != null )
				{
					// The images are deep-copied with their pixels, so the copy and the source
					// never share pixel buffers.
					mInputImage = (ICogImage)Other.mInputImage.CopyBase( CogImageCopyModeConstants.CopyPixels );
				}
				if ( Other.mRegion != null )
				{
					// A region that cannot be cloned is treated as an internal error, not shared
					// by reference between the two tools.
					ICloneable cloneSrc = Other.mRegion as ICloneable;
					if ( cloneSrc == null )
					{
						throw new CogInternalErrorException();
					}
					mRegion = cloneSrc.Clone() as ICogRegion;
				}
				if ( Other.mResult != null )
				{
					mResult = new Cog3DRangeImagePlaneEstimatorResult( Other.mResult );
				}
				if ( Other.mInputImage_LastRun != null )
				{
					mInputImage_LastRun = (ICogImage)Other.mInputImage_LastRun.CopyBase( CogImageCopyModeConstants.CopyPixels );
				}
				if ( Other.mRegion_LastRun != null )
				{
					ICloneable cloneSrc = Other.mRegion_LastRun as ICloneable;
					if ( cloneSrc == null )
					{
						throw new CogInternalErrorException();
					}
					mRegion_LastRun = cloneSrc.Clone() as ICogRegion;
				}
				if ( Other.mInputImageMaskGraphic_LastRun != null )
				{
					mInputImageMaskGraphic_LastRun = new CogMaskGraphic( Other.mInputImageMaskGraphic_LastRun );
				}
				// The pending selection is copied, but the cached point graphics are not. The copy
				// builds its own markers on its first current-record creation.
				mPointMarkerSelectedIndex = Other.mPointMarkerSelectedIndex;

				disposeGuard = true;
			}
			finally
			{
				if ( !disposeGuard )
				{
					// prevent derived class instance methods from being called
					base.Dispose( true );
				}
			}
		}

		/// <summary>
		/// constructor
		/// </summary>
		public Cog3DRangeImagePlaneEstimatorTool()
		{
			mIsDisposed = false;
			// so if the destructor is called because of
			// an exception in this constructor, everything
			// will be properly initialized

			mRunParams = null;
			mInputImage = null;
			mRegion = null;
			mResult = null;
			mInputImage_LastRun = null;
			mRegion_LastRun = null;
			mInputImageMaskGraphic_LastRun = null;
			mPointMarkerSelectedIndex = -1;

			bool disposeGuard = false;
			try
			{
				mRunParams = new Cog3DRangeImagePlaneEstimator();
				HookRunParamsEvents();
				// Every current-record item is on by default. Last-run diag starts with the image,
				// region, mask and points recorded.
				CurrentRecordEnable_ = (int)(Cog3DRangeImagePlaneEstimatorCurrentRecordConstants.All);
				LastRunRecordEnable_ = (int)(Cog3DRangeImagePlaneEstimatorLastRunRecordConstants.All);
				LastRunRecordDiagEnable_ = (int)(Cog3DRangeImagePlaneEstimatorLastRunRecordDiagConstants.InputImage
					| Cog3DRangeImagePlaneEstimatorLastRunRecordDiagConstants.Region
					| Cog3DRangeImagePlaneEstimatorLastRunRecordDiagConstants.InputImageMask
					| Cog3DRangeImagePlaneEstimatorLastRunRecordDiagConstants.Points);
				LastRunLastRunRecordDiagEnable_ = (int)(Cog3DRangeImagePlaneEstimatorLastRunRecordDiagConstants.InputImage
					| Cog3DRangeImagePlaneEstimatorLastRunRecordDiagConstants.Region
					| Cog3DRangeImagePlaneEstimatorLastRunRecordDiagConstants.InputImageMask
					| Cog3DRangeImagePlaneEstimatorLastRunRecordDiagConstants.Points);

				disposeGuard = true;
			}
			finally
			{
				if (!disposeGuard)
				{
					// prevent derived class instance methods from being called
					base.Dispose( true );
				}
			}
		}

		/// <summary>
		/// destructor -- called by dispose
		/// </summary>
		private void _Dispose()
		{
			_DisposeMembers();
		}

		/// <summary>
		/// destructor -- called by dispose
		/// </summary>
		private void _DisposeMembers()
		{
			if (!mIsDisposed)
			{
				// Unhook before dropping RunParams. Otherwise the shared RunParams would keep this
				// tool alive through its Changed handler.
				UnHookRunParamsEvents();

				// show that we are disposed
				mRunParams = null;
				mInputImage = null;
				mRegion = null;
				mResult = null;
				mInputImage_LastRun = null;
				mRegion_LastRun = null;
				mInputImageMaskGraphic_LastRun = null;
			}
			// Set outside the check, so a repeated dispose is a no-op and the getters throw
			// ObjectDisposedException.
			mIsDisposed = true;
		}

		#endregion

		#region Properties, methods, and events

		/// <summary>
		/// Specifies what internal data to store, possibly including inspection results.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Typical)]
		public Cog3DRangeImagePlaneEstimatorCurrentRecordConstants CurrentRecordEnable
		{
			get
			{
				if (mIsDisposed) throw new ObjectDisposedException("CurrentRecordEnable");
				return (Cog3DRangeImagePlaneEstimatorCurrentRecordConstants)(CurrentRecordEnable_);
			}
			set
			{
				if (mIsDisposed) throw new ObjectDisposedException("CurrentRecordEnable");
				if (value != (Cog3DRangeImagePlaneEstimatorCurrentRecordConstants)(CurrentRecordEnable_))
				{
					CurrentRecordEnable_ = (int)value;
					// Changing the current-record selection also forces the current record to be
					// rebuilt. The diag setter below does not force the last-run record to be
					// rebuilt.
					OnChanged(SfCurrentRecordEnable | SfCreateCurrentRecordFlag);
				}
			}
		}
		
		/// <summary>
		/// Specifies what information is stored internally (for display) when Run is called.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Typical)]
		public Cog3DRangeImagePlaneEstimatorLastRunRecordConstants LastRunRecordEnable
		{
			get
			{
				if (mIsDisposed) throw new ObjectDisposedException("LastRunRecordEnable");
				return (Cog3DRangeImagePlaneEstimatorLastRunRecordConstants)(LastRunRecordEnable_);
			}
			set
			{
				if (mIsDisposed) throw new ObjectDisposedException("LastRunRecordEnable");
				if (value != (Cog3DRangeImagePlaneEstimatorLastRunRecordConstants)(LastRunRecordEnable_))
				{
					LastRunRecordEnable_ = (int)value;
					OnChanged(SfLastRunRecordEnable | SfCreateLastRunRecordFlag);
				}
			}
		}

		/// <summary>
		/// Specifies what diagnostic information is stored internally (for display) when Run is called.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Typical)]
		public Cog3DRangeImagePlaneEstimatorLastRunRecordDiagConstants LastRunRecordDiagEnable
		{
			get
			{
				if (mIsDisposed) throw new ObjectDisposedException("LastRunRecordDiagEnable");
				return (Cog3DRangeImagePlaneEstimatorLastRunRecordDiagConstants)(LastRunRecordDiagEnable_);
			}
			set
			{
				if (mIsDisposed) throw new ObjectDisposedException("LastRunRecordDiagEnable");
				if (value != (Cog3DRangeImagePlaneEstimatorLastRunRecordDiagConstants)(LastRunRecordDiagEnable_))
				{
					LastRunRecordDiagEnable_ = (int)value;
					OnChanged(SfLastRunRecordDiagEnable);
				}
			}
		}



		/// <summary>
		/// Input image on which to fit a plane
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.High)]
		public ICogImage InputImage
		{
			get
			{
				if (mIsDisposed) throw new ObjectDisposedException("InputImage");
				return mInputImage;
			}
			set
			{
				if (mIsDisposed) throw new ObjectDisposedException("InputImage");
				// do nothing if the InputImage hasn't changed.
				if (!object.ReferenceEquals(value, mInputImage))
				{
					// Equality is by reference. Changing pixels inside the same image object does
					// not raise this change.
					mInputImage = value;
					OnChanged(SfInputImage | SfCreateCurrentRecordFlag);
				}
			}
		}

		/// <summary>
		/// Region of interest wherein to extract plane from image
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.High)]
		public ICogRegion Region
		{
			get
			{
				if (mIsDisposed) throw new ObjectDisposedException("Region");
				return mRegion;
			}

			set
			{
				if (mIsDisposed) throw new ObjectDisposedException("Region");
				// do nothing if the region hasn't changed.
				if (!object.ReferenceEquals(value, mRegion))
				{
					mRegion = value;
					OnChanged(Cog3DRangeImagePlaneEstimatorTool.SfRegion | SfCreateCurrentRecordFlag);
				}
			}
		}


		/// <summary>
		/// Run time parameters that govern the fitting opertation
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.High)]
		public Cog3DRangeImagePlaneEstimator RunParams
		{
			get
			{
				if (mIsDisposed) throw new ObjectDisposedException("RunParams");
				return mRunParams;
			}

			set
			{
				if (mIsDisposed) throw new ObjectDisposedException("RunParams");
				// do nothing if the RunParams hasn't changed.
				if (!object.ReferenceEquals(value, mRunParams))
				{
					// Unhook the old RunParams before replacing it, then hook the new one.
					// Otherwise changes to the old object would still rebuild this tool's record.
					// A null value leaves nothing hooked.
					UnHookRunParamsEvents();
					mRunParams = value;
					HookRunParamsEvents();
					OnChanged(SfRunParams | SfCreateCurrentRecordFlag);
				}
			}
		}


		/// <summary>
		/// Result from fitting the plane
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.High)]
		public Cog3DRangeImagePlaneEstimatorResult Result
		{
			get
			{
				if (mIsDisposed) throw new ObjectDisposedException("Result");
				return mResult;
			}
		}


		/// <summary>
		/// Create current record 
		/// </summary>
		protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
		{
			if (mIsDisposed) throw new ObjectDisposedException("InternalCreateCurrentRecord");

			bool bRecordInputImage = (currentRecordEnable & (int)(Cog3DRangeImagePlaneEstimatorCurrentRecordConstants.InputImage)) != 0;
			bool bInputImageValid = (mInputImage != null);

			bool bRecordRegion = (currentRecordEnable & (int)(Cog3DRangeImagePlaneEstimatorCurrentRecordConstants.Region)) != 0;
			bool bRegionValid = (mRegion != null);

			bool bRecordPoints = (currentRecordEnable & (int)(Cog3DRangeImagePlaneEstimatorCurrentRecordConstants.Points)) != 0;
            // Points are shown only for the Points fit method. The region and mask are shown only
            // for the Area method. The two flags below select which group is recorded.
            bool bPointsValid = (mRunParams != null && mRunParams.NumPoints > 0);

			bool bRecordResults = (currentRecordEnable & (int)(Cog3DRangeImagePlaneEstimatorCurrentRecordConstants.Results)) != 0;
			bool bResultsValid = false;
			if (mRunParams != null)
			{
				// "Results" here controls only the mask overlay. It is valid once RunParams holds
				// a mask, whether or not a run has happened.
				bResultsValid = (mRunParams.InputImageMask != null);
			}

			bool bPointsResultValid = false;
			bool bSurfaceResultValid = false;
			if (mRunParams != null)
			{
				if (mRunParams.FitMethod == Cog3DRangeImagePlaneEstimatorFitMethodConstants.Points)
				{
					bPointsResultValid = true;
				}
				if (mRunParams.FitMethod == Cog3DRangeImagePlaneEstimatorFitMethodConstants.Area)
				{
					bSurfaceResultValid = true;
				}
			}

			// --- InputImage
			if (bRecordInputImage)
			{

				// -- InputImage itself (not a record)
				ICogRecord imageSubRecord =
					new CogRecord(strInputImageKey, typeof(CogImage16Range),
					CogRecordUsageConstants.Input, false,
					mInputImage,
					CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys),
					Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkStrInputImage));
				newRecord.SubRecords.Add(imageSubRecord);

				// Without an image, the image record is still added with a null value, but nothing
				// that belongs on it is attached.
				if (bInputImageValid)
				{
					// --- Region
					if (bRecordRegion && bRegionValid && bSurfaceResultValid)
					{
						ICogRegion regionTemp = mRegion;
						imageSubRecord.SubRecords.Add
							(new CogRecord(strRegionKey,
							 regionTemp.GetType(),
							 CogRecordUsageConstants.Configuration, true,
							 regionTemp,
							CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys),
							 Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkStrRegion)));
					}

					// -- InputIamgeMask
					if (bRecordResults && bResultsValid && bSurfaceResultValid)
					{
						// Add input image mask
						CogMaskGraphic maskGraphic = new CogMaskGraphic();
						maskGraphic.Image = mRunParams.InputImageMask;
						maskGraphic.OffsetX = mRunParams.InputImageMaskOffsetX;
						maskGraphic.OffsetY = mRunParams.InputImageMaskOffsetY;
						maskGraphic.Color = CogColorConstants.Automatic;
						imageSubRecord.SubRecords.Add
							(new CogRecord(strInputImageMaskKey,
							 typeof(CogMaskGraphic),
							 CogRecordUsageConstants.Input, false,
							 maskGraphic,
							CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Resources.Cog3DResourceKeys),
							Cog3DResourceKeys.RkInputImageMask)));
					}
				}

               // --- Points
               if (bRecordPoints && bPointsValid && bPointsResultValid)
               {
                  // Rebuilds the cached markers on every current-record creation. Any state held
                  // only by the old markers is lost.
                  SetupCachedPoints();
                  imageSubRecord.SubRecords.Add
                     (new CogRecord(strPointsKey,
                     mCachedPointsGraphics.GetType(),
                     CogRecordUsageConstants.Configuration, false,
                     mCachedPointsGraphics,
                     CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Resources.Cog3DResourceKeys),
                     Cog3DResourceKeys.RkStrPoints)));
               }
            }
		}

		/// <summary>
		/// Create last run record 
		/// </summary>
		protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
		{
			if (mIsDisposed) throw new ObjectDisposedException("InternalCreateLastRunRecord");

			// 0x3 combines the two input-image diag bits that CacheLastRunDataPart reads (0x2
			// keeps a pixel copy, 0x1 keeps a reference). Either bit is enough to create the image
			// record.
			bool bCreateInputImage = (lastRunRecordDiagEnable & 0x3) != 0;
			bool bInputImageValid = (mInputImage_LastRun != null);

			bool bCreateRegion = (lastRunRecordDiagEnable & (int)Cog3DRangeImagePlaneEstimatorLastRunRecordDiagConstants.Region) != 0;
			bool bRegionValid = (mRegion_LastRun != null);

			bool bCreateInputImageMaskGraphic = (lastRunRecordDiagEnable & (int)Cog3DRangeImagePlaneEstimatorLastRunRecordDiagConstants.InputImageMask) != 0;
			bool bInputImageMaskGraphicValid = (mInputImageMaskGraphic_LastRun != null);

			bool bCreatePoints = (lastRunRecordDiagEnable & (int)Cog3DRangeImagePlaneEstimatorLastRunRecordDiagConstants.Points) != 0;
			// The points are read from the live RunParams, not from a last-run cache. If the
			// points change after a run, this record shows the new positions.
			bool bPointsValid = (mRunParams != null && mRunParams.NumPoints > 0);

			bool bPointsResultValid = false;
			bool bSurfaceResultValid = false;
			if (mRunParams != null)
			{
				if (mRunParams.FitMethod == Cog3DRangeImagePlaneEstimatorFitMethodConstants.Points)
				{
					bPointsResultValid = true;
				}
				if (mRunParams.FitMethod == Cog3DRangeImagePlaneEstimatorFitMethodConstants.Area)
				{
					bSurfaceResultValid = true;
				}
			}

			// --- InputImage
			if (bCreateInputImage)
			{

				// -- InputImage itself (not a record)
				ICogRecord imageSubRecord =
					new CogRecord(strInputImageKey, typeof(CogImage16Range),
					CogRecordUsageConstants.Input | CogRecordUsageConstants.Result, false,
					mInputImage_LastRun,
					CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys),
					Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkStrInputImage));
				newRecord.SubRecords.Add(imageSubRecord);

				if (bInputImageValid)
				{
					// --- Region
					if (bCreateRegion && bRegionValid && bSurfaceResultValid)
					{
						ICogRegion regionTemp = mRegion_LastRun;
						imageSubRecord.SubRecords.Add
							(new CogRecord(strRegionKey,
							 regionTemp.GetType(),
							 CogRecordUsageConstants.Input | CogRecordUsageConstants.Result, false,
							 regionTemp,
							CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys),
							 Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkStrRegion)));
					}

					// --- InputIamgeMask
					if (bCreateInputImageMaskGraphic && bInputImageMaskGraphicValid && bSurfaceResultValid)
					{
						// Add input image mask
						imageSubRecord.SubRecords.Add
							(new CogRecord(strInputImageMaskKey,
							 typeof(CogMaskGraphic),
							 CogRecordUsageConstants.Input | CogRecordUsageConstants.Result, false,
							 mInputImageMaskGraphic_LastRun,
							CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Resources.Cog3DResourceKeys),
							Cog3DResourceKeys.RkInputImageMask)));
					}

					// --- Points
					if (bCreatePoints && bPointsValid && bPointsResultValid)
					{
						CogGraphicCollection points = new CogGraphicCollection();

						// Construct new point markers for each point
						for (int i = 0; i < mRunParams.NumPoints; i++)
						{
							CogPointMarker newPoint = new CogPointMarker();

							newPoint.X = mRunParams.GetPointX(i);
							newPoint.Y = mRunParams.GetPointY(i);
							newPoint.Interactive = true;
							newPoint.GraphicType = CogPointMarkerGraphicTypeConstants.Crosshair;
							// Last-run markers show where the points were and cannot be dragged.
							// This differs from SetupCachedPoints, which enables all DOFs and
							// hooks PointMarkerChanged.
							newPoint.GraphicDOFEnable = CogPointMarkerDOFConstants.None;
							newPoint.Color = CogColorConstants.Green;
							// The marker space follows the current input image, not the cached
							// last-run image. If the current input is null, it falls back to "#".
							ICogImage inputImage = this.mInputImage;
							newPoint.SelectedSpaceName = 
								(inputImage != null ? inputImage.SelectedSpaceName : "#");
							newPoint.TipText = string.Format("[{0}]", i);
							newPoint.Visible = true;

                     if (mRunParams.ZLookupMethod == Cog3DRangeImagePlaneEstimatorZLookupMethodConstants.Neighborhood
                        || mRunParams.ZLookupMethod == Cog3DRangeImagePlaneEstimatorZLookupMethodConstants.NeighborhoodMedian)
                     {
                        // Add rectangle for neighborhood
                        CogRectangle rectangle = new CogRectangle();
                        rectangle.SelectedSpaceName = "$";
                        rectangle.Interactive = true;
                        rectangle.GraphicDOFEnable = CogRectangleDOFConstants.None;
                        rectangle.Color = CogColorConstants.Green;

							   ICogImage inputImage2 = this.mInputImage;
							   if (inputImage2 != null)
							   {
								   CogTransform2DLinear lt = inputImage2.GetTransform(".", "#").LinearTransform(0,0);                       
								   double neighborhoodHeight = mRunParams.NeighborhoodSizeYInPixels;
								   double neighborhoodWidth = mRunParams.NeighborhoodSizeXInPixels;
								   rectangle.SetCenterWidthHeight(0, 0, lt.ScalingX * neighborhoodWidth, lt.ScalingY * neighborhoodHeight);
							   }
							   else
							   {
								   rectangle.SetCenterWidthHeight(0, 0, mRunParams.NeighborhoodSizeXInPixels, mRunParams.NeighborhoodSizeYInPixels);
							   }

							   newPoint.Children.Add(rectangle);
						   }
						   points.Add(newPoint);

					   } // for

						imageSubRecord.SubRecords.Add
							(new CogRecord(strPointsKey,
							 points.GetType(),
							 CogRecordUsageConstants.Input | CogRecordUsageConstants.Result, false,
							 points,
							CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Resources.Cog3DResourceKeys),
							Cog3DResourceKeys.RkStrPoints)));

					}
				}
			}
		}

		/// <summary>
		/// Perform the tool's operation.  Obtain the inspection results.
		/// </summary>
		/// <param name="msg">Error reporting</param>
		/// <returns>error status</returns>
		protected override CogToolResultConstants InternalRun(ref string msg)
		{
			if (mIsDisposed) throw new ObjectDisposedException("InternalRun");

			// Free internal and indirectly referenced objects to minimize working set.
			if (mResult != null)
			{
				// The old result is dropped before running, so a run that throws leaves Result
				// null instead of stale.
				mResult = null;
				OnChanged(SfResult);
			}

			// clear LastRun (image) cache
			ClearLastRunCache();
			CacheLastRunDataPart();
			OnChanged(SfCreateLastRunRecordFlag);

			ICogImage inputImage = mInputImage;
			if (inputImage == null)
			{
				throw new CogOperatorNoInputImageException();
			}

			Cog3DRangeImagePlaneEstimator runParams = mRunParams;
			if (runParams == null)
			{
				throw new CogOperatorNoRunParamsException();
			}

			// mRegion may be null here. RunParams.Execute receives it as is.
			mResult = runParams.Execute(inputImage, mRegion);
			OnChanged(SfResult);

			return CogToolResultConstants.Accept;
		}


		/// <summary>
		/// CopyBase
		/// </summary>
		/// <returns>copy</returns>
		protected override object Clone()
		{
			if (mIsDisposed) throw new ObjectDisposedException("Clone");
			return new Cog3DRangeImagePlaneEstimatorTool(this);
		}

		/// <summary>
		/// event handler for point marker selection and movement.
		/// </summary>
		/// <param name="sender">the point marker</param>
		/// <param name="e">point marker changed event args</param>
		private void PointMarkerChanged(object sender, CogChangedEventArgs e)
		{
			// React only to the marker state bits in the mask. Other changes, such as color or tip
			// text, must not write back into RunParams.
			if ((e.StateFlags & SfPointMarkerSelectionMask) != 0L)
			{
                CogPointMarker pm = sender as CogPointMarker;
                if (pm != null)
				{
					// Find the point marker in the cache.
					if (mCachedPointsGraphics != null)
					{
						for (int i = 0; i < mCachedPointsGraphics.Count; i++)
						{
							CogCompositeShape cs = mCachedPointsGraphics[i] as CogCompositeShape;
							if (cs != null)
							{
								if (pm == cs.Shapes[0] as CogPointMarker)
								{
									mPointMarkerSelectedIndex = cs.ID;
									break;
								}
							}
						}
						// If no composite held the marker, the index is -1 here, because
						// SetupCachedPoints resets it after building. In that case the drag is
						// ignored, and RunParams is not written with a stale index.
						if (mPointMarkerSelectedIndex != -1)
						{
							double x = pm.X;
							double y = pm.Y;
							// Writing the point raises RunParams.Changed, which OnRunParamsChanged
							// turns into SfCreateCurrentRecordFlag. The current record, and with
							// it this cache, is then rebuilt around the moved point.
							mRunParams.SetPoint(mPointMarkerSelectedIndex, x, y);
						}
					}
				}
			}
		}

		/// <summary>
		/// Clean the cached data of last run
		/// </summary>
		void ClearLastRunCache()
		{
			mInputImage_LastRun = null;
			mRegion_LastRun = null;
			mInputImageMaskGraphic_LastRun = null;
		}

		/// <summary>
		/// Cache the data of last run
		/// </summary>
		void CacheLastRunDataPart()
		{
			bool bOK = true;

			int iTemp = LastRunRecordDiagEnable_;
			// Bit 0x2 wins over 0x1 when both are set, so a pixel copy is preferred over keeping a
			// reference to the live input.
			bool bOriginalImage = ((iTemp & 0x2) != 0);
			bool bInterruptImage = ((iTemp & 0x1) != 0);
			bool bRegion = ((iTemp & 0x4) != 0);
			bool bInputMask = ((iTemp & 0x8) != 0);

			// Cache InputImage
			if (mInputImage == null)
			{
				bOK = false;
			}
			else if (bOriginalImage)
			{
				mInputImage_LastRun = (ICogImage)mInputImage.CopyBase(CogImageCopyModeConstants.CopyPixels);
			}
			else if (bInterruptImage)
			{
				// Only a reference is kept here, not a copy. Later changes to the input pixels
				// show in the last-run record. An image that is not a CogImage16Range caches null.
				mInputImage_LastRun = mInputImage as CogImage16Range;
			}
			else
			{
				// bOK false means no image was cached. The region and mask are then skipped too,
				// so the last-run record never shows overlays without their image.
				bOK = false;
			}

			// Cache Region
			if (bRegion)
			{
				ICogRegion region = this.mRegion;
				if (region !=  null && bOK)
				{
					mRegion_LastRun = CogToolUtility.CloneRegionForInspectionRecord(region, mInputImage, CogColorConstants.DarkGreen);
				}
			}

			// Cache InputMask
			if (bInputMask)
			{
				if (mRunParams != null && mRunParams.InputImageMask != null && bOK)
				{
					mInputImageMaskGraphic_LastRun = new CogMaskGraphic();
					// The mask pixels are copied, so later edits to RunParams.InputImageMask do
					// not change what the last run shows.
					mInputImageMaskGraphic_LastRun.Image = mRunParams.InputImageMask.Copy(CogImageCopyModeConstants.CopyPixels);
					mInputImageMaskGraphic_LastRun.OffsetX = mRunParams.InputImageMaskOffsetX;
					mInputImageMaskGraphic_LastRun.OffsetY = mRunParams.InputImageMaskOffsetY;
					mInputImageMaskGraphic_LastRun.Color = CogColorConstants.Automatic;
				}
			}
		}

		/// <summary>
		/// Hook RunParams events, calls delegate OnRunParamsChanged when state changes.
		/// </summary>
		private void HookRunParamsEvents()
		{
			if (mRunParams != null)
			{
				mRunParams.Changed +=
					new CogChangedEventHandler(OnRunParamsChanged);
			}
		}

		/// <summary>
		/// UnHook RunParams events
		/// </summary>
		private void UnHookRunParamsEvents()
		{
			if (this.mRunParams != null)
			{
				mRunParams.Changed -=
					new CogChangedEventHandler(OnRunParamsChanged);
			}
		}

		/// <summary>
		/// Respond to RunParams.Changed
		/// </summary>
		/// <param name="sender">param not used</param>
		/// <param name="e">param not used</param>
		private void OnRunParamsChanged(object sender, CogChangedEventArgs e)
		{
			// Any RunParams change, such as points, fit method or mask, affects the current
			// record. The last-run record is not touched.
			OnChanged(SfCreateCurrentRecordFlag);
		}


		/// <summary>
		/// Initialize the cache member for the collection of graphics that represent the measurement points.
		/// </summary>
		private void SetupCachedPoints()
		{
			mCachedPointsGraphics = new CogGraphicCollection();
			// -1 means no marker was dragged since the last rebuild. In that case the selection
			// shown comes from RunParams. Otherwise the index of the marker just moved wins.
			if (mPointMarkerSelectedIndex == -1)
			{
				mPointMarkerSelectedIndex = mRunParams.SelectedIndex;
			}
			// Construct new point markers for each point
			for (int i = 0; i < mRunParams.NumPoints; i++)
			{
				CogPointMarker newPoint = new CogPointMarker();
				newPoint.X = mRunParams.GetPointX(i);
				newPoint.Y = mRunParams.GetPointY(i);
				newPoint.Interactive = true;
				newPoint.GraphicType = CogPointMarkerGraphicTypeConstants.Crosshair;
				newPoint.GraphicDOFEnable = CogPointMarkerDOFConstants.All;
				newPoint.Color = CogColorConstants.Green;
				newPoint.SelectedSpaceName = "$";
				newPoint.TipText = string.Format("[{0}]", i);

            if (mRunParams.ZLookupMethod == Cog3DRangeImagePlaneEstimatorZLookupMethodConstants.Neighborhood
               || mRunParams.ZLookupMethod == Cog3DRangeImagePlaneEstimatorZLookupMethodConstants.NeighborhoodMedian)
            {
               // Add rectangle for neighborhood
               CogRectangle rectangle = new CogRectangle();
               // The marker and its neighborhood rectangle share the "$" space, so the rectangle
               // is drawn centred on the marker at (0, 0).
               rectangle.SelectedSpaceName = newPoint.SelectedSpaceName;
               rectangle.Interactive = true;
               rectangle.GraphicDOFEnable = CogRectangleDOFConstants.None;
               rectangle.Color = CogColorConstants.Green;
               ICogImage inputImage = this.mInputImage;
               if (inputImage != null)
               {
                  // Converts the neighborhood size from pixels into the image's selected space
                  // using the linear part of the transform at the origin. For example, with
                  // ScalingX = 0.5 and a 10-pixel neighborhood width, the rectangle is 5 units
                  // wide. Without an image, the pixel sizes are used unchanged.
                  CogTransform2DLinear lt = inputImage.GetTransform(".", "#").LinearTransform(0, 0);
                  double neighborhoodHeight = mRunParams.NeighborhoodSizeYInPixels;
                  double neighborhoodWidth = mRunParams.NeighborhoodSizeXInPixels;
                  rectangle.SetCenterWidthHeight(0, 0, lt.ScalingX * neighborhoodWidth, lt.ScalingY * neighborhoodHeight);
               }
               else
               {
                  rectangle.SetCenterWidthHeight(0, 0, mRunParams.NeighborhoodSizeXInPixels, mRunParams.NeighborhoodSizeYInPixels);
               }
               newPoint.Children.Add(rectangle);
            }

            CogCompositeShape shape = new CogCompositeShape();
				shape.Interactive = true;
				ICogImage inputImage2 = this.mInputImage;
				shape.SelectedSpaceName =
					(inputImage2 != null ? inputImage2.SelectedSpaceName : "#");
				// ID carries the point index. PointMarkerChanged reads it back to know which
				// RunParams point to move.
				shape.ID = i;
				shape.GraphicDOFEnable = CogCompositeShapeDOFConstants.All;
				// The Subset mode, with GraphicDOFEnable All on the marker, lets the user drag the
				// point marker inside the composite.
				shape.CompositionMode = CogCompositeShapeCompositionModeConstants.Subset;
				shape.Color = CogColorConstants.Green;
				shape.Shapes.Add(newPoint);

				// Attach the changed event handler delegate to the new point marker.
				newPoint.Changed += new CogChangedEventHandler(PointMarkerChanged);

				// Add the new point marker to the collection.
				mCachedPointsGraphics.Add(shape);

				if (i == mPointMarkerSelectedIndex)
				{
					shape.Selected = true;
				}
			}
			// Reset so that the next rebuild again takes RunParams.SelectedIndex, unless
			// PointMarkerChanged stores a dragged index first. That stored index keeps the dragged
			// point selected across the rebuild that its own move triggers.
			mPointMarkerSelectedIndex = -1;		// reset index.
		}

        #endregion Properties, methods, and events

        #region IDisposable Members

        /// <summary>
        /// Dispose implementation
        /// </summary>
        /// <param name="disposing">if true, free managed resources too, else only free unmanaged 
        /// resources -- always call base class </param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAsAttribute(UnmanagedType.U1)] bool disposing)
        {
            // Note:  The following structure is slightly complicated because
            // the methods being called may be overridden by derived classes.
            // The order of things in the dispose is therefore important, especially
            // during the disposing == true case.
            if (disposing)
            {
                try
                {
                    // Dispose of managed resources by calling them.
                    // Events may not work properly if the garbage collector has already
                    // disposed of something, so make sure you dispose ojects in the correct
                    // order -- objects that might call other objects in their dispose
                    // method should call the objects first.
                    this._Dispose();
                }
                finally
                {
                    // Call base class last
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // On finalization, this runs without the base dispose-with-true path, but
                    // still unhooks and clears the members once.
                    this._DisposeMembers();
                }
                finally
                {

                    // Call base class last
                    base.Dispose(false);
                }
            }
        }

        #endregion
    }
}
