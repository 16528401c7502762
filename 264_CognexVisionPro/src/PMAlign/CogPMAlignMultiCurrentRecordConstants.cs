using System;

namespace Cognex.VisionPro.PMAlign
{
    /// <summary>
    /// Enumeration of data that can be provided in the Tool's CurrentRecord.
    /// </summary>
    /// <seealso cref="T:Cognex.VisionPro.PMAlign.CogPMAlignMultiCurrentRecordConstants"/>
    [Flags]
    public enum CogPMAlignMultiCurrentRecordConstants
    {
        /// <summary>Do not include any records in the CurrentRecord.
        /// </summary>
        None = 0,

        /// <summary>Include the input image in the CurrentRecord.
        /// </summary>
        InputImage = 0x01,

        /// <summary>Include the search region in the CurrentRecord.
        /// </summary>
        SearchRegion = 0x02,

        /// <summary>Include a graphic representing the input image mask in the CurrentRecord. 
        /// </summary>
        SearchImageMask = 0x04,

        /// <summary>Include the entire train image of the selected pattern in the CurrentRecord.
        /// </summary>
        PatternTrainImage = 0x08,

        /// <summary>Include the train region of the selected pattern in the CurrentRecord.
        /// </summary>
        PatternTrainRegion = 0x10,

        /// <summary>Include a graphic representing the train image mask of the selected pattern in the CurrentRecord.
        /// </summary>
        PatternTrainImageMask = 0x20,

        /// <summary>Include a non interactive pattern origin of the selected pattern in the CurrentRecord.
        /// </summary>
        PatternOrigin = 0x40,

        /// <summary>Include the coarse features of the selected pattern in the CurrentRecord.
        /// </summary>
        PatternFeaturesCoarse = 0x80,

        /// <summary>Include the fine features of the selected pattern in the CurrentRecord.
        /// </summary>
        PatternFeaturesFine = 0x100,

        /// <summary>Include the train shape models of the selected pattern in the CurrentRecord.
        /// </summary>
        PatternTrainShapeModels = 0x200,

        /// <summary>Include all possible records in the CurrentRecord.
        /// </summary>
        All = unchecked ((int)0xffffffff)
    };
}
