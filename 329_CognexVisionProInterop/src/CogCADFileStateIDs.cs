/*
 * Lists the CAD file object's state IDs as fixed integers. Declaration order does not follow value
 * order, so refer to them by name.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogCADFileStateIDs
    {
        cogCADFile_ConnectEnabled = 0x1048001,
        cogCADFile_ConnectTolerance = 0x1048002,
        cogCADFile_FileName = 0x1048006,
        cogCADFile_SelectedSpaceName = 0x1048003,
        cogCADFile_SplineApproximationSpacing = 0x1048005,
        cogCADFile_SplineApproximationTolerance = 0x1048004
    }
}
