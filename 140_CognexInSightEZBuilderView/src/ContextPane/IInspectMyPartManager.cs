/*
 * Hooks for refreshing the input image and handling value changes.
 */
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public interface IInspectMyPartManager
    {
        void UpdateInputImage();

        void HandleInSightValueChanged();
    }
}
