/*
 * Defines bit-flag enums that pick what the current and last-run records keep, such as input
 * images, score maps, results and diagnostics, plus plain enums for mode, state, tool type and
 * view error.
 */
using System;
using System.Xml.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.DLRuntime;


namespace Cognex.VisionPro.DLRuntime
{
    /// <summary>
    /// Members combine with bitwise OR; All is ~0, which is -1, so it sets every bit, even bits no
    /// named member uses.
    /// </summary>
    [Flags]
    [Serializable]
    public enum CogDLRuntimeCurrentRecordConstants
    {
        None = 0,
        InputImage = 1,
        All = ~0
    }

    [Flags]
    [Serializable]
    public enum CogDLRuntimeLastRunRecordConstants
    {
        None = 0,
        RedScoreMaps = 1,
        Results = 1 << 1,
        All = ~0
    }


    [Flags]
    [Serializable]
    public enum CogDLRuntimeLastRunRecordDiagConstants
    {
        None = 0,
        InputImageByReference = 1,
        InputImageDeepCopy = 1 << 2,
        RedDiags = 1 << 3,
        RedDiagsWithHeatMap = 1 << 4,
        GreenDiags = 1 << 5,
        BlueDiags = 1 << 6,
        // The names the tool (CogDLRuntimeTool.cs) uses.
        InputImage = InputImageByReference,
        /// <summary>
        /// Each alias has its target's value, so RedTool and RedDiags are both 8 and either name
        /// tests the same bit.
        /// </summary>
        RedTool = RedDiags,
        RedToolDetail = RedDiagsWithHeatMap,
        GreenTool = GreenDiags,
        BlueTool = BlueDiags,
        /// <summary>
        /// Here RedScoreMaps is 128, while the same name in the last-run record flags is 1, so the
        /// two enums' bits don't line up.
        /// </summary>
        RedScoreMaps = 1 << 7,
        All = ~0
    }


    [Serializable]
    public enum CogDLRuntimeRedModeConstants
    {
        Supervised = 0,
        Unsupervised = 1
    }


    [Serializable]
    public enum CogDLRuntimeStateConstants
    {
        Closed = 0,
        Open = 1,
        Partial = 2
    }


    [Serializable]
    public enum CogDLRuntimeToolTypeConstants
    {
        Unknown = 0,
        Blue = 1,
        BlueRead = 2,
        Red = 3,
        Green = 4,
        GreenHighDetail = 5,
        GreenQuickHighDetail = 6,
        RedHighDetail = 7,
        RedQuickHighDetail = 8,
    }


    [Serializable]
    public enum CogDLRuntimeViewErrorConstants
    {
        None = 0,
        ErrorInProcessing = 1,
        ErrorInPostProcessing = 2,
        // The names the results control (part 313) uses.
        ViewProcessingError = ErrorInProcessing,
        ViewPostProcessingError = ErrorInPostProcessing
    }
}
