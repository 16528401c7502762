using System;
using System.ComponentModel;

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.OCRMax.Implementation.Resources;

using std;

namespace Cognex.VisionPro.OCRMax
{
    /// <see cref="CogOCRMaxClassifierResult"/>
    /// <see cref="CogOCRMaxClassifierCharResult"/>
    /// <see cref="CogOCRMaxClassifierPositionStatusConstants"/>
    /// <see cref="CogOCRMaxClassifierConfusionExplanationConstants"/>
    [Serializable()]
    public partial class CogOCRMaxClassifierPositionResult : CogSerializableObjectBase
    {
        /// <summary>
        /// These fields have no public setters; they are filled either from a native result, by the
        /// copy constructor, or by deserialization through the base class.
        /// </summary>
        private CogOCRMaxClassifierCharResult primaryCharacter_;
        private CogOCRMaxClassifierPositionStatusConstants status_;
        private CogOCRMaxClassifierConfusionExplanationConstants confusionExplanation_;
        private CogOCRMaxClassifierCharResult confusionCharacter_;
        private double confidenceScore_;
        private CogOCRMaxClassifierCharResultCollection alternativeCharacters_;
        private CogReadOnlyIntCollection skippedTrainCharacterIndices_;
        /// <summary>
        /// May be null when the native result held no bound pixel buffer.
        /// </summary>
        private CogImage8Grey processedImage_;

        /// <summary>
        /// The character object result of the analysis at the charactreristic position.
        /// The <see cref="CogOCRMaxClassifierCharResult" /> class defines the primary character.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.DontCare)]
        public CogOCRMaxClassifierCharResult PrimaryCharacter { get { return primaryCharacter_; } }
        /// <summary>
        /// The status of the character object result of the analysis at the given position.
        /// <seealso cref="CogOCRMaxClassifierPositionStatusConstants"/>
        /// </summary>
        [DefaultValue(CogOCRMaxClassifierPositionStatusConstants.Failed)]
        [CogFilterThreshold(CogFilterThresholdConstants.DontCare)]
        public CogOCRMaxClassifierPositionStatusConstants Status { get { return status_; } }
        /// <summary>
        /// The explanation for the misclassification of the character object result of the analysis at the given position.
        /// Indicates whether a confusion was resolved.
        /// <seealso cref="CogOCRMaxClassifierConfusionExplanationConstants"/>
        /// </summary>
        [DefaultValue(CogOCRMaxClassifierConfusionExplanationConstants.NotConfused)]
        [CogFilterThreshold(CogFilterThresholdConstants.DontCare)]
        public CogOCRMaxClassifierConfusionExplanationConstants ConfusionExplanation { get { return confusionExplanation_; } }
        /// <summary>
        /// The character that was previously defined as the highest scoring match, but has been redefined by the confusion filter or other determination logic.
        /// This property returns different information based on whether a character exchange was applied, as determined by the <see cref="ConfusionExplanation"/> property:
        /// If the confusion resulted in the reclassification of a character, this property returns information about the character IDs in the confused positions, within the .NET Regular Expressions "original" string.
        /// If no confusion resolutions were applied, this property returns the classification and location information for this character.
        /// </summary>
        /// <remarks>
        /// The preceding description applies to v2.8 and later behavior of the OCRMax runtime.
        /// See Backward-compatibility behaviors for differences in result reporting in prior-release-compatibility configurations.
        /// </remarks>
        /// <seealso cref="CogOCRMaxClassifierResult.PrimaryString"/>
        [CogFilterThreshold(CogFilterThresholdConstants.DontCare)]
        public CogOCRMaxClassifierCharResult ConfusionCharacter { get { return confusionCharacter_; } }
        /// <summary>
        /// The confidence score of this position, in the form of a percentage value.
        /// </summary>
        [DefaultValue(0)]
        [CogFilterThreshold(CogFilterThresholdConstants.DontCare)]
        public double ConfidenceScore { get { return confidenceScore_; } }
        /// <summary>
        /// A list of the alternative matches that were close in size to the primary and confusion candidates.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.DontCare)]
        public CogOCRMaxClassifierCharResultCollection AlternativeCharacters { get { return alternativeCharacters_; } }
        /// <summary>
        /// A list of the trained character IDs that were not evaluated at this position because <see cref="CogOCRMaxClassifierTool.RejectWidthRatio" /> (or prior release-compatibility equivalents) restricted the OCRMax runtime to search for matches using the trained characters with widths within a certain ratio of this unknown character's width.
        /// The full collection of trained character IDs that were skipped for all character positions in the processed image are contained in <see cref="CogOCRMaxClassifierResult.SkippedTrainCharacterIndices"/>.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.DontCare)]
        public CogReadOnlyIntCollection SkippedTrainCharacterIndices { get { return skippedTrainCharacterIndices_; } }
        /// <summary>
        /// The image the OCRMax runtime used to classify this character.
        /// This property returns different information based on whether a character exchange was applied, as determined by the <see cref="ConfusionExplanation"/> property:
        /// If the confusion resulted in the reclassification of a character, this property returns the character image that shows the strings in the confused positions, from the .NET Regular Expressions "original" string.
        /// If no confusion resolutions were applied, this property returns the character image for this character.
        /// </summary>
        /// <remarks>
        /// The preceding description applies to v2.8 and later behavior of the OCRMax runtime.
        /// See Backward-compatibility behaviors for differences in result reporting in prior-release-compatibility configurations.
        /// </remarks>
        [CogFilterThreshold(CogFilterThresholdConstants.DontCare)]
        public CogImage8Grey ProcessedImage { get { return processedImage_; } }

