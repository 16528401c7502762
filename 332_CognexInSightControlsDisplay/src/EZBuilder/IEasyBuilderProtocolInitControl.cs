/*
 * A protocol control that is initialized through a single Init call.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public interface IEasyBuilderProtocolInitControl
    {
        void Init();
    }
}
