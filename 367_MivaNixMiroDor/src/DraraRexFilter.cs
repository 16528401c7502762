using Cognex.Rbbt.Interop;
using MivaNix.Meta;
using MivaNix.MiroDor;
using MivaNix.MiroDor.Implementation;

namespace MivaNix.MiroDor
{
    /// <summary>
    /// Specifies which optional information from the Current Record should be computed when Run() and RunActiveImage() are executed. 
    /// </summary>
    [System.Flags]
    public enum OCRCurrentRecordConstants: uint
    {
        /// <summary>
        /// Wont return current record information. Not documented because not exposed in UI. Will be used to go back to default constructed instance.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// To be able to view output in next runs of the filter.
        /// </summary>
        InputImage = 0x1,

        /// <summary>
        /// To be able to view search region in next run of filter.
        /// </summary>
        Region = 0x2,

        /// <summary>
        /// Records all available information.
        /// </summary>
        All = 0xFFFFFFFF
    }

    /// <summary>
    /// Specifies which optional information from the Last Run Record should be computed when Run() and RunActiveImage() are executed. 
    /// </summary>
    [System.Flags]
    public enum OCRLastRunRecordConstants: uint
    {
        /// <summary>
        /// Wont return last run record information. Not documented because not exposed in UI. Will be used to go back to default constructed instance.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// Recorded information includes positions of all characters and lines detected.
        /// </summary>
        CharacterPositions = 0x1,
        /// <summary>
        /// Recorded information includes all characters and lines detected.
        /// </summary>
        Characters = 0x2,

        /// <summary>
        /// Recorded information includes lines and decoding confidences.
        /// </summary>
        CharacterConfidence = 0x4,

        /// <summary>
        /// Records all available information.
        /// </summary>
        All = 0xFFFFFFFF
    }

    /// <summary>
    /// Specifies if and what kind of diagnostic information from the Last Run Record should be computed when Run() and RunActiveImage() are executed. 
    /// </summary>
    [System.Flags]
    public enum OCRLastRunRecordDiagConstants: uint
    {
        /// <summary>
        /// Wont return last run diag information. Not documented because not exposed in UI. Will be used to go back to default constructed instance.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// Image shown by diagnostic last run record was passed by std::shared_ptr or allocated by the filter.
        /// </summary>
        InputImageByReference = 0x1,
        /// <summary>
        /// Image shown by diagnostic last run record was a separate (deep) copy 
        /// of the input image and is now stored within the record where it may be optionally read from. 
        /// This information is semi-private for future use, external use of this constant will have no effect.
        /// </summary>
        InputImageDeepCopy = 0x2,

        /// <summary>
        /// Records the location of the field used during the run.
        /// </summary>
        Region = 0x4,

        /// <summary>
        /// Records all available information.
        /// </summary>
        All = 0xFFFFFFFF
    }

    /// <summary>
    /// Specifies where the OCR filter will run. 
    /// </summary>
    /// <remarks>
    /// This controls how the filter will search for the location to run OCR.
    /// Advanced mode will decode in the rectangular area defined by a height, width, and whether the top is known at training or run-time.
    /// Basic mode will decode the entire image.
    /// </remarks>
    [System.Flags]
    public enum OCRFieldingMode: uint
    {
        /// <summary>
        /// Not a valid fielding mode, but can be used to clear parameters.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// The entire input image is subject to optical character recognition.
        /// </summary>
        Basic = 0x1,

        /// <summary>
        /// A bounded region containing the expected text is subject to optical character recognition.
        /// </summary>
        Advanced = 0x2
    }
}
