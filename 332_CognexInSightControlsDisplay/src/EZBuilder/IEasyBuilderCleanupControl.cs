/*
 * Lets a control be told to clean up through a single Cleanup call.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public interface IEasyBuilderCleanupControl
    {
        void Cleanup();
    }
}
