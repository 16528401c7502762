using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using Cognex.VisionPro;
using Cognex.VisionPro.OCRMax;
using Cognex.VisionPro.OCRMax.Implementation.Resources;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.OCRMax
{
	/// <summary>
	/// Get results from a <see cref="T:Cognex.VisionPro.OCRMax.CogOCRMaxTool" /> tool run.
	/// </summary>
	[Serializable]
	public class CogOCRMaxPositionResult : CogSerializableObjectBase
	{
		private int characterCode_;

		private CogOCRMaxPositionResultStatusConstants status_;

		private double score_;

		private CogOCRMaxPolarityConstants polarity_;

		private CogRectangleAffine markRect_;

		private CogRectangleAffine cellRect_;

		private CogOCRMaxClassifierConfusionExplanationConstants confusionExplanation_;

		private CogOCRMaxClassifierCharResult confusionCharacter_;

		private double confidenceScore_;

		private CogOCRMaxClassifierCharResultCollection alternativeCharacters_;

		private CogReadOnlyIntCollection skippedTrainCharacterIndices_;

		private CogImage8Grey processedImage_;

		private CogOCRMaxSegmenterPositionResult segmenterPositionResult_;

		private CogOCRMaxFieldingPositionResult fieldingPositionResult_;

		private CogOCRMaxFieldingConfusionMetricConstants confusionMetric_;

		private double acceptThreshold_;

		private double confidenceThreshold_;

		private int iD_;

		/// <summary>
		/// Derives status, scores and regions from the fielding and segmenter results and the
		/// thresholds, so those fields and both thresholds must be set before this runs. Without a
		/// fielding result the position is NotRead with empty candidate collections, and
		/// confidenceScore_, confusionExplanation_ and processedImage_ keep their field defaults.
		/// </summary>
		private void Initialize()
		{
			bool hasFieldingResult = fieldingPositionResult_ != null;
			bool hasSegmenterResult = segmenterPositionResult_ != null;
			if (!hasFieldingResult)
			{
				// Same character code the parameterless constructor and the CharacterCode default
				// value use for a position with no read character.
				characterCode_ = 63488;
				status_ = CogOCRMaxPositionResultStatusConstants.NotRead;
				score_ = 0.0;
				// Regions and polarity are taken from the segmenter result only when one exists;
				// otherwise the values set by the constructor are kept, which is how the
				// constructor taking explicit rectangles and polarity keeps them.
				if (hasSegmenterResult)
				{
					polarity_ = segmenterPositionResult_.Character.Polarity;
					markRect_ = segmenterPositionResult_.MarkRect;
					cellRect_ = segmenterPositionResult_.CellRect;
				}
				confusionCharacter_ = new CogOCRMaxClassifierCharResult();
				alternativeCharacters_ = new CogOCRMaxClassifierCharResultCollection();
				skippedTrainCharacterIndices_ = new CogReadOnlyIntCollection();
			}
			else
			{
				// The primary character code is taken even for Failed or Mismatch positions, so
				// CharacterCode alone does not show whether the read passed; Status does.
				characterCode_ = fieldingPositionResult_.PostFieldingClassifierResult.PrimaryCharacter.Key.CharacterCode;
				double primaryScore;
				double confusionCharacterScore;
				// The classifier's own Failed status is refined here: a Failed position becomes
				// Mismatch when the confusion character still clears the accept threshold,
				// otherwise it stays Failed. In both cases the primary score is kept as Score
				// below.
				if (fieldingPositionResult_.PostFieldingClassifierResult.Status == CogOCRMaxClassifierPositionStatusConstants.Failed)
				{
					if (fieldingPositionResult_.PostFieldingClassifierResult.ConfusionCharacter.Score > acceptThreshold_)
					{
						status_ = CogOCRMaxPositionResultStatusConstants.Mismatch;
						confusionExplanation_ = CogOCRMaxClassifierConfusionExplanationConstants.NotConfused;
					}
					else
					{
						status_ = CogOCRMaxPositionResultStatusConstants.Failed;
						confusionExplanation_ = CogOCRMaxClassifierConfusionExplanationConstants.NotConfused;
					}
				}
				else
				{
					primaryScore = fieldingPositionResult_.PostFieldingClassifierResult.PrimaryCharacter.Score;
					confusionCharacterScore = fieldingPositionResult_.PostFieldingClassifierResult.ConfusionCharacter.Score;
					// The gap is compared with a strict less-than, so with a threshold of 0 no
					// pair of scores is ever Confused by this test, and an exact tie at the
					// threshold falls through to the later branches.
					double threshold = confidenceThreshold_;
					// Order matters: the confidence gap is tested before the accept threshold, so
					// a primary score above acceptThreshold_ is still Confused when the runner-up
					// is within confidenceThreshold_. For example, with a threshold of 10, scores
					// of 85 and 80 give Confused, 70 and 85 give Mismatch, and 85 and 70 go on to
					// the accept test.
					if (Math.Abs(primaryScore - confusionCharacterScore) < threshold)
					{
						status_ = CogOCRMaxPositionResultStatusConstants.Confused;
						confusionExplanation_ = CogOCRMaxClassifierConfusionExplanationConstants.ConfidenceScoreTooLow;
					}
					else if (confusionCharacterScore - primaryScore > threshold)
					{
						status_ = CogOCRMaxPositionResultStatusConstants.Mismatch;
						confusionExplanation_ = CogOCRMaxClassifierConfusionExplanationConstants.NotConfused;
					}
					else if (primaryScore > acceptThreshold_)
					{
						// A validation failure reported by the classifier overrides an otherwise
						// passing score and is kept as the explanation.
						if (fieldingPositionResult_.PostFieldingClassifierResult.ConfusionExplanation == CogOCRMaxClassifierConfusionExplanationConstants.ClassificationValidationFailure)
						{
							status_ = CogOCRMaxPositionResultStatusConstants.Confused;
							confusionExplanation_ = CogOCRMaxClassifierConfusionExplanationConstants.ClassificationValidationFailure;
						}
						else
						{
							status_ = CogOCRMaxPositionResultStatusConstants.Read;
							confusionExplanation_ = CogOCRMaxClassifierConfusionExplanationConstants.NotConfused;
						}
					}
					else
					{
						status_ = CogOCRMaxPositionResultStatusConstants.Failed;
						confusionExplanation_ = CogOCRMaxClassifierConfusionExplanationConstants.NotConfused;
					}
				}
				score_ = fieldingPositionResult_.PostFieldingClassifierResult.PrimaryCharacter.Score;
				confidenceScore_ = fieldingPositionResult_.PostFieldingClassifierResult.ConfidenceScore;
				if (hasSegmenterResult)
				{
					polarity_ = segmenterPositionResult_.Character.Polarity;
					markRect_ = segmenterPositionResult_.MarkRect;
					cellRect_ = segmenterPositionResult_.CellRect;
				}
				// These collections and the image are shared with the fielding result, not copied.
				confusionCharacter_ = fieldingPositionResult_.PostFieldingClassifierResult.ConfusionCharacter;
				alternativeCharacters_ = fieldingPositionResult_.PostFieldingClassifierResult.AlternativeCharacters;
				skippedTrainCharacterIndices_ = fieldingPositionResult_.PostFieldingClassifierResult.SkippedTrainCharacterIndices;
				processedImage_ = fieldingPositionResult_.PostFieldingClassifierResult.ProcessedImage;
			}
		}

		/// <summary>
		/// Used when regions and polarity are supplied directly; there is no segmenter result, so
		/// GetCharacter throws on an instance built this way.
		/// </summary>
		internal CogOCRMaxPositionResult(CogRectangleAffine cellRect, CogRectangleAffine markRect, CogOCRMaxPolarityConstants polarity, CogOCRMaxFieldingPositionResult fieldingPositionResult, CogOCRMaxFieldingConfusionMetricConstants confusionMetric, double acceptThreshold, double confidenceThreshold)
		{
			polarity_ = polarity;
			markRect_ = markRect;
			cellRect_ = cellRect;
			fieldingPositionResult_ = fieldingPositionResult;
			confusionMetric_ = confusionMetric;
			acceptThreshold_ = acceptThreshold;
			confidenceThreshold_ = confidenceThreshold;
			// -1 marks an ID not yet assigned through SetID.
			iD_ = -1;
			Initialize();
		}

		/// <summary>
		/// Takes regions and polarity from the segmenter result when it is not null.
		/// </summary>
		internal CogOCRMaxPositionResult(CogOCRMaxSegmenterPositionResult segmenterPositionResult, CogOCRMaxFieldingPositionResult fieldingPositionResult, CogOCRMaxFieldingConfusionMetricConstants confusionMetric, double acceptThreshold, double confidenceThreshold)
		{
			segmenterPositionResult_ = segmenterPositionResult;
			fieldingPositionResult_ = fieldingPositionResult;
			confusionMetric_ = confusionMetric;
			acceptThreshold_ = acceptThreshold;
			confidenceThreshold_ = confidenceThreshold;
			iD_ = -1;
			Initialize();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Cognex.VisionPro.OCRMax.CogOCRMaxPositionResult" /> class
		/// from the specified <see cref="T:System.Runtime.Serialization.SerializationInfo" /> and
		/// <see cref="T:System.Runtime.Serialization.StreamingContext" />.
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="ctxt">The source for this deserialization.</param>
		protected CogOCRMaxPositionResult(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Cognex.VisionPro.OCRMax.CogOCRMaxPositionResult" /> class
		/// from another <see cref="T:Cognex.VisionPro.OCRMax.CogOCRMaxPositionResult" />.
		/// </summary>
		/// <param name="other">The <see cref="T:Cognex.VisionPro.OCRMax.CogOCRMaxPositionResult" /> that you want to copy.</param>
		public CogOCRMaxPositionResult(CogOCRMaxPositionResult other)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			characterCode_ = other.characterCode_;
			status_ = other.status_;
			score_ = other.score_;
			polarity_ = other.polarity_;
			if (other.markRect_ != null)
			{
				markRect_ = new CogRectangleAffine(other.markRect_);
			}
			if (other.cellRect_ != null)
			{
				cellRect_ = new CogRectangleAffine(other.cellRect_);
			}
			confusionExplanation_ = other.confusionExplanation_;
			if (other.confusionCharacter_ != null)
			{
				confusionCharacter_ = new CogOCRMaxClassifierCharResult(other.confusionCharacter_);
			}
			confidenceScore_ = other.confidenceScore_;
			if (other.alternativeCharacters_ != null)
			{
				alternativeCharacters_ = new CogOCRMaxClassifierCharResultCollection(other.alternativeCharacters_);
			}
			if (other.skippedTrainCharacterIndices_ != null)
			{
				skippedTrainCharacterIndices_ = new CogReadOnlyIntCollection(other.skippedTrainCharacterIndices_);
			}
			if (other.processedImage_ != null)
			{
				processedImage_ = new CogImage8Grey(other.processedImage_);
			}
			if (other.segmenterPositionResult_ != null)
			{
				segmenterPositionResult_ = new CogOCRMaxSegmenterPositionResult(other.segmenterPositionResult_);
			}
			if (other.fieldingPositionResult_ != null)
			{
				fieldingPositionResult_ = new CogOCRMaxFieldingPositionResult(other.fieldingPositionResult_);
			}
			confusionMetric_ = other.confusionMetric_;
			acceptThreshold_ = other.acceptThreshold_;
			confidenceThreshold_ = other.confidenceThreshold_;
			iD_ = other.iD_;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Cognex.VisionPro.OCRMax.CogOCRMaxPositionResult" /> class.
		/// </summary>
		public CogOCRMaxPositionResult()
		{
			characterCode_ = 63488;
			status_ = CogOCRMaxPositionResultStatusConstants.NotRead;
			score_ = 0.0;
			polarity_ = CogOCRMaxPolarityConstants.Unknown;
			markRect_ = null;
			cellRect_ = null;
			confusionExplanation_ = CogOCRMaxClassifierConfusionExplanationConstants.NotConfused;
			confusionCharacter_ = new CogOCRMaxClassifierCharResult();
			confidenceScore_ = 0.0;
			alternativeCharacters_ = new CogOCRMaxClassifierCharResultCollection();
			skippedTrainCharacterIndices_ = new CogReadOnlyIntCollection();
			processedImage_ = null;
			segmenterPositionResult_ = new CogOCRMaxSegmenterPositionResult();
			fieldingPositionResult_ = new CogOCRMaxFieldingPositionResult();
			confusionMetric_ = CogOCRMaxFieldingConfusionMetricConstants.OnlyFieldedCharacters;
			acceptThreshold_ = 0.0;
			confidenceThreshold_ = 0.0;
			iD_ = -1;
		}

		/// <summary>
		/// Gets the character code of the best candidate character.
		/// </summary>
		/// <value>The <see cref="T:System.Int32" /> representation of the best candidate character.</value>
		[DefaultValue(63488)]
		[CogFilterThreshold(CogFilterThresholdConstants.Normal)]
		public int CharacterCode => characterCode_;

		/// <summary>
		/// Gets the status of the <see cref="T:Cognex.VisionPro.OCRMax.CogOCRMaxTool" /> runtime operation for this position. <see cref="T:Cognex.VisionPro.OCRMax.CogOCRMaxPositionResultStatusConstants" /> ("Read" is returned in "TrainStandard" and "TrainClassifier" modes).
		/// </summary>
		/// <value><see cref="F:Cognex.VisionPro.OCRMax.CogOCRMaxPositionResultStatusConstants.Read" />, <see cref="F:Cognex.VisionPro.OCRMax.CogOCRMaxPositionResultStatusConstants.Confused" />, <see cref="F:Cognex.VisionPro.OCRMax.CogOCRMaxPositionResultStatusConstants.Mismatch" />, <see cref="F:Cognex.VisionPro.OCRMax.CogOCRMaxPositionResultStatusConstants.Failed" />, or <see cref="F:Cognex.VisionPro.OCRMax.CogOCRMaxPositionResultStatusConstants.NotRead" />.</value>
		[DefaultValue(CogOCRMaxPositionResultStatusConstants.NotRead)]
		[CogFilterThreshold(CogFilterThresholdConstants.Normal)]
		public CogOCRMaxPositionResultStatusConstants Status => status_;

		/// <summary>
		/// Gets the score of the primary character. The value is always between 0 and 100.
		/// A value of 100 represents a perfect match; a value of 0 represents a complete mismatch.
		/// </summary>
		/// <value>The score of the primary character.</value>
		[DefaultValue(0)]
		[CogFilterThreshold(CogFilterThresholdConstants.Normal)]
		public double Score => score_;

		/// <summary>
		/// Gets the polarity of the character.
		/// </summary>
		/// <value>The polarity of the character.</value>
		[DefaultValue(CogOCRMaxPolarityConstants.Unknown)]
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		public CogOCRMaxPolarityConstants Polarity => polarity_;

		/// <summary>
		/// Gets the region within which the character's mark was determined to fall.
		/// </summary>
		/// <value>The region within which the character's mark was determined to fall.</value>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		public CogRectangleAffine MarkRect => markRect_;

		/// <summary>
		/// Gets the boundary of the character's mark, for your information only.
		/// </summary>
		/// <value>The boundary of the character's mark, for your information only.</value>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		public CogRectangleAffine CellRect => cellRect_;

		/// <summary>
		/// Gets the reason for the result status.
		/// </summary>
		/// <value>The reason for the result status.</value>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		[DefaultValue(CogOCRMaxClassifierConfusionExplanationConstants.NotConfused)]
		public CogOCRMaxClassifierConfusionExplanationConstants ConfusionExplanation => confusionExplanation_;

		/// <summary>
		/// Gets the name of the character that scored second-highest.
		/// </summary>
		/// <value>The name of the character that scored second-highest.</value>
		[CogFilterThreshold(CogFilterThresholdConstants.Normal)]
		public CogOCRMaxClassifierCharResult ConfusionCharacter => confusionCharacter_;

		/// <summary>
		/// Gets the confidence of the <see cref="T:Cognex.VisionPro.OCRMax.CogOCRMaxTool" />'s result.
		/// The value is always between 0 and 100.
		/// </summary>
		/// <value>The confidence of the <see cref="T:Cognex.VisionPro.OCRMax.CogOCRMaxTool" />'s result.</value>
		[DefaultValue(0)]
		[CogFilterThreshold(CogFilterThresholdConstants.Normal)]
		public double ConfidenceScore => confidenceScore_;

		/// <summary>
		/// Gets the position result's ID number, for your use only.
		/// </summary>
		/// <value>The position result's ID number, for your use only.</value>
		[DefaultValue(-1)]
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		public int ID => iD_;

		/// <summary>
		/// Gets the names of the alternative characters and their scores.
		/// </summary>
		/// <value>The <see cref="T:Cognex.VisionPro.OCRMax.CogOCRMaxClassifierCharResultCollection" /> containing the names of the alternative characters and their scores.</value>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		public CogOCRMaxClassifierCharResultCollection AlternativeCharacters => alternativeCharacters_;

		/// <summary>
		/// Gets the indices of the training characters that were skipped.
		/// </summary>
		/// <value>The <see cref="T:Cognex.VisionPro.Implementation.CogReadOnlyIntCollection" />
		/// of training characters that were skipped. If this list is empty, no training characters were skipped.
		/// </value>
		[CogFilterThreshold(CogFilterThresholdConstants.TraceDiagnostic)]
		public CogReadOnlyIntCollection SkippedTrainCharacterIndices => skippedTrainCharacterIndices_;

		/// <summary>
		/// Gets the image of the tool's internal working result.
		/// </summary>
		/// <value>The image of the tool's internal working result.</value>
		[CogFilterThreshold(CogFilterThresholdConstants.TraceDiagnostic)]
		public CogImage8Grey ProcessedImage => processedImage_;

		/// <summary>
		/// Gets the best candidate character.
		/// </summary>
		/// <value>The best candidate character.</value>
		public CogOCRMaxChar GetCharacter()
		{
			CogOCRMaxSegmenterPositionResult cogOCRMaxSegmenterPositionResult = segmenterPositionResult_;
			if (cogOCRMaxSegmenterPositionResult == null)
			{
				throw new InvalidOperationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.OCRMax.Implementation.Resources.CogOCRMaxResourceKeys), Cognex.VisionPro.OCRMax.Implementation.Resources.CogOCRMaxResourceKeys.RkGetCharacterFieldingInserted));
			}
			return new CogOCRMaxChar(cogOCRMaxSegmenterPositionResult.Character)
			{
				CharacterCode = CharacterCode
			};
		}

		/// <summary>
		/// Gets the best candidate character as a string, or an unknown character marker if the character was not read.
		/// </summary>
		/// <param name="unknownCharacterMarker">The unknown character marker to return
		/// if the character was not read or
		/// "NotRead" is returned in "TrainStandard" and "TrainClassifier" modes.</param>
		/// <returns>
		/// The string representing the name of the best candidate character
		/// or an unknown character marker.
		/// </returns>
		public string GetString(string unknownCharacterMarker)
		{
			if (unknownCharacterMarker == null)
			{
				throw new ArgumentNullException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.OCRMax.Implementation.Resources.CogOCRMaxResourceKeys), Cognex.VisionPro.OCRMax.Implementation.Resources.CogOCRMaxResourceKeys.RkBlankCannotBeNull), "unknownCharacterMarker"));
			}
			if (string.IsNullOrEmpty(unknownCharacterMarker))
			{
				throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.OCRMax.Implementation.Resources.CogOCRMaxResourceKeys), Cognex.VisionPro.OCRMax.Implementation.Resources.CogOCRMaxResourceKeys.RkBlankCannotBeEmpty), "unknownCharacterMarker"));
			}
			return CogOCRMaxChar.GetStringFromCharCode(CharacterCode, unknownCharacterMarker);
		}

		/// <summary>
		/// Gets the best candidate character as a string.
		/// </summary>
		/// <returns>The string representing the name of the best candidate character.</returns>
		[CogFilterThreshold(CogFilterThresholdConstants.Normal)]
		public string GetString()
		{
			// "?" is the marker used when no character was read.
			return GetString("?");
		}

		/// <summary>
		/// Returns the best candidate character string, character code, result status, and score as a string.
		/// </summary>
		/// <returns>The best candidate character string, character code, result status, and score in string form.</returns>
		/// <seealso cref="M:Cognex.VisionPro.OCRMax.CogOCRMaxPositionResult.GetString" />
		/// <seealso cref="P:Cognex.VisionPro.OCRMax.CogOCRMaxPositionResult.CharacterCode" />
		public override string ToString()
		{
			// Uses GetString(), so an unread position shows "?" alongside its raw character code.
			return string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.OCRMax.Implementation.Resources.CogOCRMaxResourceKeys), Cognex.VisionPro.OCRMax.Implementation.Resources.CogOCRMaxResourceKeys.RkPositionResultToString), GetString(), characterCode_, status_, score_);
		}

		/// <summary>
		/// Sets the ID reported by the ID property. Nothing in this class reads it except the copy
		/// constructor.
		/// </summary>
		internal void SetID(int iD)
		{
			iD_ = iD;
		}
	}
}
