/*
 * Context-menu entry that shows a pin's current value through a visualizer built for the pin's
 * type. InternalGetIsVisible creates that visualizer and stores it in a field, and
 * InternalExecuteDefault reuses the stored instance. Execution therefore depends on visibility
 * having been evaluated for the same pin first. Complex visualizers are hosted in a modal window,
 * action visualizers are invoked directly, and one that is both does both in turn.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.IDE.Visualization;

    [System.Composition.Shared]
    [ExportContextMenuEntry(typeof(Cognex.Designer.Sequences.IDE.Properties.Resources), nameof(Cognex.Designer.Sequences.IDE.Properties.Resources._Visualize), OrderSet = 0.0, CategorySet = "2New")]
    public partial class VisualizePinMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            Pin pin = subject as Pin;
            if (pin == null || this.visualizer == null)
            {
                return;
            }

            if (this.visualizer.IsComplex)
            {
                IVisualizer visualizer = this.visualizer;
                visualizer.Subject = pin.Value;

                VisualizerWindow window = new VisualizerWindow();
                window.Content = visualizer;
                window.Width = visualizer.DefaultSize.Width;
                window.Height = visualizer.DefaultSize.Height;
                window.Title = pin.Name;
                WindowManager.ShowCenteredDialog(window);
                // Clearing Content releases the stored visualizer from the closed window so it can
                // be hosted again on a later run.
                window.Content = null;
            }

            if (this.visualizer.IsActionVisualizer)
            {
                // Visualization of the action
                this.visualizer.Subject = pin.Value;
                this.visualizer.Visualize();
            }
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            // Always enabled; whether the entry is offered at all is decided by
            // InternalGetIsVisible.
            return true;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            Pin pin = subject as Pin;
            if (pin == null)
            {
                return false;
            }

            // Replaced on every visibility query, so execution uses the visualizer from the most
            // recent query.
            this.visualizer = this.visualizerService.CreateVisualizer(pin.Type);

            // Visible only when the visualizer supports at least one of the two display modes
            // handled above.
            return this.visualizer != null && (this.visualizer.IsComplex || this.visualizer.IsActionVisualizer);
        }
    }
}
