using System.ComponentModel;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// This interface is to be used only by EasyBuilder internals
    /// <para>Interface backup object used by EasyBuilder when a conversion of an existing tool to a different type is tried.
    /// If the conversion of the new tool fails, this object provides a mechanism to try and restore the old tool.
    /// Backups are only taken when needed.</para>
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IEasyBuilderToolRestore
    {
        /// <summary>
        /// Method that provides the ability to restore the new tool's settings to those of the original tool.
        /// </summary>
        void RestoreSnippet();
        /// <summary>
        /// Method that provides the ability to restore the new tool's settings to those of the original tool.
        /// </summary>
        void RestoreSettings(EasyBuilderTool tool);
    }
}
