/*
 * Builds the OCR result for one text line by merging the segmenter's character cells with the
 * fielding stage's per-character assignments into an ordered, read-only list of position results,
 * then derives the line status from the worst position status. The internal and copy constructors
 * store the segmenter, classifier and fielding results plus the thresholds, then call Initialize,
 * which fills the inner list and sets the status. The default constructor instead sets empty stage
 * results and NoText without building positions. The finished positions feed three outputs:
 * status-colored graphics cached per option set, the concatenated result string, and a tune
 * record. Through ICogRecordConstructor, a record gets the graphics as its content.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.OCRMax.Implementation.Resources;

namespace Cognex.VisionPro.OCRMax
{
    /// <summary>
    /// A <see cref="T:Cognex.VisionPro.Implementation.CogReadOnlyCollection`1"/> of <see cref="T:Cognex.VisionPro.OCRMax.CogOCRMaxPositionResult"/>
    /// objects that represent an OCR result for a single line of text.
    /// ID is set to the line number (zero-relative) of the particular text line read
    /// represented by this result.
    /// Contains the line result status, segmenter result status, classifier result
    /// status, fielding result status, and a list of position results.
    /// </summary>
    [Serializable]
    [DefaultMember("Item")]
    public class CogOCRMaxLineResult : CogReadOnlyCollection<CogOCRMaxPositionResult>, ICogRecordConstructor
    {
        private string resultString_;
        /// <summary>
        /// Marker used by GetString() and the graphics when a position's character is unknown; the
        /// default constructor sets it to "?", while the internal constructor takes whatever it is
        /// given.
        /// </summary>
        private string unknownCharacterMarker_;
        private CogOCRMaxLineResultStatusConstants status_;
        private CogImage8Grey lineImage_;
        private CogImage8Grey normalizedLineImage_;
        private CogImage8Grey binarizedLineImage_;
        /// <summary>
        /// The confusion metric and the two thresholds below are only stored so they can be passed
        /// into every position result that Initialize and CreateInsertedPositionResults build.
        /// </summary>
        private CogOCRMaxFieldingConfusionMetricConstants confusionMetric_;
        /// <summary>
        /// Owns the character cells; Initialize returns at once when this is null, leaving the
        /// images, list and status untouched.
        /// </summary>
        private CogOCRMaxSegmenterLineResult segmenterLineResult_;
        private CogOCRMaxClassifierLineResult classifierLineResult_;
        private CogOCRMaxFieldingLineResult fieldingLineResult_;
        private double acceptThreshold_;
        private double confidenceThreshold_;
        /// <summary>
        /// Not serialized, so a deserialized instance rebuilds its graphics on the first request.
        /// </summary>
        [NonSerialized]
        private CogGraphicCollection cachedResultGraphics_;
        [NonSerialized]
        private CogOCRMaxResultGraphicConstants cachedGraphicOptions_;

        /// <summary>
        /// Copies the three line images from the segmenter result, then builds the position list.
        /// It uses the fielding result only when both the classifier and fielding results are
        /// non-empty; otherwise it makes one position per segment. It ends by folding every
        /// position status into the line status. When the segmenter result is empty it returns
        /// right after copying the images, so the list and status keep their previous values.
        /// </summary>
        private void Initialize()
        {
            if (segmenterLineResult_ == null)
                return;
            lineImage_ = segmenterLineResult_.RectifiedLineImage;
            normalizedLineImage_ = segmenterLineResult_.NormalizedRectifiedLineImage;
            binarizedLineImage_ = segmenterLineResult_.BinarizedRectifiedLineImage;
            if (segmenterLineResult_.Count == 0)
                return;
            List<CogOCRMaxPositionResult> list;
            // Walks the fielding entries in order, pairing entries that have both pre- and
            // post-fielding results with successive segments, and placing entries that exist only
            // after fielding between those pairs.
            if (classifierLineResult_.Count != 0 && fieldingLineResult_ != null && fieldingLineResult_.Count != 0)
            {
                list = new List<CogOCRMaxPositionResult>(fieldingLineResult_.Count);
                List<CogOCRMaxFieldingPositionResult> fieldingPositionResultList = new List<CogOCRMaxFieldingPositionResult>();
                // num1 is the index of the next segment to consume; insertAtIndex remembers the
                // last segment that was paired with a fielded character.
                int num1 = 0;
                int insertAtIndex = -1;
                for (int index1 = 0; index1 < fieldingLineResult_.Count; ++index1)
                {
                    // A null post-fielding result means the segment kept no character after
                    // fielding: the segment is consumed by advancing num1, but no position result
                    // is made for it.
                    if (fieldingLineResult_[index1].PostFieldingClassifierResult != null)
                    {
                        // Both results present means the entry matches segment num1; a
                        // post-fielding result alone is a character added by fielding with no
                        // segment, and it is buffered until the next matched segment or the end of
                        // the line.
                        if (fieldingLineResult_[index1].PreFieldingClassifierResult != null)
                        {
                            insertAtIndex = num1;
                            // Buffered added characters are flushed in front of the segment about
                            // to be added, so they precede it in reading order.
                            if (fieldingPositionResultList.Count > 0)
                            {
                                IEnumerable<CogOCRMaxPositionResult> positionResultsInternal = CreateInsertedPositionResults(fieldingPositionResultList, segmenterLineResult_, num1, true, confusionMetric_, acceptThreshold_, confidenceThreshold_);
                                fieldingPositionResultList.Clear();
                                list.AddRange(positionResultsInternal);
                            }
                            // The matched entry becomes a position result built from segment num1
                            // and its fielding entry, after which the next entry will look at the
                            // following segment.
                            list.Add(new CogOCRMaxPositionResult(segmenterLineResult_[num1], fieldingLineResult_[index1], confusionMetric_, acceptThreshold_,
                                confidenceThreshold_));
                            ++num1;
                        }
                        else
                            fieldingPositionResultList.Add(fieldingLineResult_[index1]);
                    }
                    else
                        ++num1;
                    // After the last entry, any characters still buffered are placed after the
                    // last matched segment. Example: entries A(matched), X(added), Y(added),
                    // B(matched), Z(added) give A on segment 0, X and Y flushed in front of
                    // segment 1, B on segment 1, and Z after segment 1, so the list reads A, X, Y,
                    // B, Z.
                    if (index1 == fieldingLineResult_.Count - 1 && fieldingPositionResultList.Count > 0)
                    {
                        IEnumerable<CogOCRMaxPositionResult> positionResultsInternal = CreateInsertedPositionResults(fieldingPositionResultList, segmenterLineResult_, insertAtIndex, false, confusionMetric_, acceptThreshold_, confidenceThreshold_);
                        fieldingPositionResultList.Clear();
                        list.AddRange(positionResultsInternal);
                    }
                }
                // IDs are renumbered by list position because added results are interleaved with
                // segment results; in the example above the IDs become 0 through 4.
                for (int index2 = 0; index2 < list.Count; ++index2)
                    list[index2].SetID(index2);
            }
            else
            {
                // Without usable fielding data, each segment becomes a position result with a null
                // fielding entry, and its ID equals its segment index.
                list = new List<CogOCRMaxPositionResult>(segmenterLineResult_.Count);
                for (int index = 0; index < segmenterLineResult_.Count; ++index)
                {
                    CogOCRMaxPositionResult positionResult = new CogOCRMaxPositionResult(segmenterLineResult_[index], null, confusionMetric_, acceptThreshold_,
                        confidenceThreshold_);
                    positionResult.SetID(index);
                    list.Add(positionResult);
                }
            }
            // The base read-only collection serves the list through mInnerList; it has to be set
            // before the status loop because Count and the indexer read from it.
            mInnerList = list.AsReadOnly();
            // The fold starts at Read, the best rank, and keeps the worse of the running and
            // current status; for example Read, Confused, NotRead yields Confused.
            CogOCRMaxPositionResultStatusConstants resultStatusConstants = CogOCRMaxPositionResultStatusConstants.Read;
            for (int index = 0; index < Count; ++index)
                resultStatusConstants = cfGetWorseStatus(this[index].Status, resultStatusConstants);
            status_ = cfGetLineResultStatusFromPositionResultStatus(resultStatusConstants);
        }

        /// <summary>
        /// Every field must be assigned before Initialize runs because it reads all of them; the
        /// positions are built once, here, rather than on access.
        /// </summary>
        internal CogOCRMaxLineResult(
            CogOCRMaxSegmenterLineResult segmenterLineResult,
            CogOCRMaxClassifierLineResult classifierLineResult,
            CogOCRMaxFieldingLineResult fieldingLineResult,
            string unknownCharacterMarker,
            CogOCRMaxFieldingConfusionMetricConstants confusionMetric,
            double acceptThreshold,
            double confidenceThreshold)
        {
            unknownCharacterMarker_ = unknownCharacterMarker;
            confusionMetric_ = confusionMetric;
            segmenterLineResult_ = segmenterLineResult;
            classifierLineResult_ = classifierLineResult;
            fieldingLineResult_ = fieldingLineResult;
            acceptThreshold_ = acceptThreshold;
            confidenceThreshold_ = confidenceThreshold;
            Initialize();
        }

        /// <summary>
        /// Label text color per status: Grey for NotRead and Read, DarkGrey for Confused, White for
        /// Failed, and Black for any other value.
        /// </summary>
        private CogColorConstants cfGetTextColorForStatus(CogOCRMaxPositionResultStatusConstants status)
        {
            if (status == CogOCRMaxPositionResultStatusConstants.NotRead || status == CogOCRMaxPositionResultStatusConstants.Read)
                return CogColorConstants.Grey;
            return status == CogOCRMaxPositionResultStatusConstants.Confused ? CogColorConstants.DarkGrey : status == CogOCRMaxPositionResultStatusConstants.Failed ? CogColorConstants.White : CogColorConstants.Black;
        }

        /// <summary>
        /// Label background per status, paired with cfGetTextColorForStatus: Cyan for NotRead,
        /// Green for Read, Orange for Confused, Red for Failed, and Yellow for any other value.
        /// </summary>
        private CogColorConstants cfGetBgColorForStatus(CogOCRMaxPositionResultStatusConstants status)
        {
            if (status == CogOCRMaxPositionResultStatusConstants.NotRead)
                return CogColorConstants.Cyan;
            if (status == CogOCRMaxPositionResultStatusConstants.Read)
                return CogColorConstants.Green;
            return status == CogOCRMaxPositionResultStatusConstants.Confused ? CogColorConstants.Orange : status == CogOCRMaxPositionResultStatusConstants.Failed ? CogColorConstants.Red : CogColorConstants.Yellow;
        }

        /// <summary>
        /// Returns the worse of two statuses under the order Read, NotRead, Confused, Failed. A
        /// value outside these four beats all of them: as status1 it reaches the default branch,
        /// and as status2 every case passes it through. Examples: (NotRead, Confused) returns
        /// Confused, and (Failed, Read) returns Failed.
        /// </summary>
        private CogOCRMaxPositionResultStatusConstants cfGetWorseStatus(CogOCRMaxPositionResultStatusConstants status1, CogOCRMaxPositionResultStatusConstants status2)
        {
            switch (status1)
            {
                case CogOCRMaxPositionResultStatusConstants.Read:
                    return status2;
                case CogOCRMaxPositionResultStatusConstants.NotRead:
                    return status2 == CogOCRMaxPositionResultStatusConstants.Read ? CogOCRMaxPositionResultStatusConstants.NotRead : status2;
                case CogOCRMaxPositionResultStatusConstants.Confused:
                    if (status2 == CogOCRMaxPositionResultStatusConstants.Read || status2 == CogOCRMaxPositionResultStatusConstants.NotRead)
                        return CogOCRMaxPositionResultStatusConstants.Confused;
                    return status2;
                case CogOCRMaxPositionResultStatusConstants.Failed:
                    if (status2 == CogOCRMaxPositionResultStatusConstants.Read || status2 == CogOCRMaxPositionResultStatusConstants.NotRead || status2 == CogOCRMaxPositionResultStatusConstants.Confused)
                        return CogOCRMaxPositionResultStatusConstants.Failed;
                    return status2;
                default:
                    return status1;
            }
        }
        

        /// <summary>
        /// Maps the folded position status one to one onto the line status; any value other than
        /// the four known ones becomes NoText.
        /// </summary>
        private CogOCRMaxLineResultStatusConstants cfGetLineResultStatusFromPositionResultStatus(CogOCRMaxPositionResultStatusConstants status)
        {
            if (status == CogOCRMaxPositionResultStatusConstants.Read)
                return CogOCRMaxLineResultStatusConstants.Read;
            if (status == CogOCRMaxPositionResultStatusConstants.NotRead)
                return CogOCRMaxLineResultStatusConstants.NotRead;
            return status == CogOCRMaxPositionResultStatusConstants.Confused ? CogOCRMaxLineResultStatusConstants.Confused : status == CogOCRMaxPositionResultStatusConstants.Failed ? CogOCRMaxLineResultStatusConstants.Failed : CogOCRMaxLineResultStatusConstants.NoText;
        }

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        protected CogOCRMaxLineResult(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other"></param>
        public CogOCRMaxLineResult(CogOCRMaxLineResult other)
        {
            // Rebuilds each non-null stage result of other through its copy constructor, then runs
            // Initialize, so the new instance holds its own stage result objects and freshly built
            // positions; a null stage result in other stays null here.
            if (other == null)
                throw new ArgumentNullException(nameof(other));
            if (other.unknownCharacterMarker_ != null)
                this.unknownCharacterMarker_ = other.unknownCharacterMarker_;
            this.confusionMetric_ = other.confusionMetric_;
            if (other.segmenterLineResult_ != null)
                this.segmenterLineResult_ = new CogOCRMaxSegmenterLineResult(other.segmenterLineResult_);
            if (other.classifierLineResult_ != null)
                this.classifierLineResult_ = new CogOCRMaxClassifierLineResult(other.classifierLineResult_);
            if (other.fieldingLineResult_ != null)
                this.fieldingLineResult_ = new CogOCRMaxFieldingLineResult(other.fieldingLineResult_);
            this.acceptThreshold_ = other.acceptThreshold_;
            this.confidenceThreshold_ = other.confidenceThreshold_;
            Initialize();
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public CogOCRMaxLineResult()
        {
            // Produces an empty result with status NoText and the "?" marker; Initialize is not
            // called, so no position results are built from the empty stage results.
            this.resultString_ = null;
            this.unknownCharacterMarker_ = "?";
            this.status_ = CogOCRMaxLineResultStatusConstants.NoText;
            this.lineImage_ = null;
            this.normalizedLineImage_ = null;
            this.binarizedLineImage_ = null;
            this.confusionMetric_ = CogOCRMaxFieldingConfusionMetricConstants.OnlyFieldedCharacters;
            this.segmenterLineResult_ = new CogOCRMaxSegmenterLineResult();
            this.classifierLineResult_ = new CogOCRMaxClassifierLineResult();
            this.fieldingLineResult_ = new CogOCRMaxFieldingLineResult();
            this.acceptThreshold_ = 0.0;
            this.confidenceThreshold_ = 0.0;
        }

        /// <summary>
        /// The string used to represent a character that the tool read but
        /// was unable to recognize.  Defaults to "?"
        /// </summary>
        [DefaultValue("?")]
        [CogFilterThreshold(CogFilterThresholdConstants.OptionalCopyParams | CogFilterThresholdConstants.OptionalStatisticsParams)]
        public string UnknownCharacterMarker
        {
            get
            {
                return this.unknownCharacterMarker_;
            }
        }

        /// <summary>
        /// The overall result status.
        /// Defaults to <see cref="T:Cognex.VisionPro.OCRMax.CogOCRMaxLineResultStatusConstants"/>.<see cref="F:Cognex.VisionPro.OCRMax.CogOCRMaxLineResultStatusConstants.NoText"/>
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.OptionalCopyParams | CogFilterThresholdConstants.OptionalStatisticsParams)]
        [DefaultValue(CogOCRMaxLineResultStatusConstants.NoText)]
        public CogOCRMaxLineResultStatusConstants Status
        {
            get
            {
                return this.status_;
            }
        }

        /// <summary>
        /// The rectified line image.
        /// May be null.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.OptionalCopyParams | CogFilterThresholdConstants.OptionalStatisticsParams)]
        public CogImage8Grey LineImage
        {
            get
            {
                return this.lineImage_;
            }
        }

        /// <summary>
        /// The normalized rectified line image.
        /// May be null.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.OptionalCopyParams | CogFilterThresholdConstants.OptionalStatisticsParams)]
        public CogImage8Grey NormalizedLineImage
        {
            get
            {
                return this.normalizedLineImage_;
            }
        }

        /// <summary>
        /// The binarized rectified line image.
        /// May be null.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.OptionalCopyParams | CogFilterThresholdConstants.OptionalStatisticsParams)]
        public CogImage8Grey BinarizedLineImage
        {
            get
            {
                return this.binarizedLineImage_;
            }
        }

        /// <summary>
        /// Get the <see cref="T:Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterLineResult"/> containing
        /// the character segments for this text line.
        /// </summary>
        /// <returns>
        /// The segmenter line result.  Will always return a valid value.
        /// </returns>
        public CogOCRMaxSegmenterLineResult GetSegmenterLineResult()
        {
            // Returns a new copy, so callers cannot alter the stage result this line's positions
            // were built from; the internal getters further down return the held instance instead.
            return new CogOCRMaxSegmenterLineResult(this.segmenterLineResult_);
        }

        /// <summary>
        /// Get the <see cref="T:Cognex.VisionPro.OCRMax.CogOCRMaxClassifierLineResult"/> containing
        /// the pre-fielding and post-fielding character recognition results.
        /// </summary>
        /// <returns>
        /// The classifer line result.  May be empty.
        /// </returns>
        public CogOCRMaxClassifierLineResult GetClassifierLineResult()
        {
            return new CogOCRMaxClassifierLineResult(this.classifierLineResult_);
        }

        /// <summary>
        /// Get the <see cref="T:Cognex.VisionPro.OCRMax.CogOCRMaxFieldingLineResult"/> containing
        /// the association between one <see cref="T:Cognex.VisionPro.OCRMax.CogOCRMaxCharacterSegmentResult"/>
        /// to zero or more contiguous <see cref="T:Cognex.VisionPro.OCRMax.CogOCRMaxClassifierResult"/>
        /// results.  The fielding line result may be empty.
        /// </summary>
        /// <returns>
        /// The fielding line result.  May be empty.
        /// </returns>
        public CogOCRMaxFieldingLineResult GetFieldingLineResult()
        {
            return new CogOCRMaxFieldingLineResult(this.fieldingLineResult_);
        }

        /// <summary>
        /// Creates an array of <see cref="T:Cognex.VisionPro.ICogGraphic"/> objects for this line result.
        /// </summary>
        /// <param name="graphicOptions">
        /// A bitmask that indicates which graphics should be created for
        /// this result.
        /// </param>
        /// <returns>
        /// A <see cref="T:Cognex.VisionPro.ICogGraphic"/> array containing the graphics requested.
        /// </returns>
        public CogGraphicCollection CreateResultGraphics(CogOCRMaxResultGraphicConstants graphicOptions)
        {
            // The cache is keyed only on the options value: a repeat call with the same options
            // returns the same collection object, not a fresh one.
            if (this.cachedResultGraphics_ != null && graphicOptions == this.cachedGraphicOptions_)
                return this.cachedResultGraphics_;
            this.cachedGraphicOptions_ = graphicOptions;
            this.cachedResultGraphics_ = new CogGraphicCollection();
            // Without the PositionResult flag the collection stays empty, and that empty
            // collection is cached as well.
            if ((graphicOptions & CogOCRMaxResultGraphicConstants.PositionResult) > CogOCRMaxResultGraphicConstants.None)
            {
                for (int index = 0; index < this.Count; ++index)
                {
                    string text1 = "";
                    // The cell rectangle is copied before styling so the position result's own
                    // shape is left as it was; it is interactive for tooltips but has no degrees
                    // of freedom enabled, so it cannot be dragged.
                    CogRectangleAffine cogRectangleAffine1 = (CogRectangleAffine) this[index].CellRect.Copy(CogCopyShapeConstants.All);
                    cogRectangleAffine1.Interactive = true;
                    cogRectangleAffine1.GraphicDOFEnable = CogRectangleAffineDOFConstants.None;
                    cogRectangleAffine1.SelectedLineWidthInScreenPixels = 2;
                    cogRectangleAffine1.SelectedLineStyle = CogGraphicLineStyleConstants.Solid;
                    cogRectangleAffine1.LineStyle = CogGraphicLineStyleConstants.Dot;
                    CogRectangleAffine cogRectangleAffine2 = null;
                    // The mark rectangle is optional; when present it is styled like the cell
                    // rectangle but drawn solid instead of dotted.
                    if (this[index].MarkRect != null)
                    {
                        cogRectangleAffine2 = (CogRectangleAffine) this[index].MarkRect.Copy(CogCopyShapeConstants.All);
                        cogRectangleAffine2.Interactive = true;
                        cogRectangleAffine2.GraphicDOFEnable = CogRectangleAffineDOFConstants.None;
                        cogRectangleAffine2.SelectedLineWidthInScreenPixels = 2;
                        cogRectangleAffine2.SelectedLineStyle = CogGraphicLineStyleConstants.Solid;
                        cogRectangleAffine2.LineStyle = CogGraphicLineStyleConstants.Solid;
                    }
                    // The character text, status name, and score and confidence rounded to four
                    // significant digits feed both the label and the tooltip.
                    string str1 = this[index].GetString(this.unknownCharacterMarker_);
                    string str2 = ((CogOCRMaxPositionResultStatusConstants) this[index].Status).ToString();
                    double score = this[index].Score;
                    string str3 = score.ToString("g4");
                    score = this[index].ConfidenceScore;
                    string str4 = score.ToString("g4");
                    this[index].ConfusionCharacter.GetString(this.unknownCharacterMarker_);
                    // The detailed tooltip is built only when CellRectDetail is set; otherwise
                    // text1 stays empty and the shapes get an empty tip.
                    if ((graphicOptions & CogOCRMaxResultGraphicConstants.CellRectDetail) > CogOCRMaxResultGraphicConstants.None)
                    {
                        StringBuilder stringBuilder = new StringBuilder();
                        // The confusion explanation is appended only when it is not None.
                        if (this[index].ConfusionExplanation != CogOCRMaxConfusionExplanationConstants.None)
                            stringBuilder.AppendFormat("'{0}' --- ({1}) Score = ({2:g4}) Confidence = ({3:g4}) ConfusionExplanation = ({4})", (object) str1, (object) str2, (object) str3, (object) str4, (object) this[index].ConfusionExplanation);
                        else
                            stringBuilder.AppendFormat("'{0}' --- ({1}) Score = ({2:g4}) Confidence = ({3:g4})", (object) str1, (object) str2, (object) str3, (object) str4);
                        stringBuilder.AppendLine();
                        // Each alternative character goes on its own indented line, with the
                        // heading written once before the first; two alternatives therefore add a
                        // blank line, the heading, and two entries.
                        for (int index1 = 0; index1 < this[index].AlternativeCharacters.Count; ++index1)
                        {
                            stringBuilder.AppendLine();
                            if (index1 == 0)
                                stringBuilder.AppendLine("Alternative Characters = ");
                            stringBuilder.AppendFormat("   '{0}' Score = ({1,5:g4})", (object) this[index].AlternativeCharacters[index1].GetString(this.unknownCharacterMarker_), (object) this[index].AlternativeCharacters[index1].Score);
                        }
                        text1 = stringBuilder.ToString();
                    }
                    // The label shows the character in the status colors and is attached as a
                    // child of the cell rectangle, so it is drawn together with that rectangle.
                    CogGraphicLabel cogGraphicLabel = new CogGraphicLabel();
                    cogGraphicLabel.SelectedSpaceName = "$";
                    cogGraphicLabel.Text = str1;
                    cogGraphicLabel.X = 0.5;
                    cogGraphicLabel.Y = 1.2;
                    cogGraphicLabel.Color = this.cfGetTextColorForStatus(this[index].Status);
                    cogGraphicLabel.SelectedColor = cogGraphicLabel.Color;
                    cogGraphicLabel.BackgroundColor = this.cfGetBgColorForStatus(this[index].Status);
                    cogGraphicLabel.SelectedBackgroundColor = cogGraphicLabel.BackgroundColor;
                    cogGraphicLabel.Alignment = CogGraphicLabelAlignmentConstants.TopCenter;
                    cogGraphicLabel.TipText = text1;
                    cogGraphicLabel.Interactive = true;
                    cogRectangleAffine1.TipText = text1;
                    cogRectangleAffine1.Children.Add(cogGraphicLabel, "label");
                    // The composite groups the cell and mark rectangles into one graphic. It takes
                    // the cell rectangle's original space, which must be read before that
                    // rectangle is switched to "$" below.
                    CogCompositeShape cogCompositeShape = new CogCompositeShape();
                    cogCompositeShape.SelectedSpaceName = cogRectangleAffine1.SelectedSpaceName;
                    cogCompositeShape.Interactive = true;
                    cogCompositeShape.CompositionMode = CogCompositeShapeCompositionModeConstants.Fixed;
                    cogRectangleAffine1.SelectedSpaceName = "$";
                    cogCompositeShape.Shapes.Add(cogRectangleAffine1, "cellRect");
                    if (cogRectangleAffine2 != null)
                    {
                        cogRectangleAffine2.SelectedSpaceName = "$";
                        cogRectangleAffine2.TipText = text1;
                        cogCompositeShape.Shapes.Add(cogRectangleAffine2, "markRect");
                    }
                    // Giving the composite the position result's ID ties each graphic to its
                    // position in the list.
                    cogCompositeShape.ID = this[index].ID;
                    this.cachedResultGraphics_.Add(cogCompositeShape);
                }
            }
            return this.cachedResultGraphics_;
        }

        /// <summary>
        /// Create a <see cref="T:Cognex.VisionPro.OCRMax.CogOCRMaxTuneRecord"/> instance
        /// from a valid OCR Line result to optionally build an OCR Tool based on 
        /// user knowledge about the result.
        /// </summary>
        /// <param name="inputImage"></param>
        /// <param name="region"></param>
        /// <returns>
        /// The result <see cref="T:Cognex.VisionPro.OCRMax.CogOCRMaxTuneRecord"/> object.
        /// </returns>
        [CogFilterThreshold(CogFilterThresholdConstants.OptionalCopyParams | CogFilterThresholdConstants.OptionalStatisticsParams)]
        public CogOCRMaxTuneRecord CreateTuneRecordFromResult(ICogImage inputImage, CogRectangleAffine region)
        {
            // Accepts 8-bit grey, 16-bit grey and 16-bit range images; any other type, including
            // null, throws CogImageBadTypeException.
            CogImage8Grey image8Grey = inputImage as CogImage8Grey;
            CogImage16Grey cogImage16Grey = inputImage as CogImage16Grey;
            CogImage16Range cogImage16Range = inputImage as CogImage16Range;
            if (image8Grey == null && cogImage16Grey == null && cogImage16Range == null)
                throw new CogImageBadTypeException(CogLocalizer.GetString(typeof (CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkInputImageWrongType));
            CogRectangleAffineCollection cellrects = new CogRectangleAffineCollection(new CogRectangleAffine[0]);
            CogRectangleAffineCollection markrects = new CogRectangleAffineCollection(new CogRectangleAffine[0]);
            CogOCRMaxCharKeyCollection charKeys = new CogOCRMaxCharKeyCollection(new CogOCRMaxCharKey[0]);
            // Every position contributes a copied cell rectangle and a character key made of its
            // code and -1 for the other three key values. Mark rectangles are added only for
            // positions that have one, so markrects can be shorter than cellrects and need not
            // align with it by index.
            for (int index = 0; index < this.Count; ++index)
            {
                CogRectangleAffine cogRectangleAffine1 = (CogRectangleAffine) this[index].CellRect.Copy(CogCopyShapeConstants.All);
                cellrects.Add(cogRectangleAffine1);
                if (this[index].MarkRect != null)
                {
                    CogRectangleAffine cogRectangleAffine2 = (CogRectangleAffine) this[index].MarkRect.Copy(CogCopyShapeConstants.All);
                    markrects.Add(cogRectangleAffine2);
                }
                charKeys.Add(new CogOCRMaxCharKey(this[index].CharacterCode, -1, -1, -1));
            }
            // The segmenter and fielding flags record whether each stage produced any entries; the
            // two boolean arguments after them are passed as false, and the record origin is Tool.
            byte fieldingEnabled = (byte) (this.fieldingLineResult_ != null && this.fieldingLineResult_.Count > 0 ? 1 : 0);
            byte segmenterEnabled = (byte) (this.segmenterLineResult_.Count > 0 ? 1 : 0);
            return new CogOCRMaxTuneRecord(inputImage, region, cellrects, markrects, charKeys, segmenterEnabled != (byte) 0, fieldingEnabled != (byte) 0, false, false, CogOCRMaxTuneRecordOrigin.Tool);
        }

        /// <summary>
        /// Returns a string representing the OCR result.
        /// </summary>
        /// <param name="unknownCharacterMarker">
        /// The string representation of a character which the tool
        /// could not recognize.  The default is "?".
        /// </param>
        /// <returns>
        /// The result string.
        /// </returns>
        public string GetString(string unknownCharacterMarker)
        {
            // A null marker raises ArgumentNullException and an empty one ArgumentException, each
            // with a localized message naming the parameter; a null position raises
            // InvalidOperationException.
            if (unknownCharacterMarker == null)
                throw new ArgumentNullException(string.Format(CogLocalizer.GetString(typeof (CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkBlankCannotBeNull), nameof (unknownCharacterMarker)));
            if (string.IsNullOrEmpty(unknownCharacterMarker))
                throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof (CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkBlankCannotBeEmpty), nameof (unknownCharacterMarker)));
            StringBuilder stringBuilder = new StringBuilder();
            for (int index = 0; index < this.Count; ++index)
            {
                if (this[index] == null)
                    throw new InvalidOperationException(string.Format(CogLocalizer.GetString(typeof (CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkContainedPropIsNull), "CogOCRMaxLineResult", "PositionResults"));
                // The line string joins each position's string in list order, so characters added
                // by fielding appear where Initialize placed them.
                stringBuilder.Append(this[index].GetString(unknownCharacterMarker));
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Same as GetString(this.UnknownCharacterMarker)
        /// </summary>
        /// <returns>
        /// The result string.
        /// </returns>
        [CogFilterThreshold(CogFilterThresholdConstants.OptionalCopyParams | CogFilterThresholdConstants.OptionalStatisticsParams)]
        public string GetString()
        {
            return this.GetString(this.unknownCharacterMarker_);
        }

        /// <summary>
        /// Builds position results for fielded characters that have no segment by stepping a copy
        /// of a neighbouring segment's cell rectangle one cell at a time. The step is the
        /// rectangle's X side vector, CornerX minus CornerOrigin, applied to the center. Both the
        /// segmenter result and the buffered list must be non-empty, otherwise ArgumentException is
        /// thrown.
        /// </summary>
        internal IEnumerable<CogOCRMaxPositionResult> CreateInsertedPositionResults(List<CogOCRMaxFieldingPositionResult> insertedFieldingResults, CogOCRMaxSegmenterLineResult segmenterLineResult, int insertAtIndex, bool insertAtFront, CogOCRMaxFieldingConfusionMetricConstants confusionMetric, double acceptThreshold, double confidenceThreshold)
        {
            if (segmenterLineResult == null || segmenterLineResult.Count == 0)
                throw new ArgumentException();
            if (insertedFieldingResults == null || insertedFieldingResults.Count == 0)
                throw new ArgumentException();
            // In front: results are made from the last buffered character backwards, each one cell
            // further back, and pushed on a stack so enumeration returns them front to back.
            // Example: a cell centred at X=100 with side vector (20,0) and buffered X, Y puts Y at
            // 80 and X at 60, enumerated as X then Y.
            if (insertAtFront)
            {
                CogRectangleAffine cogRectangleAffine1 = segmenterLineResult[insertAtIndex].CellRect;
                Stack<CogOCRMaxPositionResult> positionResultStack = new Stack<CogOCRMaxPositionResult>();
                for (int index = insertedFieldingResults.Count - 1; index >= 0; --index)
                {
                    CogRectangleAffine cogRectangleAffine2 = new CogRectangleAffine(cogRectangleAffine1);
                    CogRectangleAffine cogRectangleAffine3 = cogRectangleAffine2;
                    cogRectangleAffine3.CenterX = cogRectangleAffine3.CenterX - (cogRectangleAffine1.CornerXX - cogRectangleAffine1.CornerOriginX);
                    CogRectangleAffine cogRectangleAffine4 = cogRectangleAffine2;
                    cogRectangleAffine4.CenterY = cogRectangleAffine4.CenterY - (cogRectangleAffine1.CornerXY - cogRectangleAffine1.CornerOriginY);
                    // Added results are built with Unknown polarity, since no segment supplies
                    // one.
                    positionResultStack.Push(new CogOCRMaxPositionResult(cogRectangleAffine2, null, CogOCRMaxPolarityConstants.Unknown, insertedFieldingResults[index], confusionMetric, acceptThreshold, confidenceThreshold));
                    // The next step is measured from this new rectangle, so the offsets
                    // accumulate.
                    cogRectangleAffine1 = cogRectangleAffine2;
                }
                return positionResultStack;
            }
            // After: each character is placed one cell beyond the previous one, in buffered order;
            // with the same cell, trailing Z and W would land at X=120 and X=140.
            CogRectangleAffine cogRectangleAffine5 = segmenterLineResult[insertAtIndex].CellRect;
            List<CogOCRMaxPositionResult> positionResultList = new List<CogOCRMaxPositionResult>();
            for (int index = 0; index < insertedFieldingResults.Count; ++index)
            {
                CogRectangleAffine shape = new CogRectangleAffine(cogRectangleAffine5);
                CogRectangleAffine cogRectangleAffine2 = shape;
                double num1 = cogRectangleAffine2.CenterX + (cogRectangleAffine5.CornerXX - cogRectangleAffine5.CornerOriginX);
                cogRectangleAffine2.CenterX = num1;
                double num2 = cogRectangleAffine2.CenterY + (cogRectangleAffine5.CornerXY - cogRectangleAffine5.CornerOriginY);
                cogRectangleAffine2.CenterY = num2;
                positionResultList.Add(new CogOCRMaxPositionResult(shape, null, CogOCRMaxPolarityConstants.Unknown, insertedFieldingResults[index], confusionMetric, acceptThreshold, confidenceThreshold));
                cogRectangleAffine5 = shape;
            }
            return positionResultList;
        }

        /// <summary>
        /// The internal getters hand out the same stage result objects this instance holds, unlike
        /// the public Get methods, which return copies.
        /// </summary>
        internal CogOCRMaxSegmenterLineResult GetSegmenterLineResultInternal()
        {
            return this.segmenterLineResult_;
        }

        internal CogOCRMaxClassifierLineResult GetClassifierLineResultInternal()
        {
            return this.classifierLineResult_;
        }

        internal CogOCRMaxFieldingLineResult GetFieldingLineResultInternal()
        {
            return this.fieldingLineResult_;
        }

        /// <summary>
        /// Flags of zero leave the record's content unset. Otherwise CellRectDetail is always added
        /// so the record graphics carry the detailed tooltips, and the cached collection from
        /// CreateResultGraphics becomes the content.
        /// </summary>
        void ICogRecordConstructor.ConstructContent(ICogRecord record, int flags)
        {
            if (flags == 0)
                return;
            CogGraphicCollection resultGraphics = this.CreateResultGraphics((CogOCRMaxResultGraphicConstants) flags | CogOCRMaxResultGraphicConstants.CellRectDetail);
            record.Content = resultGraphics;
        }

        /// <summary>
        /// No annotation is produced for a line result.
        /// </summary>
        void ICogRecordConstructor.ConstructAnnotation(ICogRecord record, int flags)
        {
        }

        /// <summary>
        /// No sub-records are produced for a line result.
        /// </summary>
        void ICogRecordConstructor.ConstructSubRecords(
          ICogRecord pRecord,
          int flags)
        {
        }

        /// <summary>
        /// Goes through the copy constructor, which rebuilds the positions from copied stage
        /// results.
        /// </summary>
        ICogRecordConstructor ICogRecordConstructor.Copy()
        {
            return new CogOCRMaxLineResult(this);
        }
    }
}
