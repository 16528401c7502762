/*
 * Shows a pin's current value through a visualizer chosen for the pin's type. InternalGetIsVisible
 * asks the visualization service for a visualizer and stores it in the visualizer field, and
 * InternalExecuteDefault later uses that stored instance. Execution therefore depends on a
 * visibility check having run first. Because the class is a shared export, execution sees
 * whichever visualizer the latest check created. A complex visualizer is hosted in a modal window,
 * and an action visualizer is invoked directly.
 */
using System;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Visualization;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
	/// <summary>
	/// The menu item class for the pin item visualization in the Context Menu.
	/// </summary>
	[Shared]
	[ExportContextMenuEntry(typeof(Cognex.Designer.Sequences.IDE.Properties.Resources), nameof(Cognex.Designer.Sequences.IDE.Properties.Resources._Visualize), null, OrderSet = 0, CategorySet = "2New")]
	public partial class VisualizePinMenuItem : SingleSubjectMenuItem
	{
		#region Overrides

		/// <inheritdoc/>
		protected override void InternalExecuteDefault(object subject)
		{
			Pin pin = subject as Pin;
			if (pin == null)
			{
				return;
			}

			// Reading the field into a local makes every later step use one instance.
			IVisualizer visualizer = this.visualizer;
			if (visualizer == null)
			{
				return;
			}

			if (visualizer.IsComplex)
			{
				visualizer.Subject = pin.Value;

				var visualizerWindow = new VisualizerWindow();
				visualizerWindow.Content = visualizer;
				visualizerWindow.Width = visualizer.DefaultSize.Width;
				visualizerWindow.Height = visualizer.DefaultSize.Height;
				visualizerWindow.Title = pin.Name;

				WindowManager.ShowCenteredDialog(visualizerWindow);
				// After the modal dialog returns, clearing the content stops the closed window
				// from holding the visualizer.
				visualizerWindow.Content = null;
			}

			// This is not an else. A visualizer that is both complex and an action visualizer
			// shows the dialog first and then runs Visualize.
			if (visualizer.IsActionVisualizer)
			{
				visualizer.Subject = pin.Value;
				visualizer.Visualize();
			}
		}

		/// <inheritdoc/>
		protected override bool InternalGetIsEnabled(object subject)
		{
			// The item is always enabled, so visibility alone decides whether it can be used.
			return true;
		}

		/// <inheritdoc/>
		protected override bool InternalGetIsVisible(object subject)
		{
			Pin pin = subject as Pin;
			if (pin == null)
			{
				return false;
			}

			// A new visualizer is created on each visibility query and replaces the stored one.
			this.visualizer = (IVisualizer)this.visualizationService.CreateVisualizer(pin.Type);
			if (this.visualizer == null)
			{
				return false;
			}

			if (this.visualizer.IsActionVisualizer)
			{
				return true;
			}

			// A visualizer that is neither an action visualizer nor complex hides the item.
			return this.visualizer.IsComplex;
		}
		#endregion
	}
}
