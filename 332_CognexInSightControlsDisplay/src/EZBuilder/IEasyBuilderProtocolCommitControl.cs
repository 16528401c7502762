/*
 * A protocol control that commits its pending changes, either to the cache alone or with settings
 * pages written too.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public interface IEasyBuilderProtocolCommitControl
    {
        void Commit(EasyBuilderProtocolCommitType type);
    }
}
