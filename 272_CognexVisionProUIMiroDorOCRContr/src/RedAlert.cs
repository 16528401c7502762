using MivaNix.ELCore;
using MivaNix.MiroDor;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls {
    /// <summary>
    /// The state flags that UnlabeledResults tests on the Changed events of the OCR operator and of a
    /// training image; no part held the class: written from its caller, each flag named after the
    /// operator's or the training image's own Sf bits.
    /// </summary>
    internal static class RedAlert {
        /// <summary>The operator's region.</summary>
        public const long RegionChangedFlag = OCROperator.SfRegion | OCROperator.SfRegionMode;
        /// <summary>The operator's training results.</summary>
        public const long ResultsChangedFlag = OCROperator.SfTrainingResults;
        /// <summary>The parameters the operator reads when it executes.</summary>
        public const long ExecuteTimeChangedFlag = OCROperator.SfCharacterWidth | OCROperator.SfCharacterHeight |
            OCROperator.SfFieldingMode | OCROperator.SfBasicFielding | OCROperator.SfAdvancedFielding;
        /// <summary>The operator's model health.</summary>
        public const long PerformanceChangedFlag = OCROperator.SfModelHealth;
        /// <summary>Whether the operator is trained.</summary>
        public const long TrainedFlag = OCROperator.SfTrained;
        /// <summary>Whether a training image takes part in training.</summary>
        public const long ImageChangedFlag = TrainData.SfIsTraining;
    }
}
