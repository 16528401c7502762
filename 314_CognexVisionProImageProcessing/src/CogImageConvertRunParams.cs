using System;
using System.Runtime.Serialization;
using Microsoft.Win32.SafeHandles;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;


namespace Cognex.VisionPro.ImageProcessing
{
	/// <summary>
	/// This class encapsulates the run time parameters used by 
	/// the CogImageConvertTool::Run method.
	///</summary>
	[Serializable()]
	[
	CogDocSummaryAttribute("This class encapsulates the run time parameters used by the CogImageConvertTool::Run method.")
	]
	public class CogImageConvertRunParams : CogSerializableChangedEventBase
	{
		// Serialization constructor.
		protected CogImageConvertRunParams(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}


		// Copy constructor.
		public CogImageConvertRunParams(CogImageConvertRunParams pOther)
		{
			// A null source is rejected before any field is read, so a half-copied instance is
			// never produced; the parameter name reported is "Other".
			if (pOther == null)
			{
				throw new ArgumentNullException("Other");
			}

			// Fields are copied directly rather than through the properties. The copy raises no
			// Changed events and skips range checks. That is sound only because the source's
			// values already passed its own setters or came from its constructors.
			this.runMode = pOther.runMode;
			this.sharePelsIfPossible = pOther.sharePelsIfPossible;
			this.intensityFromBayerRedWeight = pOther.intensityFromBayerRedWeight;
			this.intensityFromBayerGreenWeight = pOther.intensityFromBayerGreenWeight;
			this.intensityFromBayerBlueWeight = pOther.intensityFromBayerBlueWeight;
			this.colorFromBayerRedScale = pOther.colorFromBayerRedScale;
			this.colorFromBayerGreenScale = pOther.colorFromBayerGreenScale;
			this.colorFromBayerBlueScale = pOther.colorFromBayerBlueScale;
			this.intensityFromWeightedRGBRedWeight = pOther.intensityFromWeightedRGBRedWeight;
			this.intensityFromWeightedRGBGreenWeight = pOther.intensityFromWeightedRGBGreenWeight;
			this.intensityFromWeightedRGBBlueWeight = pOther.intensityFromWeightedRGBBlueWeight;
			// Every field declared below must be copied here. Any field added to the class and
			// left out of this list keeps its default value in the copy.
			this.bayerType = pOther.bayerType;
		}


		// default constructor
		public CogImageConvertRunParams()
		{
			// The defaults set here are assigned straight to the fields, so constructing an
			// instance never raises Changed.
			this.runMode = CogImageConvertRunModeConstants.Intensity;
			this.sharePelsIfPossible = true;
			this.colorFromBayerRedScale = 1.0;
			this.colorFromBayerGreenScale = 1.0;
			this.colorFromBayerBlueScale = 1.0;
			// These defaults sum to exactly one: 0.299 + 0.587 + 0.114 = 1.000. The Bayer weight
			// documentation asks for that sum.
			this.intensityFromBayerRedWeight = 0.299;
			this.intensityFromBayerGreenWeight = 0.587;
			this.intensityFromBayerBlueWeight = 0.114;
			// These RGB defaults are equal but sum to 0.999, not 1.0. No setter for the RGB
			// weights requires any particular sum.
			this.intensityFromWeightedRGBRedWeight = 0.333;
			this.intensityFromWeightedRGBGreenWeight = 0.333;
			this.intensityFromWeightedRGBBlueWeight = 0.333;
			// BayerType starts as Undefined, so the mosaic layout is unset until a caller assigns
			// it.
			this.bayerType = CogImageConvertBayerTypeConstants.Undefined;
		}