        #region Primary Character
        /// <summary>
        /// Wraps the native primary character result in a managed char result; the same mapping is
        /// used for the confusion character below.
        /// </summary>
        private static unsafe CogOCRMaxClassifierCharResult cfMapPrimaryCharactertoVPRO(global::ccOCRClassifierCharResult* norbelorValue)
        {
            return new CogOCRMaxClassifierCharResult(norbelorValue);
        }
        #endregion

        #region Status
        /// <summary>
        /// Translates the native position status into the managed enum through Module1, keeping
        /// native enum values out of the public API.
        /// </summary>
        private static CogOCRMaxClassifierPositionStatusConstants cfMapStatustoVPRO(global::ccOCRClassifierDefs.PositionStatus norbelorValue)
        {
            return global::Module1.ToOcrPositionStatus(norbelorValue);
        }
        #endregion

        #region ConfusionExplanation
        /// <summary>
        /// Translates the native confusion explanation into the managed enum through Module1.
        /// </summary>
        private static CogOCRMaxClassifierConfusionExplanationConstants cfMapConfusionExplanationtoVPRO(global::ccOCRClassifierDefs.ConfusionExplanation norbelorValue)
        {
            return global::Module1.ToOcrConfusionExplanation(norbelorValue);
        }
        #endregion

        #region Confusion Character
        private static unsafe CogOCRMaxClassifierCharResult cfMapConfusionCharactertoVPRO(global::ccOCRClassifierCharResult* norbelorValue)
        {
            return new CogOCRMaxClassifierCharResult(norbelorValue);
        }
        #endregion

        #region Alternative Characters
        /// <summary>
        /// Builds the managed alternatives collection from the native char result collection.
        /// </summary>
        private static unsafe CogOCRMaxClassifierCharResultCollection cfMapAlternativeCharacterstoVPRO(std.NativeCharResultCollection* norbelorValue)
        {
            return new CogOCRMaxClassifierCharResultCollection(norbelorValue);
        }
        #endregion

        #region Skipped Train Character Indices
        private static unsafe CogReadOnlyIntCollection cfMapSkippedTrainCharacterIndicestoVPRO(std.ReservedBlock07* norbelorValue)
        {
            // The list is presized to the native vector length so the loop below adds elements
            // without reallocating; an empty native vector yields an empty, non-null read-only
            // collection.
            System.Collections.Generic.List<int> arrInts = new System.Collections.Generic.List<int>((int)global::Module1.GetIntVectorSize(norbelorValue));
            // Each element is read through a pointer to the native vector and copied into managed
            // storage, so the returned collection does not depend on the native vector staying
            // alive after this call.
            for (int i = 0; i < (int)global::Module1.GetIntVectorSize(norbelorValue); i++)
                arrInts.Add(*global::Module1.GetIntVectorElement(norbelorValue, (ulong)i));

            return new CogReadOnlyIntCollection(arrInts);
        }
        #endregion

        #region Processed Image
        /// <summary>
        /// Returns null rather than an empty image when there is no bound native buffer.
        /// </summary>
        private static unsafe CogImage8Grey cfMapProcessedImagetoVPRO(global::WideBlockThree* norbelorValue)
        {
            CogImage8Grey newImage = null;

            // The image is mapped only when the native pel buffer is bound; an unbound buffer
            // leaves ProcessedImage null, so callers and the copy constructor must accept a null
            // image.
            if (global::Module1.IsPelBufferBound((global::cc_PelBuffer*)norbelorValue))
                newImage = global::Module1.Map8GreyImageToVisionPro(norbelorValue, null);

            return newImage;
        }
        #endregion

