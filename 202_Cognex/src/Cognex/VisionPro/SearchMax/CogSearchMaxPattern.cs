using System;

using System.ComponentModel;

using System.Runtime.Serialization;

using Cognex.VisionPro.Implementation;

using Cognex.VisionPro;

using Cognex.VisionPro.Implementation.Internal;

using Cognex.VisionPro.Exceptions;

using Cognex.VisionPro.ImageProcessing;

namespace Cognex.VisionPro.SearchMax
{
	/// <summary> Representation of a SearchMax pattern.   Each <see cref="CogSearchMaxTool"/> has a <see cref="CogSearchMaxTool.Pattern"/> property, which is itself a <see cref="CogSearchMaxPattern"/>, which must be trained (with the <see cref="CogSearchMaxPattern.Train"/> method) in order to instruct the CogSearchMaxTool as to what "pattern" it is that it should be searching for when it is eventually run. </summary>
	/// <remarks>
	/// <para>
	/// The following properties must be set and the <see cref="CogSearchMaxPattern.Train"/> method called on the pattern to provide the necessary pattern-training information:
	/// <list>
	/// <item><description><see cref="CogSearchMaxPattern.TrainImage"/></description></item>
	/// <item><description><see cref="CogSearchMaxPattern.TrainRegion"/></description></item>
	/// <item><description><see cref="CogSearchMaxPattern.TrainRegionMode"/></description></item>
	/// </list>
	/// Changing any of these properties untrains a previously trained pattern.
	/// </para>
	/// </remarks>
	/// <seealso cref="CogSearchMaxTool.Pattern"/>
	/// <seealso cref="CogSearchMaxPattern.Train"/>
	/// <seealso cref="CogSearchMaxPattern.TrainImage"/>
	/// <seealso cref="CogSearchMaxPattern.TrainRegion"/>
	/// <seealso cref="CogSearchMaxPattern.TrainRegionMode"/>
	[Serializable]
	public partial class CogSearchMaxPattern : CogSerializableChangedEventBase, IDeserializationCallback, IDisposable
	{
		#region Private data members not subject to serialization

		// bool to control finalization by Dispose
		[NonSerialized()]
		private bool             isDisposed = false;
		// bool to control OnDeserialization
		[NonSerialized()]
		private bool             mDeserialized = false;

		#endregion


		#region Serialization 
		/// <summary>
		/// Adds the pattern data, including the native pattern model, to the serialization stream.
		/// </summary>
		/// <param name="info"> The information and data used in serialization.</param>
		/// <param name="ctxt">A <see cref ="StreamingContext"/> that indicates the serialization stream.</param>
		protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			// The base data is written first, then the native model under the key "CvlccRSIModel".
			if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
			base.GetObjectData(info, ctxt);

			Module1.atb("CvlccRSIModel", pRSISearchTool, info, ctxt);
		    // This keeps the object alive until the native handle has been read, so a finalizer
		    // cannot free it during the call.
		    GC.KeepAlive(this);
		}

		/// <summary>
		/// Every listener that was attached must be detached here, or the sources would keep this
		/// object reachable and call handlers after disposal.
		/// </summary>
		private void ReleaseManagedResources()
		{
			// Unhook event listeners
			if (trainRegion != null)
			{
				trainRegion.Changed -= new CogChangedEventHandler(
					OnTrainRegionChanged);
			}
			if (trainImage != null)
			{
				trainImage.Changed -= new CogChangedEventHandler(OnTrainImageChanged);
			}
			UnhookCoordinateSpaceTreeChangedEvents(coordinateSpaceTree);
			// This assumes origin and all the zones are non-null. Their setters never store null.
			origin.Changed -= new CogChangedEventHandler(OnOriginChanged);
			zoneScaleX.Changed -= new CogChangedEventHandler(OnZoneScaleChanged);
			zoneScaleY.Changed -= new CogChangedEventHandler(OnZoneScaleChanged);
			zoneScale.Changed -= new CogChangedEventHandler(OnZoneScaleChanged);
			zoneAngle.Changed -= new CogChangedEventHandler(OnZoneAngleChanged);
			zoneSkew.Changed -= new CogChangedEventHandler(OnZoneAngleChanged);
			ReleaseUnmanagedResources();
		}

		private unsafe void ReleaseUnmanagedResources()
		{
			// Note that all of these are NonSerialized
			ccRSIModel* handle;

			// clean up disposable objects
			handle = pRSISearchTool;
			// The native model is freed only once, since the handle is nulled afterward. A second
			// call does nothing.
			if (handle != null)
			{
				// The model is released before its memory is deleted. The size passed must match
				// sizeof(ccRSIModel).
				Module1.bhy(handle);
				Module1.delete(handle, (ulong)sizeof(ccRSIModel));
			}
			pRSISearchTool = null;
		}

		/// <summary> 
		/// Reinitializes the nonserializable members after the object has been deserialized
		/// </summary>
		/// <remarks>
		/// The change listeners are reconnected, and if the pattern was trained when it was
		/// serialized, it is trained once more.
		/// </remarks>
		public virtual void OnDeserialization(object sender)
		{
			if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
			// Deserialization can call this more than once, and listeners must be attached only
			// once, so later calls return here.
			if (mDeserialized) return; // Make sure this is a one-time call
			mDeserialized = true;

			// Reconnect change listeners
			if (trainImage != null)
			{
				trainImage.Changed += new CogChangedEventHandler(OnTrainImageChanged);
				// The coordinate tree is not serialized, so it is rebuilt from the restored image.
				CogCoordinateSpaceTree coordinateSpaceTree = trainImage.CoordinateSpaceTree;
				this.coordinateSpaceTree = coordinateSpaceTree;
				HookCoordinateSpaceTreeChangedEvents(coordinateSpaceTree);
			}
			else
			{
				this.coordinateSpaceTree = null;
			}
			if (trainRegion != null)
			{
				trainRegion.Changed += new CogChangedEventHandler(OnTrainRegionChanged);
			}
			origin.Changed += 
				new CogChangedEventHandler(OnOriginChanged);
			zoneScaleX.Changed += 
				new CogChangedEventHandler(OnZoneScaleChanged);
			zoneScaleY.Changed +=
				new CogChangedEventHandler(OnZoneScaleChanged);
			zoneScale.Changed += 
				new CogChangedEventHandler(OnZoneScaleChanged);
			zoneAngle.Changed +=
				new CogChangedEventHandler(OnZoneAngleChanged);
			zoneSkew.Changed +=
				new CogChangedEventHandler(OnZoneAngleChanged);

			// Training runs only when the pattern was trained at save time. A timeout leaves it
			// incomplete and does not fail deserialization.
			if(serializationTrained)
			{
				try
				{
					// Create the pattern via the call to NORBELOR.
					Train();
				}
				catch (CogTimeoutExpiredException)
				{
					// Ignore the exception since the timeout is NOT an error.
					// It simply means that the training is incomplete when the timeout occurs.
				}
			}
		}
		#endregion
		
