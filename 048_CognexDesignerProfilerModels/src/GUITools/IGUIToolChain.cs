using Cognex.Designer.EZ.Models;

namespace Cognex.Designer.Profiler.Models.GUITools
{
    /// <summary>
    /// The tool chain the GUI edits; its tools are the GUI tools.
    /// </summary>
    public interface IGUIToolChain : IToolChain
    {
    }
}