		//=====================================================================
		//
		// Serialization Frame Counter
		//
		private const long Sf0 = 1L;
		//
		// RunMode SF
		//
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event
		/// every time the value of the RunMode property may have changed.
		/// </summary>
		[
		CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value of the RunMode property may have changed.")
		]
		public const long SfRunMode = Sf0;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event
		/// every time the value of the SharePelsIfPossible property may have changed.
		/// </summary>
		[
		CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value of the SharePelsIfPossible property may have changed.")
		]
		public const long SfSharePelsIfPossible = Sf0 << 1;

		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event
		/// every time the value of the ColorFromBayerRedScale property may have changed.
		/// </summary>
		[
		CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value of the ColorFromBayerRedScale property may have changed.")
		]
		public const long SfColorFromBayerRedScale = Sf0 << 2;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event
		/// every time the value of the ColorFromBayerGreenScale property may have changed.
		/// </summary>
		[
		CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value of the ColorFromBayerGreenScale property may have changed.")
			]
		public const long SfColorFromBayerGreenScale = Sf0 << 3;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event
		/// every time the value of the ColorFromBayerBlueScale property may have changed.
		/// </summary>
		[
		CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value of the ColorFromBayerBlueScale property may have changed.")
			]
		public const long SfColorFromBayerBlueScale = Sf0 << 4;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event
		/// every time the value of the IntensityFromBayerRedWeight property may have changed.
		/// </summary>
		[
		CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value of the IntensityFromBayerRedWeight property may have changed.")
			]
		public const long SfIntensityFromBayerRedWeight = Sf0 << 5;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event
		/// every time the value of the IntensityFromBayerGreenWeight property may have changed.
		/// </summary>
		[
		CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value of the IntensityFromBayerGreenWeight property may have changed.")
			]
		public const long SfIntensityFromBayerGreenWeight = Sf0 << 6;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event
		/// every time the value of the IntensityFromBayerBlueWeight property may have changed.
		/// </summary>
		[
		CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value of the IntensityFromBayerBlueWeight property may have changed.")
			]
		public const long SfIntensityFromBayerBlueWeight = Sf0 << 7;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event
		/// every time the value of the WeightedRGBRedWeight property may have changed.
		/// </summary>
		[
		CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value of the WeightedRGBRedWeight property may have changed.")
			]
		public const long SfIntensityFromWeightedRGBRedWeight = Sf0 << 8;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event
		/// every time the value of the WeightedRGBGreenWeight property may have changed.
		/// </summary>
		[
		CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value of the WeightedRGBGreenWeight property may have changed.")
			]
		public const long SfIntensityFromWeightedRGBGreenWeight = Sf0 << 9;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event
		/// every time the value of the WeightedRGBBlueWeight property may have changed.
		/// </summary>
		[
		CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value of the WeightedRGBBlueWeight property may have changed.")
			]
		public const long SfIntensityFromWeightedRGBBlueWeight = Sf0 << 10;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event
		/// every time the value of the BayerType property may have changed.
		/// </summary>
		[
		CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value of the BayerType property may have changed.")
		]
		public const long SfBayerType = Sf0 << 11;

		/// <summary>
		/// This is the first bit not used by this class. It equals 4096, one past SfBayerType at
		/// bit 11 (2048). A derived class should number its own change bits from here so they never
		/// collide with the twelve bits above.
		/// </summary>
		protected const long SfNextSf = Sf0 << 12;


		//=====================================================================
		//
		// Private Data
		//
		private CogImageConvertRunModeConstants runMode;
		/// <summary>
		/// Each field has exactly one change bit. A setter that writes a field must pass that
		/// field's Sf constant to OnChanged, or listeners filtering on the bit will miss the
		/// change.
		/// </summary>
		private bool sharePelsIfPossible;
		private double colorFromBayerRedScale;
		private double colorFromBayerGreenScale;
		private double colorFromBayerBlueScale;
		private double intensityFromBayerRedWeight;
		private double intensityFromBayerGreenWeight;
		private double intensityFromBayerBlueWeight;
		private double intensityFromWeightedRGBRedWeight;
		private double intensityFromWeightedRGBGreenWeight;
		private double intensityFromWeightedRGBBlueWeight;
		private CogImageConvertBayerTypeConstants bayerType;
		

