/*
 * Adds a Visualize entry to the context menu of a pin, backed by a visualizer that the
 * visualization service creates for the pin's type. The visibility check creates that visualizer
 * and caches it in a field. Executing the entry uses whatever the latest visibility check stored,
 * so it depends on the check having run for the same pin first. Complex visualizers are shown in a
 * centered window titled with the pin name, and action visualizers are given the pin value and
 * run.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Visualization;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Diagnostics;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using System.Composition;
    using System.Windows;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.Sequences.Internal;

    [Shared]
    [ExportContextMenuEntry(typeof(Properties.Resources), "_Visualize", CategorySet = "2New", OrderSet = 0)]
    public class VisualizePinMenuItem : SingleSubjectMenuItem
    {
        #region private fields

        private readonly IVisualizationService visualizationService;
        /// <summary>
        /// Set on every visibility check for a pin; it is null when the pin's type has no
        /// visualizer, and execution then does nothing.
        /// </summary>
        private IVisualizer visualizer;

        #endregion

        [ImportingConstructor]
        public VisualizePinMenuItem(IDevEnvModeProvider modeProvider, IVisualizationService visualizationService) : base(modeProvider)
        {
            this.visualizationService = visualizationService;
        }

        protected override void InternalExecuteDefault(object subject)
        {
            Pin pin = subject as Pin;
            if (pin == null)
                return;

            if (visualizer == null)
                return;

            if (visualizer.IsComplex)
            {
                visualizer.Subject = pin.Value;
                VisualizerWindow visWindow = new VisualizerWindow { Content = visualizer, Width = visualizer.DefaultSize.Width, Height = visualizer.DefaultSize.Height, Title = pin.Name };

                WindowManager.ShowCenteredDialog(visWindow);
                // Clearing the content after the dialog returns detaches the cached visualizer
                // from the window before it is used again.
                visWindow.Content = null;
            }

            // A visualizer that is both complex and an action visualizer reaches this point after
            // its window closes, and is then run as well.
            if (!visualizer.IsActionVisualizer)
                return;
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

            if (pin == null)
                return false;

            visualizer = visualizationService.CreateVisualizer(pin.Type);
           
            if(visualizer!=null)
            {
                if (visualizer.IsActionVisualizer)
                    return true;
                else
                    return visualizer.IsComplex;
            }
            return false;
        }
    }
}
