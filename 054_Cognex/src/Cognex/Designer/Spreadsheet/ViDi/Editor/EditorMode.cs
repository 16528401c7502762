/*
 * Lists the editor modes; adding tools to a tool chain is only allowed in ViDi and ViDiCheck.
 */
namespace Cognex.Designer.Spreadsheet.ViDi.Editor
{
    public enum EditorMode
    {
        ViDi,
        ViDiRead,
        ViDiCheck,
        ViDiDetect,
        ViDiClassify,
        CrossCheck,
        AnyTool,
    }
}