		#region SearchMaxPattern Dirtying State Flags

		/// <summary>
		/// Each flag is a distinct bit, so flags can be OR-ed together in one change. Bit 25 is
		/// skipped, and derived classes start at bit 26.
		/// </summary>
		private const long Sf0 = 1L;
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.Train"/> method. </summary>
		public const long SfTrained = Sf0;
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.GrainLimitAutoSelect"/> property. </summary>
		public const long SfGrainLimitAutoSelect = (Sf0 << 1);
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.GrainLimitFine"/> property. </summary>
		public const long SfGrainLimitFine = (Sf0 << 2);
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.GrainLimitCoarse"/> property. </summary>
		public const long SfGrainLimitCoarse = (Sf0 << 3);
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.ZoneScaleX"/> property. </summary>
		public const long SfZoneScaleX = (Sf0 << 4);
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.ZoneScaleY"/> property. </summary>
		public const long SfZoneScaleY = (Sf0 << 5);
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.ZoneScale"/> property. </summary>
		public const long SfZoneScale = (Sf0 << 6);
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.ZoneAngle"/> property. </summary>
		public const long SfZoneAngle =  (Sf0 << 7);
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.TrainImage"/> property. </summary>
		public const long SfTrainImage =  (Sf0 << 8);
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.TrainRegion"/> property. </summary>
		public const long SfTrainRegion =  (Sf0 << 9);
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.TrainRegionMode"/> property.</summary>
		public const long SfTrainRegionMode = (Sf0 << 10);
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.TrainImageMask"/> property. </summary>
		public const long SfTrainImageMask = (Sf0 << 11);
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.Origin"/> property. </summary>
		public const long SfOrigin = (Sf0 << 12);
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.TrainImageMaskOffsetX"/> property. </summary>
		public const long SfTrainImageMaskOffsetX = (Sf0 << 13);
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.TrainImageMaskOffsetY"/> property. </summary>
		public const long SfTrainImageMaskOffsetY = (Sf0 << 14);
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.GetTrainedPatternImage"/> method. </summary>
		public const long SfGetTrainedPatternImage = (Sf0 << 15);
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.GetTrainedPatternImageMask"/> method.</summary>
		public const long SfGetTrainedPatternImageMask = (Sf0 << 16);
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.TrainMode"/> property. </summary>
		public const long SfTrainMode = (Sf0 << 17);
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.CompressionMode"/> property. </summary>
		public const long SfCompressionMode = (Sf0 << 18);
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.CompressionQuality"/> property. </summary>
		public const long SfCompressionQuality = (Sf0 << 19);
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.ZoneSkew"/> property. </summary>
		public const long SfZoneSkew = (Sf0 << 20);
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.GranularityMode"/> property. </summary>
		public const long SfGranularityMode = (Sf0 << 21);
		
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.TrainTimeout"/> property. </summary>
		public const long SfTrainTimeout = (Sf0 << 22);
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.TrainTimeoutEnabled"/> property. </summary>
		public const long SfTrainTimeoutEnabled = (Sf0 << 23);
		/// <summary> Defines the dirtying state for the <see cref="CogSearchMaxPattern.NorbelorCompatibilityMode"/> property. </summary>
		public const long SfNorbelorCompatibilityMode = (Sf0 << 24);

		/// <summary>Base dirtying flags that are available for use in derived classes.</summary>
		protected const long SfNextSf = (Sf0 << 26);

		#endregion

		#region Serialized fields

		private bool serializationTrained = false;

		private bool   grainLimitAutoSelect;
		private double grainLimitCoarse;
		private double grainLimitFine;
		private ICogImage trainImage = null;
		private CogImage8Grey trainImageMask = null;
		private int trainImageMaskOffsetX = 0;
		private int trainImageMaskOffsetY = 0;
		private ICogRegion trainRegion = null;
		private CogRegionModeConstants        trainRegionMode = CogRegionModeConstants.RegionExclude;
		private CogSearchMaxTrainModeConstants trainMode = CogSearchMaxTrainModeConstants.EvaluateDOFsAtRuntime;
		private CogSearchMaxCompressionModeConstants compressionMode = CogSearchMaxCompressionModeConstants.None;
		private CogSearchMaxGranularityModeConstants granularityMode = CogSearchMaxGranularityModeConstants.Robust;
		private double compressionQuality = 0.95;
		private double trainTimeout = 5000;
		private bool trainTimeoutEnabled = false;
		private CogSearchMaxNORBELORCompatibilityModeConstants norbelorCompatibilityMode = CogSearchMaxNORBELORCompatibilityModeConstants.Off;

		private CogTransform2DLinear               origin;
		private CogSearchMaxZoneScale              zoneScaleX;
		private CogSearchMaxZoneScale              zoneScaleY;
		private CogSearchMaxZoneScale              zoneScale;
		private CogSearchMaxZoneAngle              zoneAngle;
		private CogSearchMaxZoneAngle              zoneSkew;
		#endregion

		#region NonSerialized fields
		[NonSerialized()]
		private CogCoordinateSpaceTree coordinateSpaceTree = null;
		[NonSerialized()]
		private ICogRegion internalTrainRegion = null;
		[NonSerialized()]
		private string trainImageSelectedSpaceNameFQ = null;
		[NonSerialized()]
		private string trainRegionSelectedSpaceNameFQ = null;
		// pRSISearchTool  handle of the native RSI model
		[NonSerialized()]
		private unsafe ccRSIModel* pRSISearchTool = null;
		#endregion

