/*
 * Adds a "Visualize" context-menu entry for pins that shows the pin's value with a visualizer
 * matched to the pin's type. The visibility check creates the visualizer and stores it in a field,
 * and execute reuses that visualizer. This means visibility must be checked for the same pin
 * before execute runs. Because the class is Shared, all subjects use that single field.
 */
using System;
using System.Composition;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Visualization;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    [ExportContextMenuEntry(
    HeaderSet = "_Visualize",
        OrderSet = 0d,
        CategorySet = "2New")]
    [Shared]
    public class VisualizePinMenuItem : SingleSubjectMenuItem
    {
        /// <summary>
        /// Holds the visualizer created by the most recent visibility check, or null if no
        /// visualizer exists for that pin type.
        /// </summary>
        private IVisualizer Visualizer;

        protected override void InternalExecuteDefault(object subject)
        {
            var pin = subject as Pin;

            if (pin == null || Visualizer == null)
                return;

            // The two flags are checked separately, so a visualizer that is both complex and an
            // action visualizer opens its window first and then runs Visualize.
            if (Visualizer.IsComplex)
            {
                Visualizer.Subject = pin.Value;

                var visualizerWindow = new VisualizerWindow();
                visualizerWindow.Content = Visualizer;
                visualizerWindow.Width = Visualizer.DefaultSize.Width;
                visualizerWindow.Height = Visualizer.DefaultSize.Height;
                visualizerWindow.Title = pin.Name;
                WindowManager.ShowCenteredDialog(visualizerWindow);
                // Removes the reused visualizer from the closed window so the window no longer
                // holds it as content.
                visualizerWindow.Content = null;
            }

            if (Visualizer.IsActionVisualizer)
            {
                Visualizer.Subject = pin.Value;
                Visualizer.Visualize();
            }
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            // Always enabled. It skips the base class check, so visibility is the only thing that
            // controls whether the entry can be used.
            return true;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            var visualizePinSubject = subject as Pin;

            if (visualizePinSubject == null)
                return false;
            
            // Replaces the stored visualizer every time, so each check overwrites the one from the
            // previous subject.
            Visualizer = Host.Resolve<IVisualizationService>().CreateVisualizer(visualizePinSubject.Type);

            if (Visualizer == null)
                return false;

            if (Visualizer.IsActionVisualizer)
                return true;

            return Visualizer.IsComplex;
        }
    }
}
