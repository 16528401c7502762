using System.ComponentModel;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// This interface is to be used only by EasyBuilder internals
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IEasyBuilderToolMgrConvert
    {

        /// <summary>
        /// Method that provides a means to backup a tool's settings in XML for attempted conversion of a tool to a different type.
        /// <para>This method is to be used internally only by EasyBuilder</para>
        /// </summary>
        /// <param name="tool">The tool to backup</param>
        /// <returns>An IEasyBuilderToolRestore</returns>
        IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool);

    }
}