		#region GrainLimitAutoSelect serialized property
		/// <summary> Get or set the automatic grain limit-selection feature of the pattern. </summary>
		/// <remarks> This property controls whether training will automatically select
		/// appropriate settings for the <see cref="CogSearchMaxPattern.GrainLimitFine"/> and
		/// <see cref="CogSearchMaxPattern.GrainLimitCoarse"/> properties according
		/// to the contents of the train image.</remarks>
		/// <seealso cref="CogSearchMaxPattern.GrainLimitFine"/>
		/// <seealso cref="CogSearchMaxPattern.GrainLimitCoarse"/>
		[CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
		[DefaultValue(true)]
		public bool GrainLimitAutoSelect
		{
			get
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				return grainLimitAutoSelect;
			}
			set
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				if (grainLimitAutoSelect!=value)
				{
					grainLimitAutoSelect=value;
					// The suspender wraps OnChanged and Untrain together, so listeners see one
					// combined change.
					using (new CogChangedEventSuspender(this))
					{
						OnChanged(SfGrainLimitAutoSelect);
						// Unlike the other setters, this one calls Untrain even when the pattern
						// is not trained. Untrain raises nothing when UntrainNORBELOR reports zero.
						Untrain() ;
					}
				}
			}
		}
		#endregion

		#region GrainLimitCoarse serialized property
		/// <summary> Get or set the grain limit used in matching.</summary>
		/// <remarks> 
		/// This value is valid only if <see cref="CogSearchMaxPattern.GrainLimitAutoSelect"/>
		/// is false.
		/// </remarks>
		/// <seealso cref="CogSearchMaxPattern.GrainLimitAutoSelect"/>
		[CogRangeDouble(1.0, 25.5)]
		[CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
		[DefaultValue(4.0)]
		public double	GrainLimitCoarse
		{
			get
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				return grainLimitCoarse;
			}
			set
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				// The inclusive range is [1.0, 25.5], matching CogRangeDouble. A NaN value passes
				// both comparisons and is not rejected here.
				if ((value<1.0) || (value>25.5))
				{
					throw new ArgumentOutOfRangeException("newVal", CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgRange_3, "newVal", 1.0, 25.5));
				}
				if (grainLimitCoarse!=value)
				{
					grainLimitCoarse=value;
					using (new CogChangedEventSuspender(this))
					{
						OnChanged(SfGrainLimitCoarse);
						// This keeps the invariant fine <= coarse. For example, with fine 6 and
						// coarse set to 4, fine is clamped to 4 and reported too.
						if (grainLimitFine>grainLimitCoarse)
						{
							grainLimitFine = grainLimitCoarse;
							OnChanged(SfGrainLimitFine);
						}
						if (Trained) Untrain();
					}
				}
			}
		}
		#endregion

		#region GrainLimitFine serialized property
		/// <summary> Get or set the fine limit used in matching.</summary>
		/// <remarks>
		/// This value is valid only if <see cref="CogSearchMaxPattern.GrainLimitAutoSelect"/>
		/// is false.
		/// </remarks>
		/// <seealso cref="CogSearchMaxPattern.GrainLimitAutoSelect"/>
		[CogRangeDouble(1.0, 25.5)]
		[CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
		[DefaultValue(1.0)]
		public double GrainLimitFine
		{
			get
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				return grainLimitFine;
			}
			set
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				if ((value<1.0) || (value>25.5))
				{
					throw new ArgumentOutOfRangeException("newVal", CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgRange_3, "newVal", 1.0, 25.5));
				}
				if (grainLimitFine!=value)
				{
					grainLimitFine=value;
					using (new CogChangedEventSuspender(this))
					{
						OnChanged(SfGrainLimitFine);
						// This keeps the same invariant from the other side. For example, with
						// coarse 4 and fine set to 6, coarse is raised to 6.
						if (grainLimitFine>grainLimitCoarse)
						{
							grainLimitCoarse = grainLimitFine;
							OnChanged(SfGrainLimitCoarse);
						}
						if (Trained) Untrain();
					}
				}
			}
		}
		#endregion

		#region TrainImage serialized property
		/// <summary>Get or set the image from which pattern data is to be extracted.</summary>
		/// <remarks>
		/// <para>
		/// A <see cref="CogImage24PlanarColor"/> image is accepted only if its color space
		/// is CogImageColorSpaceConstants.Grey. Otherwise, an exception will be thrown.
		/// </para>
		/// <para>
		/// Changing the train image untrains a previously trained pattern.
		/// </para>
		/// </remarks>
		[CogFilterThreshold(CogFilterThresholdConstants.Normal)]
		public ICogImage TrainImage
		{
			get
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				return trainImage;
			}
			set
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				if (trainImage!=value)
				{
					// Only an exact CogImage24PlanarColor is checked for a grey color space.
					// Subclasses and other image types are accepted as they are.
					if ((value != null) && (value.GetType() == typeof(CogImage24PlanarColor)) &&
						((value as CogImage24PlanarColor).ColorSpace != CogImageColorSpaceConstants.Grey))
					{
						throw new ArgumentException(CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkColorSpaceIncompatible_1, "newVal"));
					}
					// Handlers on the old image must be removed before trainImage is replaced, or
					// the old image would keep untraining this pattern.
					if (trainImage != null)
					{
						UnhookCoordinateSpaceTreeChangedEvents(coordinateSpaceTree);
						trainImage.Changed -= new CogChangedEventHandler(OnTrainImageChanged);
					}
					trainImage=value;
					if (value!=null)
					{
						trainImage.Changed += new CogChangedEventHandler(OnTrainImageChanged);
						CogCoordinateSpaceTree t = trainImage.CoordinateSpaceTree ;
						coordinateSpaceTree = t;
						HookCoordinateSpaceTreeChangedEvents(t);
					}
					else
					{
						coordinateSpaceTree = null;
					}
					using (new CogChangedEventSuspender(this))
					{
						OnChanged(SfTrainImage);
						if (Trained) Untrain();
					}
				}
			}
		}
		#endregion

		#region TrainImageMask serialized property
		/// <summary> Get or set the mask image applied to the train image.</summary>
		/// <remarks>
		/// <para>This image should be set prior to calling the Train method.</para>
		/// <para>The mask image must be allocated and contain only the pixel values 255 and 0,
		/// otherwise an exception is thrown.</para>
		/// </remarks>
		/// <seealso cref="CogSearchMaxPattern.TrainImageMaskOffsetX"/>
		/// <seealso cref="CogSearchMaxPattern.TrainImageMaskOffsetY"/>
		[CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
		public CogImage8Grey TrainImageMask
		{
			get
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				return trainImageMask;
			}
			set
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				if (trainImageMask!=value)
				{
					if (value != null)
					{
						int[] histogram;
						// An unallocated mask is rejected with the same error as a mask with bad
						// pixel values.
						if(value.Allocated)
						{
							// Make sure the mask is 255 and 0 only, nothing in between
							CogHistogramTool histogramTool = new CogHistogramTool();
							histogramTool.InputImage = value;
							histogramTool.Run();
							histogram = histogramTool.Result.GetHistogram();
							// The mask is accepted when every sample is 0 or 255. For example, 100
							// samples with 60 at 0 and 40 at 255 pass, while one sample at 128
							// fails.
							if(histogram[255] + histogram[0] >= histogramTool.Result.NumSamples)
							{
								// The histogram is good
							}
							else
							{
								throw new InvalidOperationException(
									CogLocalizer.GetString(
										typeof(Cognex.VisionPro.SearchMax.Implementation.Resources.CogSearchMaxResourceKeys),
										Cognex.VisionPro.SearchMax.Implementation.Resources.CogSearchMaxResourceKeys.RkCogSearchMaxImproperImageOrMaskException));
							}
						}
						else
						{
							// The buffer has allocation problems
							throw new InvalidOperationException(
								CogLocalizer.GetString(
									typeof(Cognex.VisionPro.SearchMax.Implementation.Resources.CogSearchMaxResourceKeys),
									Cognex.VisionPro.SearchMax.Implementation.Resources.CogSearchMaxResourceKeys.RkCogSearchMaxImproperImageOrMaskException));
						}
					}

					trainImageMask = value;

					using (new CogChangedEventSuspender(this))
					{
						OnChanged(SfTrainImageMask);
						if (Trained) Untrain();
					}
				}
			}
		}
		#endregion
		#region TrainImageMaskOffsetX serialized property
		/// <summary> Get or set the X coordinate of the training image mask origin.</summary>
		/// <remarks> Sets the x coordinate of the training image mask origin, expressed
		/// in TrainImage coordinates(pixels).</remarks>
		/// <seealso cref="CogSearchMaxPattern.TrainImageMask"/>
		/// <seealso cref="CogSearchMaxPattern.TrainImageMaskOffsetY"/>
		[CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
		[DefaultValue(0.0)]
		public int TrainImageMaskOffsetX
		{
			get
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				return trainImageMaskOffsetX;
			}
			set
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				if (value != trainImageMaskOffsetX)
				{
					trainImageMaskOffsetX = value;
					using (new CogChangedEventSuspender(this))
					{
						OnChanged(SfTrainImageMaskOffsetX);
						if (Trained) Untrain();
					}
				}
			}
		}
		#endregion

		#region TrainImageMaskOffsetY serialized property
		/// <summary> Get or set the Y coordinate of the training image mask origin.</summary>
		/// <remarks> Sets the y coordinate of the training image mask origin, expressed
		/// in <see cref="CogSearchMaxPattern.TrainImage"/> coordinates(pixels).</remarks>
		/// <seealso cref="CogSearchMaxPattern.TrainImageMask"/>
		/// <seealso cref="CogSearchMaxPattern.TrainImageMaskOffsetX"/>
		[CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
		[DefaultValue(0.0)]
		public int TrainImageMaskOffsetY
		{
			get
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				return trainImageMaskOffsetY;
			}
			set
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				if (value != trainImageMaskOffsetY)
				{
					trainImageMaskOffsetY = value;
					using (new CogChangedEventSuspender(this))
					{
						OnChanged(SfTrainImageMaskOffsetY);
						if (Trained) Untrain();
					}
				}
			}
		}
		#endregion

		#region TrainRegion serialized property
		/// <summary> Get or set the graphical region used to delineate which Train Image pixels will be used to create the pattern.</summary>
		/// <remarks>
		/// Providing no train region(setting "TrainRegion = null;") to <see cref="CogSearchMaxPattern"/> is valid.
		/// <para>Changing the train region untrains a previously trained pattern.</para>
		/// </remarks>
		/// <seealso cref="CogSearchMaxPattern.TrainRegionMode"/>
		[CogFilterThreshold(CogFilterThresholdConstants.Normal)]
		public ICogRegion TrainRegion
		{
			get
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				return trainRegion;
			}
			set
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				ICogRegion oldValue = trainRegion;
				if (oldValue!=value)
				{   
					if (oldValue!=null)
					{
						trainRegion.Changed -= new CogChangedEventHandler(OnTrainRegionChanged);
					}
					trainRegion = value;
					if (value!=null)
					{
						trainRegion.Changed += new CogChangedEventHandler(OnTrainRegionChanged);
					}
					using (new CogChangedEventSuspender(this))
					{
						OnChanged(SfTrainRegion);
						if (Trained) Untrain();
					}
				}
			}
		}
		#endregion

		#region TrainRegionMode serialized property
		/// <summary> Get or set the train region mode.</summary>
		/// <remarks> Only <see cref="CogRegionModeConstants.RegionInclude"/> and
		/// <see cref="CogRegionModeConstants.RegionExclude"/> are accepted.</remarks>
		[CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
		[DefaultValue(CogRegionModeConstants.RegionExclude)]
		public CogRegionModeConstants TrainRegionMode
		{
			get
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				return trainRegionMode;
			}
			set
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				// Region modes other than Include and Exclude are rejected before any state
				// changes.
				if ((value!=CogRegionModeConstants.RegionInclude) && (value!=CogRegionModeConstants.RegionExclude))
				{
					throw new ArgumentOutOfRangeException("newVal", CogLocalizer.GetString(typeof(Cognex.VisionPro.SearchMax.Implementation.Resources.CogSearchMaxResourceKeys), Cognex.VisionPro.SearchMax.Implementation.Resources.CogSearchMaxResourceKeys.RkRegionModeInvalid));
				}
				if (trainRegionMode!=value)
				{
					trainRegionMode = value;
					using (new CogChangedEventSuspender(this))
					{
						OnChanged(SfTrainRegionMode);
						if (Trained) Untrain();
					}
				}
			}
		}
		#endregion

		#region TrainMode serialized property
		/// <summary> Get or set the CogSearchMaxTrainMode of the pattern.</summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
		[DefaultValue(CogSearchMaxTrainModeConstants.EvaluateDOFsAtRuntime)]
		public CogSearchMaxTrainModeConstants TrainMode
		{
			get
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				return trainMode;
			}
			set
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				// Enum.IsDefined rejects casted integers that have no named value.
				if (!Enum.IsDefined(typeof(CogSearchMaxTrainModeConstants), value))
				{
					throw new ArgumentOutOfRangeException("newVal", CogLocalizer.GetString(typeof(Cognex.VisionPro.SearchMax.Implementation.Resources.CogSearchMaxResourceKeys), Cognex.VisionPro.SearchMax.Implementation.Resources.CogSearchMaxResourceKeys.RkTrainModeInvalid));
				}
				if (trainMode!=value)
				{
					trainMode = value;
					using (new CogChangedEventSuspender(this))
					{
						OnChanged(SfTrainMode);
						if (Trained) Untrain();
					}
				}
			}
		}
		#endregion
		#region TrainTimeoutEnabled serialized property
		/// <summary> Get or set whether or not a training timeout is used.</summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
		[DefaultValue(false)]
		public bool TrainTimeoutEnabled
		{
			get
			{
				// These accessors, unlike the others, do not check for disposal. Changing the
				// timeout fields does not untrain the pattern.
				return trainTimeoutEnabled;
			}
			set
			{
				if (trainTimeoutEnabled!=value)
				{
					trainTimeoutEnabled = value;
					OnChanged(SfTrainTimeoutEnabled);
				}
			}
		}
		#endregion

		#region NorbelorCompatibilityMode serialized property
		/// <summary> Get or set the CogSearchMaxNORBELORCompatibilityModeConstants of the pattern.</summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Serialization)]
		[DefaultValue(CogSearchMaxNORBELORCompatibilityModeConstants.Off)]
		public CogSearchMaxNORBELORCompatibilityModeConstants NorbelorCompatibilityMode
		{
			get
			{
				return norbelorCompatibilityMode;
			}
			set
			{
				if (norbelorCompatibilityMode != value)
				{
					norbelorCompatibilityMode = value;
					OnChanged(SfNorbelorCompatibilityMode);
				}
			}
		}
		#endregion

		#region TrainTimeout serialized property
		/// <summary> Get or set the maximum time the Train method will run in milliseconds</summary>
		/// <remarks>
		/// This can be used to keep the Train method from taking too long. A negative value is rejected.
		/// </remarks>
		[CogFilterThreshold(CogFilterThresholdConstants.Normal)]
		[CogRangeDouble(0.0, double.MaxValue)]
		[DefaultValue(5000)]
		public double TrainTimeout
		{
			get
			{
				return trainTimeout;
			}
			set
			{
				// Zero is allowed. NaN is not rejected by this comparison.
				if (value<0.0)
				{
					throw new ArgumentOutOfRangeException("newVal", CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGE_2, "newVal", 0.0));
				}
				if (trainTimeout!=value)
				{
					trainTimeout = value;
					OnChanged(SfTrainTimeout);
				}
			}
		}
		#endregion
		#region CompressionMode serialized property
		/// <summary> Get or set the CogSearchMaxCompressionModeConstants of the pattern.</summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
		[DefaultValue(CogSearchMaxCompressionModeConstants.None)]
		public CogSearchMaxCompressionModeConstants CompressionMode
		{
			get
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				return compressionMode;
			}
			set
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				if (!Enum.IsDefined(typeof(CogSearchMaxCompressionModeConstants), value))
				{
					throw new ArgumentOutOfRangeException("newVal", CogLocalizer.GetString(typeof(Cognex.VisionPro.SearchMax.Implementation.Resources.CogSearchMaxResourceKeys), Cognex.VisionPro.SearchMax.Implementation.Resources.CogSearchMaxResourceKeys.RkAlgorithmInvalid));
				}
				if (compressionMode!=value)
				{
					compressionMode = value;
					using (new CogChangedEventSuspender(this))
					{
						OnChanged(SfCompressionMode);
						if (Trained) Untrain();
					}
				}
			}
		}
		#endregion

		#region CompressionQuality serialized property
		/// <summary> Get or set the Compression Quality.</summary>
		/// <remarks> 
		/// Valid values for compression quality are in the range <c>(0, 1]</c>.
		/// </remarks>
		/// <seealso cref="CogSearchMaxPattern.CompressionMode"/>
		[CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
		[CogRangeDouble(double.Epsilon, 1.0)]
		[DefaultValue(0.95)]
		public double CompressionQuality
		{
			get
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				return compressionQuality;
			}
			set
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				// The valid range is (0, 1]. For example, 0.0 throws and 1.0 is accepted.
				if ((value > 1.0) || (value <= 0.0))
				{
					throw new ArgumentOutOfRangeException("newVal", CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGTandLE_3, "newVal", 0.0, 1.0));
				}
				if (compressionQuality!=value)
				{
					compressionQuality = value;
					using (new CogChangedEventSuspender(this))
					{
						OnChanged(SfCompressionQuality);
						if (Trained) Untrain();
					}
				}
			}
		}
		#endregion

		#region GranularityMode serialized property
		/// <summary> Get or set the CogSearchMaxGranularityModeConstants of the pattern.</summary>
		/// <remarks>When training the pattern this controls how the pattern matching granularity parameters are selected.
		/// </remarks>
		[CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
		[DefaultValue(CogSearchMaxGranularityModeConstants.Robust)]
		public CogSearchMaxGranularityModeConstants GranularityMode
		{
			get
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				return granularityMode;
			}
			set
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				if (!Enum.IsDefined(typeof(CogSearchMaxGranularityModeConstants), value))
				{
					throw new ArgumentOutOfRangeException("newVal", CogLocalizer.GetString(typeof(Cognex.VisionPro.SearchMax.Implementation.Resources.CogSearchMaxResourceKeys), Cognex.VisionPro.SearchMax.Implementation.Resources.CogSearchMaxResourceKeys.RkGranularityModeInvalid));
				}
				if (granularityMode!=value)
				{
					granularityMode = value;
					using (new CogChangedEventSuspender(this))
					{
						OnChanged(SfGranularityMode);
						if (Trained) Untrain();
					}
				}
			}
		}
		#endregion

		#region Origin serialized property
		/// <summary> Get or set the origin of the pattern with respect to the train image.</summary>
		/// <remarks>
		/// Customizing the pattern origin allows one to shift the reference frame of the pattern image.
		/// </remarks>
		/// <seealso cref="CogSearchMaxRunParams.RelativeSearchSpaceOriginToPatternOriginX"/>
		/// <seealso cref="CogSearchMaxRunParams.RelativeSearchSpaceOriginToPatternOriginY"/>
		[CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
		public CogTransform2DLinear Origin
		{
			get
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				return origin;
			}
			set
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				if (null == value)
				{
					throw new ArgumentNullException("newVal");
				}
				if (origin!=value)
				{
					// Unhooking the old transform before replacing it stops that transform's edits
					// from untraining this pattern. The setter relies on origin never being null,
					// which construction and the null check above keep true.
					origin.Changed -= new CogChangedEventHandler(OnOriginChanged);
					origin=value;
					origin.Changed += new CogChangedEventHandler(OnOriginChanged);
					using (new CogChangedEventSuspender(this))
					{
						OnChanged(SfOrigin);
						// Untrain is called unconditionally here, as in GrainLimitAutoSelect.
						Untrain() ;
					}
				}
			}
		}
		#endregion

		#region ZoneScaleX serialized property
		/// <summary>Get or set the scale zone for the X Scale Component. </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
		public CogSearchMaxZoneScale ZoneScaleX
		{
			get
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				return zoneScaleX;
			}
			set
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				if (null == value)
				{
					throw new ArgumentNullException("newVal");
				}
				if (zoneScaleX!=value)
				{
					// The old zone must be detached first, or later edits to it would still
					// untrain this pattern.
					zoneScaleX.Changed -= 
						new CogChangedEventHandler(OnZoneScaleChanged);
					zoneScaleX=value;
					zoneScaleX.Changed += 
						new CogChangedEventHandler(OnZoneScaleChanged);
					using (new CogChangedEventSuspender(this))
					{
						OnChanged(SfZoneScaleX);
						if (Trained) Untrain();
					}
				}
			}
		}
		#endregion

		#region ZoneScaleY serialized property
		/// <summary>Get or set the scale zone for the Y Scale Component.</summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
		public CogSearchMaxZoneScale ZoneScaleY
		{
			get
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				return zoneScaleY;
			}
			set
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				if (null == value)
				{
					throw new ArgumentNullException("newVal");
				}
				if (zoneScaleY!=value)
				{
					zoneScaleY.Changed -= 
						new CogChangedEventHandler(OnZoneScaleChanged);
					zoneScaleY=value;
					zoneScaleY.Changed +=
						new CogChangedEventHandler(OnZoneScaleChanged);
					using (new CogChangedEventSuspender(this))
					{
						OnChanged(SfZoneScaleY);
						if (Trained) Untrain();
					}
				}
			}
		}
		#endregion 

		#region ZoneScale serialized property
		/// <summary>Get or set the scale zone for the uniform scale component.</summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
		public CogSearchMaxZoneScale ZoneScale
		{
			get
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				return zoneScale;
			}
			set
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				if (null == value)
				{
					throw new ArgumentNullException("newVal");
				}
				if (zoneScale!=value)
				{
					zoneScale.Changed -= 
						new CogChangedEventHandler(OnZoneScaleChanged);
					zoneScale=value;
					zoneScale.Changed += 
						new CogChangedEventHandler(OnZoneScaleChanged);
					using (new CogChangedEventSuspender(this))
					{
						OnChanged(SfZoneScale);
						if (Trained) Untrain();
					}
				}
			}
		}
		#endregion

		#region ZoneAngle serialized property
		/// <summary> Get or set the Angle zone of the angle for angle component. </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
		public CogSearchMaxZoneAngle ZoneAngle
		{
			get
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				return zoneAngle;
			}
			set
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				if (null == value)
				{
					throw new ArgumentNullException("newVal");
				}
				if (zoneAngle!=value)
				{
					zoneAngle.Changed -= 
						new CogChangedEventHandler(OnZoneAngleChanged);
					zoneAngle=value;
					zoneAngle.Changed += 
						new CogChangedEventHandler(OnZoneAngleChanged);
					using (new CogChangedEventSuspender(this))
					{
						OnChanged(SfZoneAngle);
						if (Trained) Untrain();
					}
				}
			}
		}
		#endregion

		#region ZoneSkew serialized property
		/// <summary> Get or set the Angle zone of the angle for skew component. </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
		public CogSearchMaxZoneAngle ZoneSkew
		{
			get
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				return zoneSkew;
			}
			set
			{
				if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
				if (null == value)
				{
					throw new ArgumentNullException("newVal");
				}
				if (zoneSkew!=value)
				{
					zoneSkew.Changed -= 
						new CogChangedEventHandler(OnZoneAngleChanged);
					zoneSkew=value;
					zoneSkew.Changed += 
						new CogChangedEventHandler(OnZoneAngleChanged);
					using (new CogChangedEventSuspender(this))
					{
						OnChanged(SfZoneSkew);
						if (Trained) Untrain();
					}
				}
			}
		}
		#endregion

		#region Untrain method
		/// <summary> Cause the trained status to become untrained.</summary>
		/// <remarks>
		/// Untraining releases the trained pattern. The CogSearchMaxPattern will report that it is not trained by
		/// the Trained property.
		/// </remarks>
		/// <seealso cref="CogSearchMaxPattern.Trained"/>
		public void Untrain()
		{
			if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
			// UntrainNORBELOR returns the dirty flags to report, and zero means nothing changed. The
			// two trained-pattern image flags are added because those results no longer match.
			long dirtyValue = UntrainNORBELOR();
			if (dirtyValue != 0)
			{
				OnChanged(dirtyValue | SfGetTrainedPatternImage | SfGetTrainedPatternImageMask);
			}
		}
		#endregion

		#region Event Handlers
		private void OnTrainImageChanged(object sender, CogChangedEventArgs e)
		{
			if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");

			// Important to capture MaskedImage invalidations due to MaskImage changes
			if ((sender.GetType() == typeof(CogImage24PlanarColor) && (e.StateFlags & 2L) != 0)
				|| ((sender.GetType() == typeof(CogImage8Grey) && (e.StateFlags & 2L) == 0)
				|| (sender.GetType() == typeof(CogImage16Grey) && (e.StateFlags & 2L) == 0)
				|| (sender.GetType() == typeof(CogImage16Range) && (e.StateFlags & 2L) == 0)))
			{
				UnhookCoordinateSpaceTreeChangedEvents(coordinateSpaceTree);
				CogCoordinateSpaceTree coordinateSpaceTree = (sender as ICogImage).CoordinateSpaceTree;
				this.coordinateSpaceTree = coordinateSpaceTree;
				HookCoordinateSpaceTreeChangedEvents(coordinateSpaceTree);
			}

			// This runs unconditionally, so any train image change always raises Untrain. Untrain
			// itself stays quiet when UntrainNORBELOR reports nothing dirtied.
			Untrain();
		}

		// Evaluate fully qualified names for the selected spaces in the trainImage and trainRegion
		private void CacheSelectedSpaceNamesFQ()
		{
			// Nothing is cached when there is no image or no tree, and stale names from earlier
			// calls stay in place.
			ICogImage image = trainImage;
			if (image != null && coordinateSpaceTree != null)
			{
				string trainImageSelectedSpaceName = image.SelectedSpaceName;
				// "#" is kept as it is and not looked up in the tree.
				if (trainImageSelectedSpaceName == "#")
				{
					trainImageSelectedSpaceNameFQ = "#";
				}
				else
				{
					trainImageSelectedSpaceNameFQ = coordinateSpaceTree.LookUpName(trainImageSelectedSpaceName, CogSpaceTreePathnameConstants.AlwaysFullyQualified);
				}

				ICogRegion region = trainRegion;
				if (region != null)
				{
					string trainRegionSelectedSpaceName = region.SelectedSpaceName;
					// The region's space name is resolved relative to the image's fully qualified
					// space, so a partial name refers to a space under the image's selected space.
					string resolvedTrainRegionSelectedSpaceName = coordinateSpaceTree.ResolvePartialName(trainImageSelectedSpaceNameFQ, trainRegionSelectedSpaceName);
					if (resolvedTrainRegionSelectedSpaceName == "#")
					{
						trainRegionSelectedSpaceNameFQ = "#";
					}
					else
					{
						trainRegionSelectedSpaceNameFQ = coordinateSpaceTree.LookUpName(resolvedTrainRegionSelectedSpaceName, CogSpaceTreePathnameConstants.AlwaysFullyQualified);
					}
				}
			}
		}

		private void OnCoordinateSpaceTreeChanged(object sender, CogChangedEventArgs e)
		{
			if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");

			if (Trained)
			{
				Untrain();
			}
		}

		private void OnSpaceTreeChange1(string spaceName)
		{
			if (Trained)
			{
				// Untraining happens only when the changed space is exactly the image's or the
				// region's cached fully qualified selected space. If the image name was never
				// cached, CompareTo against null returns nonzero, so there is no untrain.
				bool untrain = (spaceName.CompareTo(trainImageSelectedSpaceNameFQ) == 0);
				if (!untrain)
				{
					string trainRegionSelectedSpaceName = trainRegionSelectedSpaceNameFQ;
					if (trainRegionSelectedSpaceName != null)
					{
						untrain = (spaceName.CompareTo(trainRegionSelectedSpaceName) == 0);
					}
				}
				if (untrain) Untrain();
			}
		}
		private void OnSpaceTreeTransformChanged(object sender, CogTransformChangedEventArgs e)
		{
			OnSpaceTreeChange1(e.SpaceName);
		}
		private void OnSpaceTreeSubtreeDeleted(object sender, CogSubtreeDeletedEventArgs e)
		{
			OnSpaceTreeChange1(e.OldSpaceName);
		}
		private void OnSpaceTreeChange2(string oldSpaceName, string newSpaceName)
		{
			if (Trained)
			{
				// Only the old name is compared, because a rename or move makes the cached name
				// stale.
				bool untrain = (oldSpaceName.CompareTo(trainImageSelectedSpaceNameFQ) == 0);
				if (!untrain)
				{
					string trainRegionSelectedSpaceName = trainRegionSelectedSpaceNameFQ;
					if (trainRegionSelectedSpaceName != null)
					{
						untrain = (oldSpaceName.CompareTo(trainRegionSelectedSpaceName) == 0);
					}
				}
				if (untrain) Untrain();
			}
		}
		private void OnSpaceTreeNameChanged(object sender, CogNameChangedEventArgs e)
		{
			OnSpaceTreeChange2(e.OldSpaceName, e.NewSpaceName);
		}
		private void OnSpaceTreeSubtreeMoved(object sender, CogSubtreeMovedEventArgs e)
		{
			OnSpaceTreeChange2(e.OldSpaceName, e.NewSpaceName);
		}
		private void HookCoordinateSpaceTreeChangedEvents(CogCoordinateSpaceTree coordinateSpaceTree)
		{
		}

		private void UnhookCoordinateSpaceTreeChangedEvents(CogCoordinateSpaceTree coordinateSpaceTree)
		{
		}

		private void OnTrainRegionChanged(object sender, CogChangedEventArgs e)
		{
			if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
			// Only state changes outside of the shape's low state flags
			//   invalidate the CogSearchMaxPattern.
			if (Trained && ((e.StateFlags & ~0x3FFFEL) != 0))
			{
				Type t = sender.GetType();
				// For the CogPolygon and the CogGeneralContour, changes confined to
				//   some of their own state flags are ignored as well.
				if ((t == typeof(CogPolygon)) && ((e.StateFlags & ~0x700000000000L) == 0)) 
				{
					// no-op, do not untrain
				}
				else
				{
					// The same rule holds for a general contour, with the mask 0x1C000000000.
					if ((t == typeof(CogGeneralContour)) && ((e.StateFlags & ~0x1C000000000L) == 0)) 
					{
						// no-op, do not untrain
					}
					else
					{
						Untrain();
					}
				}
			}
		}
		private void OnOriginChanged(object sender, CogChangedEventArgs e)
		{
			if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
			if (Trained && (trainMode == CogSearchMaxTrainModeConstants.CreateDOFTemplates))
			{
				Untrain();
			}
		}
		private void OnZoneScaleChanged(object sender, CogChangedEventArgs e)
		{
			if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
			if (Trained)
			{
				long flags = e.StateFlags;
				// A change carrying flags of exactly 16 never untrains. A change with 16 plus any
				// other bit goes through the checks below.
				if (flags != 16L)
				{
					CogSearchMaxZoneScale sourceObject = sender as CogSearchMaxZoneScale;
					// Bit 1 set, or a sender that is not a CogSearchMaxZoneScale, always untrains.
					// Only changes without bit 1 are filtered by the zone configuration.
					if (sourceObject != null && (flags & 1L) == 0)
					{
						// Changes that are not of a dirtying nature for the current configuration
						//   are ignored
						if ((sourceObject.Configuration == CogSearchMaxZoneConstants.Nominal) &&
							((flags & 8L) == 0))
						{
							return;
						}
						// In Discreet configuration only bits 2 and 4 count. Flags 8 alone
						// therefore returns early here, while flags 2 or 4 untrains.
						if ((sourceObject.Configuration == CogSearchMaxZoneConstants.Discreet) &&
							((flags & 4L) == 0) &&
							((flags & 2L) == 0))
						{
							return;
						}
					}
					Untrain();
				}
			}
		}
		/// <summary>
		/// This applies the same flag rules as OnZoneScaleChanged, but for the angle and skew
		/// zones. Both zones share this handler.
		/// </summary>
		private void OnZoneAngleChanged(object sender, CogChangedEventArgs e)
		{
			if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
			if (Trained)
			{
				long flags = e.StateFlags;
				if (flags != 16L)
				{
					CogSearchMaxZoneAngle sourceObject = sender as CogSearchMaxZoneAngle;
					if (sourceObject != null && (flags & 1L) == 0)
					{
						// Changes that are not of a dirtying nature for the current configuration
						//   are ignored
						if ((sourceObject.Configuration == CogSearchMaxZoneConstants.Nominal) &&
							((flags & 8L) == 0))
						{
							return;
						}
						if ((sourceObject.Configuration == CogSearchMaxZoneConstants.Discreet) &&
							((flags & 4L) == 0) &&
							((flags & 2L) == 0))
						{
							return;
						}
					}
					Untrain();
				}
			}
		}
		#endregion

		#region private methods
		private void CopyAndAddRootFromTrainImagePixelSpace(ICogImage trainedPatternImage)
		{
			if (isDisposed) throw new ObjectDisposedException("CogSearchMaxPattern");
			CogCoordinateSpaceTree pixelSpaceTree = trainedPatternImage.CoordinateSpaceTree;
			string rootName = pixelSpaceTree.RootName;
			// The trained image gets a copy of its own pixel subtree, so its original tree is left
			// untouched. A space holding the transform from the train image root to "#" is added,
			// then renamed.
			CogCoordinateSpaceTree coordinateSpaceTree = pixelSpaceTree.CopySubtree(rootName);
			// This reads trainImage, so it must be non-null when this is called.
			ICogTransform2D linearTransform = trainImage.GetTransform(rootName, "#");
			coordinateSpaceTree.AddSpace(rootName, Cognex.VisionPro.SearchMax.Implementation.Internal.CoordinateSpaceNames.bstrAddTrainImagePixelSpace, linearTransform,
				false, CogAddSpaceConstants.Transform);
			coordinateSpaceTree.ChangeName(Cognex.VisionPro.SearchMax.Implementation.Internal.CoordinateSpaceNames.bstrAddTrainImagePixelSpace, Cognex.VisionPro.SearchMax.Implementation.Internal.CoordinateSpaceNames.bstrTrainImagePixelSpace);
			trainedPatternImage.CoordinateSpaceTree = coordinateSpaceTree;
		}
		/// <summary>
		/// The factor is |cos(start+delta)/cos(start)|. For example, start 0 and delta pi/3 give
		/// 0.5. A start of pi/2 divides by zero.
		/// </summary>
		private double GetSkewToShearSyFactor(double startSkew, double deltaSkew)
		{
			return Math.Abs(Math.Cos(startSkew + deltaSkew)/Math.Cos(startSkew));
		}
		private double GetSkewToShearSyRangeHigh(double startSkew, double deltaSkewHigh, double deltaSkewLow)
		{
			double deltaSkew;
			int sign1, sign2;
			deltaSkew = startSkew + deltaSkewLow;
			if (-Math.Sin(startSkew + deltaSkewHigh) >= 0)
				sign1 = 1;
			else
				sign1 = -1;
			if (-Math.Sin(deltaSkew) >= 0)
				sign2 = 1;
			else
				sign2 = -1;
			// When -sin at the two range ends differs in sign, the range crosses skew 0. The high
			// value is then the factor at zero skew, 1/|cos(start)|.
			if (sign1 != sign2)
				return GetSkewToShearSyFactor(startSkew, -startSkew);
			else
				return Math.Max(GetSkewToShearSyFactor(startSkew, deltaSkewHigh), GetSkewToShearSyFactor(startSkew, deltaSkewLow));
		}
		private double GetSkewToShearSyRangeLow(double startSkew, double deltaSkewHigh, double deltaSkewLow)
		{
			return Math.Min(GetSkewToShearSyFactor(startSkew, deltaSkewHigh), GetSkewToShearSyFactor(startSkew, deltaSkewLow));
		}
		#endregion

		#region Dispose methods
		/// <summary> Release unmanaged resources.</summary>
		/// <param name="disposing"><see langword="true" /> if the object is being deliberately disposed;
		/// <see langword="false" /> if the disposal is a result of garbage collection.</param>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (isDisposed) return;
			// In the finalizer path only the native handle is freed. Other managed objects may
			// already be finalized and are not touched.
			if (disposing)
			{
				// Release managed members here
				ReleaseManagedResources();
			}
			else
			{
				// Release any unmanaged resources exclusive to this instance
				ReleaseUnmanagedResources();
			}
			isDisposed = true;
		}
		/// <summary>Disposes of the current pattern.</summary>
		public sealed override void Dispose()
		{
			Dispose(true);
			// Finalization is suppressed only after cleanup completes. If cleanup throws, the
			// finalizer still frees the handle.
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
