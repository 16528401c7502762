#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using System.Composition;
    using System.Windows;
    using System.Windows.Controls;

    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.IDE.Visualization;
    using Cognex.Designer.Sequences.IDE.Properties;
    using Cognex.Designer.UI.Utils;

    /// <summary>
    ///     Menu item for visualizing a pin.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), "_Visualize", OrderSet = 0, CategorySet = "2New")]
    [Shared]
    public partial class VisualizePinMenuItem : SingleSubjectMenuItem
    {
        /// <summary>
        /// Holds state across calls. It is set by InternalGetIsVisible for the last pin checked,
        /// and the execute action uses it. Because the class is Shared, one instance serves every
        /// pin.
        /// </summary>
        private IVisualizer activeVisualizer;

        /// <summary>
        ///     Executes the default menu item action.
        /// </summary>
        /// <param name="subject">The menu item subject</param>
        protected override void InternalExecuteDefault(object subject)
        {
            var pin = subject as Pin;

            if (pin is null)
            {
                return;
            }

            // This is null until InternalGetIsVisible has run for a pin, so executing before any
            // visibility check does nothing.
            if (this.activeVisualizer is null)
            {
                return;
            }

            // A complex visualizer is shown in a modal window. An action visualizer runs its own
            // Visualize call. A visualizer that is both gets the modal window first, then the
            // action.
            if (this.activeVisualizer.IsComplex)
            {
                this.activeVisualizer.Subject = pin.Value;

                var visualizerWindow = new VisualizerWindow();
                visualizerWindow.Content = this.activeVisualizer;
                visualizerWindow.Width = this.activeVisualizer.DefaultSize.Width;
                visualizerWindow.Height = this.activeVisualizer.DefaultSize.Height;
                visualizerWindow.Title = pin.Name;
                // Blocks until the dialog closes, so the following line runs only after the user
                // dismisses it.
                WindowManager.ShowCenteredDialog(visualizerWindow);

                // Detaches the visualizer from the closed window so the same instance can be
                // hosted again on the next execute.
                visualizerWindow.Content = null;
            }

            if (this.activeVisualizer.IsActionVisualizer)
            {
                this.activeVisualizer.Subject = pin.Value;
                this.activeVisualizer.Visualize();
            }
        }

        /// <summary>
        /// Determines whether this menu item can be executed.
        /// </summary>
        /// <param name="subject">
        /// The menu item subject.
        /// </param>
        /// <returns>
        /// <b>true</b> if this menu item can be executed.
        /// </returns>
        protected override bool InternalGetIsEnabled(object subject)
        {
            return true;
        }

        /// <summary>
        /// Determines whether this menu item is visible.
        /// </summary>
        /// <param name="subject">
        /// The menu item subject.
        /// </param>
        /// <returns>
        /// <b>true</b> if this menu item is visible.
        /// </returns>
        protected override bool InternalGetIsVisible(object subject)
        {
            var pin = subject as Pin;

            if (pin is null)
            {
                return false;
            }

            // Replaces the cached visualizer on every visibility query, so execute acts on the
            // visualizer built for the pin checked most recently.
            this.activeVisualizer = this.visualizerFactory.CreateVisualizer(pin.Type);

            return this.activeVisualizer != null && (this.activeVisualizer.IsActionVisualizer || this.activeVisualizer.IsComplex);
        }
    }
}
