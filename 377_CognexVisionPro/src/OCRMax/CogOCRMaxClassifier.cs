/*
 * Wraps an OCRMax character classifier. It holds training parameters, a font, two timeouts and a
 * train-on-run switch, plus a trained flag kept next to an implementation object. Handlers on the
 * font's PropsChanged and the train params' Changed events call Untrain, so editing either one
 * drops the training, and replacing either one through its setter does the same. The Execute
 * overloads check their arguments, build a fresh CogOCRMaxSwapCharSet when the caller gives none,
 * and hand off to overloads that take a swap set. Changes are reported through OnChanged with one
 * of the Sf bit flags, and OnDeserialization must run after deserialization to reattach the
 * untrain handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.OCRMax.Implementation;
using Cognex.VisionPro.OCRMax.Implementation.Internal;
using System.ComponentModel;

namespace Cognex.VisionPro.OCRMax
{
    [Serializable()]
	public partial class CogOCRMaxClassifier : CogSerializableChangedEventBase, System.Runtime.Serialization.IDeserializationCallback
	{
		/// <summary>
		/// Each change flag is a distinct power of two, so flags can be combined in one mask:
		/// SfTrained is 1, SfTrainParams 2, and so on up to SfTrainOnRun at 128, while SfNextSf
		/// (256) is the first bit left free for derived classes.
		/// </summary>
		const long Sf0 = 1L;
		public	const long		SfTrained				= Sf0;
		public	const long		SfTrainParams			= Sf0 << 1;
		public	const long		SfTrainTimeout			= Sf0 << 2;
		public	const long		SfTrainTimeoutEnabled	= Sf0 << 3;
		public	const long		SfTimeout				= Sf0 << 4;
		public	const long		SfTimeoutEnabled		= Sf0 << 5;
		public	const long		SfFont					= Sf0 << 6;
		public	const long		SfTrainOnRun			= Sf0 << 7;
		protected const long	SfNextSf				= Sf0 << 8;
		/// <summary>
		/// Cleared by Untrain whenever the font or train params change, and checked by
		/// CheckTrainStatus.
		/// </summary>
		private	bool				trained_;
		private	CogOCRMaxClassifierTrainParams trainParams_;
		private	double				trainTimeout_;
		private	bool				trainTimeoutEnabled_;
		private	double				timeout_;
		private	bool				timeoutEnabled_;
		private	CogOCRMaxFont				font_;
		private	bool				trainOnRun_;
		/// <summary>
		/// Not serialized, so it reads false on a freshly deserialized object; OnDeserialization
		/// sets it so that its work runs once per instance.
		/// </summary>
		[NonSerialized()]
		private	bool				deserialized_;
		/// <summary>
		/// Untrain clears this object's training, and the copy constructor rebuilds it together
		/// with trained_ so that a copy keeps the same trained state.
		/// </summary>
		private	CogOCRMaxClassifierImpl		classifierImpl_;
		/// <summary>
		/// Trains on demand when nothing is trained and TrainOnRun is set. If the object is still
		/// untrained afterwards, because TrainOnRun is off or training left trained_ false, it
		/// throws CogOperatorNotTrainedException.
		/// </summary>
		private void CheckTrainStatus()
		{
			if(!trained_ && trainOnRun_)
			{
				Train();
			}

			if(!trained_)
				throw new CogOperatorNotTrainedException();
		}
		/// <summary>
		/// Attaches the untrain handler to the current font and train params, skipping either one
		/// if it is null. Each += adds another subscription, so calling this twice on the same
		/// objects would attach the handler twice.
		/// </summary>
		private void StartTracking()
		{
			if (font_ != null)
			{
				font_.PropsChanged+= new CogChangedEventHandler(OnFontOrTrainParamsChanged);
			}
			if (trainParams_ != null)
			{
				trainParams_.Changed+= new CogChangedEventHandler(OnFontOrTrainParamsChanged);
			}
		}
		/// <summary>
		/// Any change inside the font or train params makes the existing training out of date, so
		/// the training is dropped.
		/// </summary>
		private void OnFontOrTrainParamsChanged(object sender, CogChangedEventArgs e)
		{
			Untrain();
		}
		/// <summary>
		/// Event tracking is left to OnDeserialization, which reattaches the untrain handlers.
		/// </summary>
		protected CogOCRMaxClassifier(SerializationInfo info,StreamingContext ctxt) : base(info,ctxt)
		{
		}
		/// <summary>
		/// New train params, font and implementation objects are built from the source's rather
		/// than shared, and StartTracking hooks the new ones, so later edits to the source untrain
		/// only the source. A null member on the source stays null here.
		/// </summary>
		public CogOCRMaxClassifier(CogOCRMaxClassifier other)
		{
			if (other == null) 
			{
				throw new ArgumentNullException("other");
			}

			this.trained_ = other.trained_;
			if (other.trainParams_ != null)
			{
				this.trainParams_ = new CogOCRMaxClassifierTrainParams(other.trainParams_);
			}
			this.trainTimeout_ = other.trainTimeout_;
			this.trainTimeoutEnabled_ = other.trainTimeoutEnabled_;
			this.timeout_ = other.timeout_;
			this.timeoutEnabled_ = other.timeoutEnabled_;
			if (other.font_ != null)
			{
				this.font_ = new CogOCRMaxFont(other.font_);
			}
			this.trainOnRun_ = other.trainOnRun_;
			this.deserialized_ = other.deserialized_;
			if (other.classifierImpl_ != null)
			{
				this.classifierImpl_ = new CogOCRMaxClassifierImpl(other.classifierImpl_);
			}
			StartTracking();
		}
		/// <summary>
		/// Defaults: untrained, both timeouts set to 5000 and disabled, train-on-run on, with a new
		/// font and new train params.
		/// </summary>
		public CogOCRMaxClassifier()
		{
			trained_ = false;
			trainParams_ = new CogOCRMaxClassifierTrainParams();
			trainTimeout_ = 5000.0;
			trainTimeoutEnabled_ = false;
			timeout_ = 5000.0;
			timeoutEnabled_ = false;
			font_ = new CogOCRMaxFont();
			trainOnRun_ = true;
			deserialized_ = false;
			classifierImpl_ = new CogOCRMaxClassifierImpl();
			StartTracking();
		}
		[DefaultValue(false)]
		[CogFilterThresholdAttribute(CogFilterThresholdConstants.Auto)]
		public	bool	Trained
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return trained_;
			}
		}
		[CogFilterThresholdAttribute(CogFilterThresholdConstants.Auto)]
		public	CogOCRMaxClassifierTrainParams		TrainParams
		{
			get
			{
				return trainParams_;
			}
			// Rejects null, and assigning the object already held does nothing. Otherwise the
			// handler moves from the old params to the new ones, and Untrain runs before the swap,
			// all inside a SuspendChangedEvent and ResumeAndRaiseChangedEvent pair.
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("newVal");
				}
				if (value != trainParams_)
				{
					SuspendChangedEvent();
					if (trainParams_ != null)
					{
						trainParams_.Changed -= new CogChangedEventHandler(OnFontOrTrainParamsChanged);
					}
					Untrain();
					trainParams_ = value;
					OnChanged(SfTrainParams);
					if (trainParams_ != null)
					{
						trainParams_.Changed += new CogChangedEventHandler(OnFontOrTrainParamsChanged);
					}
					ResumeAndRaiseChangedEvent();
				}
			}
		}

		[DefaultValue(5000.0)]
		[CogFilterThresholdAttribute(CogFilterThresholdConstants.Auto)]
		[CogRangeDouble(0.0, Double.MaxValue)]
		public	double		TrainTimeout
		{
			get
			{
				return trainTimeout_;
			}
			// Accepts 0 through Double.MaxValue. For example, -1 or positive infinity throws
			// ArgumentOutOfRangeException, while 0 is kept. An equal value raises no change.
			set
			{
				if ( !((value < 0) || (value > Double.MaxValue)) ) 
				{
					if (value != trainTimeout_)
					{
						trainTimeout_ = value;
						OnChanged(SfTrainTimeout);
					}
				}
				else
				{
					throw new ArgumentOutOfRangeException("newVal",CogLocalizer.FormatString(
						typeof(CogCoreResourceKeys),
						CogCoreResourceKeys.RkInvalidArgRange_3,
						"newVal",
						0.0,
						Double.MaxValue));
				}
			}
		}
		[CogFilterThresholdAttribute(CogFilterThresholdConstants.Auto)]
		[DefaultValue(false)]
		public	bool		TrainTimeoutEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return trainTimeoutEnabled_;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (value != trainTimeoutEnabled_)
				{
					trainTimeoutEnabled_ = value;
					OnChanged(SfTrainTimeoutEnabled);
				}
			}
		}
		[CogFilterThresholdAttribute(CogFilterThresholdConstants.Auto)]
		[DefaultValue(5000.0)]
		[CogRangeDouble(0.0, Double.MaxValue)]
		public	double		Timeout
		{
			get
			{
				return timeout_;
			}
			// Same range rule as TrainTimeout, reported with SfTimeout.
			set
			{
				if ( !((value < 0) || (value > Double.MaxValue)) ) 
				{
					if (value != timeout_)
					{
						timeout_ = value;
						OnChanged(SfTimeout);
					}
				}
				else
				{
					throw new ArgumentOutOfRangeException("newVal",CogLocalizer.FormatString(
						typeof(CogCoreResourceKeys),
						CogCoreResourceKeys.RkInvalidArgRange_3,
						"newVal",
						0.0,
						Double.MaxValue));
				}
			}
		}
		[CogFilterThresholdAttribute(CogFilterThresholdConstants.Auto)]
		[DefaultValue(false)]
		public	bool		TimeoutEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return timeoutEnabled_;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (value != timeoutEnabled_)
				{
					timeoutEnabled_ = value;
					OnChanged(SfTimeoutEnabled);
				}
			}
		}
		[CogFilterThresholdAttribute(CogFilterThresholdConstants.Auto)]
		public	CogOCRMaxFont	Font
		{
			get
			{
				return font_;
			}
			// Works like the TrainParams setter: null is rejected, the untrain handler moves to
			// the new font's PropsChanged, and the current training is dropped before the new font
			// is stored.
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("newVal");
				}
				if (value != font_)
				{
					SuspendChangedEvent();
					if (font_ != null)
					{
						font_.PropsChanged -= new CogChangedEventHandler(OnFontOrTrainParamsChanged);
					}
					Untrain();
					font_ = value;
					font_.PropsChanged += new CogChangedEventHandler(OnFontOrTrainParamsChanged);
					OnChanged(SfFont);
					ResumeAndRaiseChangedEvent();
				}
			}
		}
		[CogFilterThresholdAttribute(CogFilterThresholdConstants.Auto)]
		[DefaultValue(true)]
		public	bool		TrainOnRun
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return trainOnRun_;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (value != trainOnRun_)
				{
					trainOnRun_ = value;
					OnChanged(SfTrainOnRun);
				}
			}
		}
		/// <summary>
		/// Does nothing when already untrained, so repeated change events raise SfTrained only once
		/// until the classifier is trained again.
		/// </summary>
		public void Untrain()
		{
			if (trained_)
			{
				classifierImpl_.Untrain();
				trained_ = false;
				OnChanged(SfTrained);
			}
		}
		/// <summary>
		/// Convenience overload: validates its arguments, then passes a newly constructed
		/// CogOCRMaxSwapCharSet to the overload that takes one.
		/// </summary>
		public CogOCRMaxClassifierLineResult Execute(IEnumerable<CogOCRMaxChar> characters, CogOCRMaxClassifierRunParams runParams)
		{
			if (characters == null)
			{
				throw new ArgumentNullException("characters");
			}
			if (runParams == null)
			{
				throw new ArgumentNullException("runParams");
			}

			CogOCRMaxSwapCharSet swapCharSet = new CogOCRMaxSwapCharSet();

			return Execute(characters, runParams, swapCharSet);
		}
		public CogOCRMaxClassifierPositionResult Execute(CogOCRMaxChar character, CogOCRMaxClassifierRunParams runParams)
		{
			if (character == null)
			{
				throw new ArgumentNullException("character");
			}
			if (runParams == null)
			{
				throw new ArgumentNullException("runParams");
			}

			CogOCRMaxSwapCharSet swapCharSet = new CogOCRMaxSwapCharSet();

			return Execute(character, runParams, swapCharSet);
		}
		/// <summary>
		/// Takes runParams first, unlike the other overloads, and forwards to the runParams-first
		/// overload with a newly constructed swap set.
		/// </summary>
		public CogOCRMaxClassifierLineResult Execute(CogOCRMaxClassifierRunParams runParams, IList<CogOCRMaxSegmenterPositionResult> segmentedCharacters)
		{
			if (segmentedCharacters == null)
			{
				throw new ArgumentNullException("segmentedCharacters");
			}
			if (runParams == null)
			{
				throw new ArgumentNullException("runParams");
			}

			CogOCRMaxSwapCharSet swapCharSet = new CogOCRMaxSwapCharSet();

			return Execute(runParams, swapCharSet, segmentedCharacters);
		}
		public CogOCRMaxClassifierPositionResult Execute(CogOCRMaxSegmenterPositionResult segmentedCharacter, CogOCRMaxClassifierRunParams runParams)
		{
			if (segmentedCharacter == null)
			{
				throw new ArgumentNullException("segmentedCharacter");
			}
			if (runParams == null)
			{
				throw new ArgumentNullException("runParams");
			}

			CogOCRMaxSwapCharSet swapCharSet = new CogOCRMaxSwapCharSet();

			return Execute(segmentedCharacter, runParams, swapCharSet);
		}
		/// <summary>
		/// Unwraps the segmenter result to its Character and classifies that character alone.
		/// </summary>
		public CogOCRMaxClassifierPositionResult Execute(CogOCRMaxSegmenterPositionResult segmentedCharacter, CogOCRMaxClassifierRunParams runParams, CogOCRMaxSwapCharSet swapCharSet)
		{
			if (segmentedCharacter == null)
			{
				throw new ArgumentNullException("segmentedCharacter");
			}
			if (runParams == null)
			{
				throw new ArgumentNullException("runParams");
			}
			if (swapCharSet == null)
			{
				throw new ArgumentNullException("swapCharSet");
			}

			return Execute(segmentedCharacter.Character, runParams, swapCharSet);
		}

		/// <summary>
		/// Builds no default swap set, so a null one is rejected, and passes the line result to the
		/// runParams-first overload.
		/// </summary>
		public CogOCRMaxClassifierLineResult Execute(CogOCRMaxSegmenterLineResult segmentedCharacters, CogOCRMaxClassifierRunParams runParams, CogOCRMaxSwapCharSet swapCharSet)
		{
			if (segmentedCharacters == null)
			{
				throw new ArgumentNullException("segmentedCharacters");
			}
			if (runParams == null)
			{
				throw new ArgumentNullException("runParams");
			}
			if (swapCharSet == null)
			{
				throw new ArgumentNullException("swapCharSet");
			}

			return Execute(runParams, swapCharSet, segmentedCharacters);
		}

		public CogOCRMaxClassifierLineResult Execute(CogOCRMaxSegmenterLineResult segmentedCharacters, CogOCRMaxClassifierRunParams runParams)
		{
			if (segmentedCharacters == null)
			{
				throw new ArgumentNullException("segmentedCharacters");
			}
			if (runParams == null)
			{
				throw new ArgumentNullException("runParams");
			}

			CogOCRMaxSwapCharSet swapCharSet = new CogOCRMaxSwapCharSet();

			return Execute(segmentedCharacters, runParams, swapCharSet);
		}

		/// <summary>
		/// Guarded by deserialized_ so it runs once per instance. It finishes the font's own
		/// deserialization before StartTracking hooks the font and train params, so the untrain
		/// handlers exist again on the restored object.
		/// </summary>
		public virtual void OnDeserialization(object sender)
		{
			if (!deserialized_)
			{
				deserialized_ = true;
				
				// Perform deserialization of child objects.
				Font.OnDeserialization(sender);
				
				StartTracking();
			}
		}
	}
}
