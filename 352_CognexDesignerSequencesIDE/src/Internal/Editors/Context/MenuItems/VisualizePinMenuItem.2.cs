/*
 * Context-menu command that shows a pin's value with a visualizer chosen for the pin's type.
 * InternalGetIsVisible creates that visualizer and stores it on this shared instance.
 * InternalExecuteDefault then reuses it, so execution depends on a visibility check having run for
 * the same pin first. Complex visualizers are hosted in a modal, centered window sized to their
 * default size, and action visualizers are invoked directly; a visualizer that is both does both.
 */
using System;
using System.Composition;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Visualization;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources;
	[ExportContextMenuEntry (typeof (Resources), "_Visualize", OrderSet = 0, CategorySet = "2New")]
	[Shared]
	public partial class VisualizePinMenuItem : SingleSubjectMenuItem
	{
		protected override void InternalExecuteDefault (object subject)
		{
			Pin pin = subject as Pin;
			if(pin == null)
				return;

			if (this.visualizer == null)
				return;

			if (this.visualizer.IsComplex)
			{
				this.visualizer.Subject = pin.Value;

				var window = new VisualizerWindow
				{
					Content = this.visualizer
				};
				window.Width = this.visualizer.DefaultSize.Width;
				window.Height = this.visualizer.DefaultSize.Height;
				window.Title = pin.Name;
				WindowManager.ShowCenteredDialog(window);
				// Detaches the visualizer from the closed window so it can be hosted again later.
				window.Content = null;
			}

			if (this.visualizer.IsActionVisualizer)
			{
				this.visualizer.Subject = pin.Value;
				this.visualizer.Visualize();
			}
		}

		protected override bool InternalGetIsEnabled (object subject)
		{
			return true;
		}

		protected override bool InternalGetIsVisible (object subject)
		{

			Pin pin = subject as Pin;
			if (pin == null)
			{
				return false;
			}

			this.visualizer = VisualizationService.CreateVisualizer(pin.Type);
			if (this.visualizer == null)
				return false;
			
			if (this.visualizer.IsActionVisualizer)
				return true;

			return this.visualizer.IsComplex;
		}
	}
}
