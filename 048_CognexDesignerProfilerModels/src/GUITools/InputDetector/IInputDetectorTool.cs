/*
 * Declares the settable input type and input line that a GUI input detector tool exposes.
 */
namespace Cognex.Designer.Profiler.Models.GUITools.InputDetector
{
    using Cognex.Designer.Profiler.Models.ProfilerTools.InputDetector;

    public interface IInputDetectorTool
    {
        #region IInputDtectorToolGui Members
        DetectorTypes InputType { get; set; }
        int InputLine { get; set; }
        #endregion
    }
}