        /// <summary>
        /// All fields are filled from the native position result by
        /// SetFromccOCRClassifierPositionResult; the pointer must be valid for the duration of this
        /// call.
        /// </summary>
        internal unsafe CogOCRMaxClassifierPositionResult(global::ccOCRClassifierPositionResult* norbelorObject)
        {
            this.SetFromccOCRClassifierPositionResult(norbelorObject);
        }

        /// <summary>
        /// Serialization constructor.
        /// This constructor is used when serialized values from previous versions are inputs to the constructor.
        /// During deserialization, objects for the public constructor state are created.  However, those values are ignored.
        /// Instead their serialized values are placed into the object AFTER it has been constructed.
        /// </summary>
        /// <param name="info"> From Serializer </param>
        /// <param name="ctxt"> From Serializer </param>
        protected CogOCRMaxClassifierPositionResult(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) :
            base(info, ctxt)
        {

        }

        /// <summary>
        /// copy constructor.
        /// </summary>
        public CogOCRMaxClassifierPositionResult(CogOCRMaxClassifierPositionResult other)
        {
            if (other == null)
                throw new ArgumentNullException("other");

            // Each reference-typed member is deep-copied only when present, so a null in the
            // source stays null in the copy instead of throwing, and the copy shares no mutable
            // objects with the source.
            CogOCRMaxClassifierCharResult otherCharacter = other.primaryCharacter_;
            if (otherCharacter != null)
                primaryCharacter_ = new CogOCRMaxClassifierCharResult(otherCharacter);

            // Status, explanation and score are value types and are copied directly.
            status_ = other.status_;
            confusionExplanation_ = other.confusionExplanation_;

            CogOCRMaxClassifierCharResult otherConfusionCharacter = other.confusionCharacter_;
            if (otherConfusionCharacter != null)
                confusionCharacter_ = new CogOCRMaxClassifierCharResult(otherConfusionCharacter);
            confidenceScore_ = other.confidenceScore_;

            CogOCRMaxClassifierCharResultCollection otherAlternativeCharacterResults = other.alternativeCharacters_;
            if (otherAlternativeCharacterResults != null)
                alternativeCharacters_ = new CogOCRMaxClassifierCharResultCollection(otherAlternativeCharacterResults);

            CogReadOnlyIntCollection otherSkippedTrainCharacterIndices = other.skippedTrainCharacterIndices_;
            if (otherSkippedTrainCharacterIndices != null)
                skippedTrainCharacterIndices_ = new CogReadOnlyIntCollection(otherSkippedTrainCharacterIndices);

            // The processed image is duplicated through its copy constructor, so changes to the
            // copy's image do not reach the source result.
            CogImage8Grey otherprocessedImage_ = other.processedImage_;
            if (otherprocessedImage_ != null)
                processedImage_ = new CogImage8Grey(otherprocessedImage_);
        }

        /// <summary>
        /// Concatenation of all strings of this result.
        /// </summary>
        /// <param name="unknownCharacterMarker">Substitute string value for all unclassified characters. It must not be null or empty.</param>
        /// <returns>Return the printable character if Status equals CogOCRMaxClassifierPositionStatus.Success.</returns>
        public string GetString(string unknownCharacterMarker)
        {
            // A null marker gets ArgumentNullException, distinct from the ArgumentException used
            // for an empty one, so callers can tell the two cases apart.
            if (unknownCharacterMarker == null) throw new ArgumentNullException(string.Format(CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkBlankCannotBeNull), "unknownCharacterMarker"));
            // The null case is already rejected above, so this check only fires for an empty
            // marker; an empty marker would make unclassified characters vanish from the output.
            if (string.IsNullOrEmpty(unknownCharacterMarker)) throw new System.ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkBlankCannotBeEmpty), "unknownCharacterMarker"));
            // Checked after the marker so that argument errors are reported before state errors; a
            // position without a primary character cannot be turned into text.
            if (PrimaryCharacter == null) throw new System.InvalidOperationException(string.Format(CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkContainedPropIsNull), GetType().Name, "PrimaryCharacter"));

            // The text comes from the primary character alone; the confusion character and
            // alternatives never contribute, even when ConfusionExplanation reports a resolved
            // confusion.
            return PrimaryCharacter.GetString(unknownCharacterMarker);
        }

        /// <summary>
        /// Concatenation of all strings of this result.
        /// Substitute string value for all unclassified characters; '?' is used.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.DontCare)]
        public string GetString() { return GetString("?"); }
    }
}
