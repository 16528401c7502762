/*
 * Offers a context-menu command that shows a pin's value through a visualizer chosen by the pin's
 * type. InternalGetIsVisible creates that visualizer and stores it in the visualizer field, and
 * InternalExecuteDefault reuses the stored instance. The visibility check therefore has to run for
 * the same pin before execution. A complex visualizer is shown in a modal window titled with the
 * pin's name, and an action visualizer is asked to visualize directly. A visualizer that is both
 * gets both treatments in turn.
 */
#region Using Directives

using System;
using System.Composition;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Visualization;
using Cognex.Designer.Sequences.IDE.Internal.Visualization;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;

#endregion

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_Visualize", CategorySet = "2New", OrderSet = 0d)]
    public partial class VisualizePinMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            Pin pin = subject as Pin;
            if (pin == null)
            {
                return;
            }
            // Covers execution without an earlier visibility check that produced a visualizer.
            if (visualizer is null)
            {
                return;
            }
            if (visualizer.IsComplex)
            {
                visualizer.Subject = pin.Value;
                VisualizerWindow visualizerWindow = new VisualizerWindow();
                visualizerWindow.Content = visualizer;
                visualizerWindow.Width = visualizer.DefaultSize.Width;
                visualizerWindow.Height = visualizer.DefaultSize.Height;
                visualizerWindow.Title = pin.Name;
                WindowManager.ShowCenteredDialog(visualizerWindow);
                // Clearing the content after the modal dialog closes detaches the visualizer from
                // the window.
                visualizerWindow.Content = null;
            }
            // This is not an else branch: a visualizer that is both complex and an action
            // visualizer also runs its action after the window closes.
            if (!visualizer.IsActionVisualizer)
            {
                return;
            }
            visualizer.Subject = pin.Value;
            visualizer.Visualize();
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            return true;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            Pin pin = subject as Pin;
            if (pin is null)
            {
                return false;
            }
            // Each visibility query overwrites the shared field, so execution uses the visualizer
            // of the most recently checked pin.
            visualizer = VisualizerHelper.CreateVisualizer(pin.Type);
            if (visualizer is null)
            {
                return false;
            }
            if (visualizer.IsActionVisualizer)
            {
                return true;
            }
            // A visualizer that is neither an action nor a complex one stays hidden, since
            // execution would do nothing with it.
            return visualizer.IsComplex;
        }
    }
}
