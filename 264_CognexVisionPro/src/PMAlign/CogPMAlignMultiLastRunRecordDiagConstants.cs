using System;

namespace Cognex.VisionPro.PMAlign
{
    /// <summary>
    /// Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.
    /// </summary>
    /// <seealso cref="T:Cognex.VisionPro.PMAlign.CogPMAlignMultiLastRunRecordDiagConstants"/>
    [Flags]
    public enum CogPMAlignMultiLastRunRecordDiagConstants
    {
        /// <summary>Do not include any of the diagnostic data in the LastRunRecord.
        /// </summary>
        None = 0x0,

        /// <summary>Include a reference to the input image in the LastRunRecord.
        /// </summary>
        InputImageByReference = 0x1,

        /// <summary>Include a deep copy of the input image in the LastRunRecord.
        /// </summary>
        InputImageDeepCopy = 0x2,

        /// <summary>Include the match features of each result in the LastRunRecord.
        /// </summary>
        ResultsMatchFeatures = 0x4,

        /// <summary>Include the search region in the LastRunRecord.
        /// </summary>
        SearchRegion = 0x8,

        /// <summary>Include a graphic representing the input image mask in the LastRunRecord.
        /// </summary>
        SearchImageMask = 0x10,
       
        /// <summary>Include all of the diagnostic data in the LastRunRecord.
        /// </summary>
        All = unchecked((int)0xffffffff)  //-1
    };
}
