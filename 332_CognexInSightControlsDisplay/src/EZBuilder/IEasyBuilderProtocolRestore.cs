/*
 * Restores a backed-up snippet, or restores settings into a given protocol; EditorBrowsable(Never)
 * keeps it out of editor completion.
 */
using System.ComponentModel;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IEasyBuilderProtocolRestore
    {
        void RestoreSnippet();
        void RestoreSettings(EasyBuilderProtocol protocol);
    }
}
