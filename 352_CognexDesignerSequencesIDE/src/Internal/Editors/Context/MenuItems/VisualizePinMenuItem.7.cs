/*
 * Adds a context-menu command that shows a pin's current value through a visualizer that the
 * visualization service creates for the pin's type. Action visualizers run directly, while complex
 * ones are hosted in a centered VisualizerWindow. The visibility check builds its own visualizer
 * with the same call and shows the command only when one of those two kinds exists, so both
 * methods must stay in step.
 */
using System.Windows;
using System.Windows.Controls;
using System.Composition;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Visualization;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    [ExportContextMenuEntry(
        typeof(Sequences.IDE.Properties.Resources), "_Visualize", null,
        OrderSet = 0.0,

        CategorySet = "2New")]
    [Shared]
    public class VisualizePinMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            Pin pin = subject as Pin;

            if (pin == null)
                return;

            IVisualizer visualizer = (IVisualizer)((IVisualizationService)Host.GetService(typeof(IVisualizationService))).CreateVisualizer(pin.Type);

            if (visualizer == null)
                return;

            // A visualizer that is neither action nor complex is ignored; the visibility check
            // hides the command in that case.
            if (visualizer.IsActionVisualizer)
            {
                visualizer.Subject = pin.Value;
                visualizer.Visualize();
            }
            else if (visualizer.IsComplex)
            {
                VisualizerWindow visWindow = new VisualizerWindow { Content = visualizer };
                visWindow.Width = visualizer.DefaultSize.Width;
                visWindow.Height = visualizer.DefaultSize.Height;
                visWindow.Title = pin.Name;
                visualizer.Subject = pin.Value;
                WindowManager.ShowCenteredDialog(visWindow);
                // Clears the window's content after ShowCenteredDialog returns, detaching the
                // visualizer from the closed window.
                visWindow.Content = null;
            }
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            // Always enabled; whether the command appears is decided by InternalGetIsVisible.
            return true;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            Pin pin = subject as Pin;

            if (pin == null)
                return false;

            IVisualizer visualizer = (IVisualizer)((IVisualizationService)Host.GetService(typeof(IVisualizationService))).CreateVisualizer(pin.Type);

            return visualizer != null && (visualizer.IsActionVisualizer || visualizer.IsComplex);
        }
    }
}
