/*
 * Extends IGUITool with a boolean DiagEnabled property that implementers must let callers read and
 * set.
 */
namespace Cognex.Designer.Profiler.Models.GUITools
{
    public interface ISupportDiagGuiTool : IGUITool
    {
        bool DiagEnabled { get; set; }
    }
}
