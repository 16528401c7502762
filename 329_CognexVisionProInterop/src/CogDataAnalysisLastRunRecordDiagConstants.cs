/*
 * Defines a hidden enum for last-run diagnostic records; its single member, None, is 0 and so is
 * also its default value.
 */
namespace Cognex.VisionPro.Interop {
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public enum CogDataAnalysisLastRunRecordDiagConstants {
        
        cogDataAnalysisLastRunRecordDiagNone = 0,
    }
}
