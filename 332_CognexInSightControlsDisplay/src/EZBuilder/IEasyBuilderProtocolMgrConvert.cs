/*
 * Produces a restore object for a protocol through CreateBackup; EditorBrowsable(Never) keeps it
 * out of editor completion.
 */
using System.ComponentModel;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IEasyBuilderProtocolMgrConvert
    {
        IEasyBuilderProtocolRestore CreateBackup(EasyBuilderProtocol protocol);
    }
}