		//=====================================================================
		//
		// Public Properties
		//
		//
		// Property: RunMode
		//
		/// <summary>
		/// Gets or sets how to convert the input image.
		/// </summary>
		[
		CogDocValueAttribute("How to convert the input image."),
		CogDocSummaryAttribute("Gets or sets how to convert the input image."),
		CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes."),
		CogFilterThreshold(CogFilterThresholdConstants.Normal)
		]
		public CogImageConvertRunModeConstants RunMode
		{
			get
			{
				return (this.runMode);
			}
			set
			{
				// Assigning the current value is a no-op and raises no Changed event. Listeners
				// therefore see only real changes.
				if (value != this.runMode)
				{
					this.runMode = value;
					// The field is stored before OnChanged runs, so handlers that read RunMode
					// during the event see the new value.
					base.OnChanged(SfRunMode);
				}
			}
		}


		//
		// Property: SharePelsIfPossible
		//
		/// <summary>
		/// Gets or sets whether to try to produce an output image that shares pixels with the input image.
		/// </summary>
		[
		CogDocValueAttribute("Whether to try to produce an output image that shares pixels with the input image."),
		CogDocSummaryAttribute("Gets or sets whether to try to produce an output image that shares pixels with the input image."),
		CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes."),
		CogFilterThreshold(CogFilterThresholdConstants.Normal)
		]
		public bool SharePelsIfPossible
		{
			get
			{
				return (this.sharePelsIfPossible);
			}
			set
			{
				if (value != this.sharePelsIfPossible)
				{
					this.sharePelsIfPossible = value;
					base.OnChanged(SfSharePelsIfPossible);
				}
			}
		}


		//
		// Property: ColorFromBayerRedScale
		//
		/// <summary>
		/// Nominally computed red value is multiplied by this
		/// scaling factor to produce the output red value.
		/// </summary>
		[
		CogDocValueAttribute("The scaling factor by which to  multiply the nominally computed red value. Must be greater than zero."),
		CogDocSummaryAttribute("Nominally computed red value is multiplied by this scaling factor to produce the output red value."),
		CogDocExceptionAttribute("T:System.ArgumentOutOfRangeException", "If you attempt to set this to a value less than or equal to zero."),
		CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes."),
		CogFilterThreshold(CogFilterThresholdConstants.Low)
		]
		public double ColorFromBayerRedScale
		{
			get
			{
				return (this.colorFromBayerRedScale);
			}
			set
			{
				// The equality test comes before the range check. Setting the current value
				// returns early without validating it, and since the stored value is always valid
				// this never lets a bad value in.
				if (value != this.colorFromBayerRedScale)
				{
					// Zero is rejected as well as negatives: the scale must be strictly greater
					// than zero, so 0.0 throws and 0.0001 is accepted.
					if (value <= 0)
					{
						// The exception is thrown before the assignment. After a failed set, the
						// old scale and its state are left unchanged and no Changed event fires.
						throw new ArgumentOutOfRangeException("ColorFromBayerRedScale", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGT_2, "ColorFromBayerRedScale", 0.0));
					}

					this.colorFromBayerRedScale = value;
					base.OnChanged(SfColorFromBayerRedScale);
				}
			}
		}

