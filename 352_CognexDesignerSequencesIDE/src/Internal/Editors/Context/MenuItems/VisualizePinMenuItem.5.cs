/*
 * Context-menu Visualize entry for a pin. The visibility check creates a visualizer for the pin's
 * type and stores it in Visualizer, and execution reuses that instance, so the check must run for
 * the same pin first. Complex visualizers open in a modal window sized to their default size;
 * action visualizers are invoked directly.
 */
using System;
using System.Composition;
using System.Windows;
using Cognex.Designer.Core;

using Cognex.Designer.IDE;

using Cognex.Designer.IDE.Explorer;

using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

using Cognex.Designer.IDE.Visualization;

using Cognex.Designer.Sequences.Internal;

using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    [ExportContextMenuEntry(typeof(Properties.Resources), "_Visualize", CategorySet = "2New", OrderSet = 0)]
    [Shared]
    public partial class VisualizePinMenuItem : SingleSubjectMenuItem  
    {
        protected override void InternalExecuteDefault(object subject)
        {
            Pin pin = subject as Pin;
            if (pin == null || Visualizer == null)
                return;

            if (Visualizer.IsComplex)
            {
                Visualizer.Subject = pin.Value;

                var window = new VisualizerWindow { Content = Visualizer };
                window.Width = Visualizer.DefaultSize.Width;
                window.Height = Visualizer.DefaultSize.Height;
                window.Title = pin.Name;
                WindowManager.ShowCenteredDialog(window);
                // Detaching the content after the dialog closes frees the stored visualizer to be
                // hosted again later.
                window.Content = null;
            }

            // Not an else branch: a visualizer that is both complex and an action one gets the
            // dialog, then Visualize.
            if (Visualizer.IsActionVisualizer)
            {
                Visualizer.Subject = pin.Value;
                Visualizer.Visualize();
            }
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            return true;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            var pin = subject as Pin;
            if (pin == null)
                return false;

            // Overwritten on every check, even with null, so a later check for another pin
            // replaces the earlier visualizer.
            Visualizer = VisualizerFactory.CreateVisualizer(pin.Type);

            if (Visualizer == null)
                return false;

            if (Visualizer.IsActionVisualizer)
            {
                return true;
            }

            return Visualizer.IsComplex;
        }
    }
}