		//
		// Property: ColorFromBayerGreenScale
		//
		/// <summary>
		/// Nominally computed green value is multiplied by this
		/// scaling factor to produce the output green value.
		/// </summary>
		[
		CogDocValueAttribute("The scaling factor by which to  multiply the nominally computed green value. Must be greater than zero."),
		CogDocSummaryAttribute("Nominally computed green value is multiplied by this scaling factor to produce the output green value."),
		CogDocExceptionAttribute("T:System.ArgumentOutOfRangeException", "If you attempt to set this to a value less than or equal to zero."),
		CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes."),
		CogFilterThreshold(CogFilterThresholdConstants.Low)
		]
		public double ColorFromBayerGreenScale
		{
			get
			{
				return (this.colorFromBayerGreenScale);
			}
			set
			{
				if (value != this.colorFromBayerGreenScale)
				{
					// The same rule as the red scale applies: the value must be strictly positive,
					// and a failed set leaves the green scale and the events untouched.
					if (value <= 0)
					{
						throw new ArgumentOutOfRangeException("ColorFromBayerGreenScale", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGT_2, "ColorFromBayerGreenScale", 0.0));
					}

					this.colorFromBayerGreenScale = value;
					base.OnChanged(SfColorFromBayerGreenScale);
				}
			}
		}


		//
		// Property: ColorFromBayerBlueScale
		//
		/// <summary>
		/// Nominally computed blue value is multiplied by this
		/// scaling factor to produce the output blue value.
		/// </summary>
		[
		CogDocValueAttribute("The scaling factor by which to  multiply the nominally computed blue value. Must be greater than zero."),
		CogDocSummaryAttribute("Nominally computed blue value is multiplied by this scaling factor to produce the output blue value."),
		CogDocExceptionAttribute("T:System.ArgumentOutOfRangeException", "If you attempt to set this to a value less than or equal to zero."),
		CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes."),
		CogFilterThreshold(CogFilterThresholdConstants.Low)
		]
		public double ColorFromBayerBlueScale
		{
			get
			{
				return (this.colorFromBayerBlueScale);
			}
			set
			{
				if (value != this.colorFromBayerBlueScale)
				{
					// The same rule applies to blue: zero or less throws before anything is
					// stored.
					if (value <= 0)
					{
						throw new ArgumentOutOfRangeException("ColorFromBayerBlueScale", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGT_2, "ColorFromBayerBlueScale", 0.0));
					}

					this.colorFromBayerBlueScale = value;
					base.OnChanged(Cognex.VisionPro.ImageProcessing.CogImageConvertRunParams.SfColorFromBayerBlueScale);
				}
			}
		}


		//
		// Property: IntensityFromBayerRedWeight
		//
		/// <summary>
		/// Output greyscale value is nominally computed red times
		/// this weighting factor plus nominally computed green
		/// times IntensityFromBayerGreenWeight plus nominally computed
		/// blue times IntensityFromBayerBlueWeight.
		/// </summary>
		[
		CogDocValueAttribute("This read/write property must be greater than or equal to zero. Note that this property plus IntensityFromBayerGreenWeight plus IntensityFromBayerBlueWeight must add up to exactly 1.0."),
		CogDocSummaryAttribute("Output greyscale value is nominally computed red times this weighting factor plus nominally computed green times IntensityFromBayerGreenWeight plus nominally computed blue times IntensityFromBayerBlueWeight."),
		CogDocExceptionAttribute("T:System.ArgumentOutOfRangeException", "If you attempt to set this to a value less than zero."),
		CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes."),
		CogFilterThreshold(CogFilterThresholdConstants.Low)
		]
		public double IntensityFromBayerRedWeight
		{
			get
			{
				return (this.intensityFromBayerRedWeight);
			}
			set
			{
				// The equality check runs first. Re-setting the current weight neither validates
				// nor raises Changed.
				if (value != this.intensityFromBayerRedWeight)
				{
					// Both ends of the range are inclusive, so 0.0 and 1.0 are accepted while
					// -0.01 and 1.01 throw. Only this one weight is checked. The three Bayer
					// weights are set independently, so for example 0.5, 0.5, 0.5 is accepted one
					// at a time even though it sums to 1.5.
					if ((value < 0) || (value > 1.0))
					{
						throw new ArgumentOutOfRangeException("IntensityFromBayerRedWeight", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3, "IntensityFromBayerRedWeight", 0.0, 1.0));
					}

					this.intensityFromBayerRedWeight = value;
					base.OnChanged(CogImageConvertRunParams.SfIntensityFromBayerRedWeight);
				}
			}
		}


		//
		// Property: IntensityFromBayerGreenWeight
		//
		/// <summary>
		/// Output greyscale value is nominally computed green times
		/// this weighting factor plus nominally computed red
		/// times IntensityFromBayerRedWeight plus nominally computed
		/// blue times IntensityFromBayerBlueWeight.
		/// </summary>
		[
		CogDocValueAttribute("This read/write property must be greater than or equal to zero. Note that this property plus IntensityFromBayerRedWeight plus IntensityFromBayerBlueWeight must add up to exactly 1.0."),
		CogDocSummaryAttribute("Output greyscale value is nominally computed green times this weighting factor plus nominally computed red times IntensityFromBayerRedWeight plus nominally computed blue times IntensityFromBayerBlueWeight."),
		CogDocExceptionAttribute("T:System.ArgumentOutOfRangeException", "If you attempt to set this to a value less than zero."),
		CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes."),
		CogFilterThreshold(CogFilterThresholdConstants.Low)
		]
		public double IntensityFromBayerGreenWeight
		{
			get
			{
				return (this.intensityFromBayerGreenWeight);
			}
			set
			{
				if (value != this.intensityFromBayerGreenWeight)
				{
					// The green weight follows the same inclusive range [0, 1] and is checked on
					// its own, not against the red and blue weights.
					if ((value < 0) || (value > 1.0))
					{
						throw new ArgumentOutOfRangeException("IntensityFromBayerGreenWeight", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3, "IntensityFromBayerGreenWeight", 0.0, 1.0));
					}

					this.intensityFromBayerGreenWeight = value;
					base.OnChanged(CogImageConvertRunParams.SfIntensityFromBayerGreenWeight);
				}
			}
		}


		//
		// Property: IntensityFromBayerBlueWeight
		//
		/// <summary>
		/// Output greyscale value is nominally computed blue times
		/// this weighting factor plus nominally computed red
		/// times IntensityFromBayerRedWeight plus nominally computed
		/// green times IntensityFromBayerGreenWeight.
		/// </summary>
		[
		CogDocValueAttribute("This read/write property must be greater than or equal to zero. Note that this property plus IntensityFromBayerRedWeight plus IntensityFromBayerGreenWeight must add up to exactly 1.0."),
		CogDocSummaryAttribute("Output greyscale value is nominally computed blue times this weighting factor plus nominally computed red times IntensityFromBayerRedWeight plus nominally computed green times IntensityFromBayerGreenWeight."),
		CogDocExceptionAttribute("T:System.ArgumentOutOfRangeException", "If you attempt to set this to a value less than zero."),
		CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes."),
		CogFilterThreshold(CogFilterThresholdConstants.Low)
		]
		public double IntensityFromBayerBlueWeight
		{
			get
			{
				return (this.intensityFromBayerBlueWeight);
			}
			set
			{
				if (value != this.intensityFromBayerBlueWeight)
				{
					// The blue weight also uses the inclusive range [0, 1], and its check does not
					// involve the other two weights.
					if ((value < 0) || (value > 1.0))
					{
						throw new ArgumentOutOfRangeException("IntensityFromBayerBlueWeight", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3, "IntensityFromBayerBlueWeight", 0.0, 1.0));
					}

					this.intensityFromBayerBlueWeight = value;
					base.OnChanged(CogImageConvertRunParams.SfIntensityFromBayerBlueWeight);
				}
			}
		}


		//
		// Property: IntensityFromWeightedRGBRedWeight
		//
		/// <summary>
		/// Output greyscale value is nominally computed red times
		/// this weighting factor plus nominally computed green
		/// times IntensityFromWeightedRGBGreenWeight plus nominally computed
		/// blue times IntensityFromWeightedRGBBlueWeight.
		/// </summary>
		[
		CogDocValueAttribute("This read/write property can be any floating point number."),
		CogDocSummaryAttribute("Output greyscale value is nominally computed red times this weighting factor plus nominally computed green times IntensityFromWeightedRGBGreenWeight plus nominally computed blue times IntensityFromWeightedRGBBlueWeight."),
		CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes."),
		CogFilterThreshold(CogFilterThresholdConstants.Low)
		]
		public double IntensityFromWeightedRGBRedWeight
		{
			get
			{
				return (this.intensityFromWeightedRGBRedWeight);
			}
			set
			{
				// The RGB weights have no range check at all. Negative values or values above one
				// are stored as given, and only an unchanged value is filtered out.
				if (value != this.intensityFromWeightedRGBRedWeight)
				{
					this.intensityFromWeightedRGBRedWeight = value;
					base.OnChanged(CogImageConvertRunParams.SfIntensityFromWeightedRGBRedWeight);
				}
			}
		}


		//
		// Property: IntensityFromWeightedRGBGreenWeight
		//
		/// <summary>
		/// Output greyscale value is nominally computed green times
		/// this weighting factor plus nominally computed red
		/// times IntensityFromWeightedRGBRedWeight plus nominally computed
		/// blue times IntensityFromWeightedRGBBlueWeight.
		/// </summary>
		[
		CogDocValueAttribute("This read/write property can be any floating point number."),
		CogDocSummaryAttribute("Output greyscale value is nominally computed green times this weighting factor plus nominally computed red times IntensityFromWeightedRGBRedWeight plus nominally computed blue times IntensityFromWeightedRGBBlueWeight."),
		CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes."),
		CogFilterThreshold(CogFilterThresholdConstants.Low)
		]
		public double IntensityFromWeightedRGBGreenWeight
		{
			get
			{
				return (this.intensityFromWeightedRGBGreenWeight);
			}
			set
			{
				if (value != this.intensityFromWeightedRGBGreenWeight)
				{
					// As with the red RGB weight, any double is stored; only assigning the current
					// value is skipped.
					this.intensityFromWeightedRGBGreenWeight = value;
					base.OnChanged(CogImageConvertRunParams.SfIntensityFromWeightedRGBGreenWeight);
				}
			}
		}


		//
		// Property: IntensityFromWeightedRGBBlueWeight
		//
		/// <summary>
		/// Output greyscale value is nominally computed blue times
		/// this weighting factor plus nominally computed green
		/// times IntensityFromWeightedRGBGreenWeight plus nominally computed
		/// red times IntensityFromWeightedRGBRedWeight.
		/// </summary>
		[
		CogDocValueAttribute("This read/write property can be any floating point number."),
		CogDocSummaryAttribute("Output greyscale value is nominally computed blue times this weighting factor plus nominally computed green times IntensityFromWeightedRGBGreenWeight plus nominally computed red times IntensityFromWeightedRGBRedWeight."),
		CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes."),
		CogFilterThreshold(CogFilterThresholdConstants.Low)
		]
		public double IntensityFromWeightedRGBBlueWeight
		{
			get
			{
				return (this.intensityFromWeightedRGBBlueWeight);
			}
			set
			{
				if (value != this.intensityFromWeightedRGBBlueWeight)
				{
					// As with the other RGB weights, any double is stored, and a change raises the
					// blue RGB weight's own bit.
					this.intensityFromWeightedRGBBlueWeight = value;
					base.OnChanged(CogImageConvertRunParams.SfIntensityFromWeightedRGBBlueWeight);
				}
			}
		}


		//
		// Property: BayerType
		//
		/// <summary>
		/// Gets or sets the expected Bayer image type.
		/// </summary>
		[
		CogDocValueAttribute("The Bayer image type."),
		CogDocSummaryAttribute("Gets or sets the expected Bayer image type."),
		CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes."),
		CogFilterThreshold(CogFilterThresholdConstants.Normal)
		]
		public CogImageConvertBayerTypeConstants BayerType
		{
			get
			{
				return (this.bayerType);
			}
			set
			{
				// Any enum value, including Undefined, is accepted without a check. Only a value
				// that differs from the current one raises SfBayerType.
				if (value != this.bayerType)
				{
					this.bayerType = value;
					base.OnChanged(CogImageConvertRunParams.SfBayerType);
				}
			}
		}
	}
}
