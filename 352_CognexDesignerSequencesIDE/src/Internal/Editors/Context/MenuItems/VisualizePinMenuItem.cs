/*
 * Offers a Visualize context-menu command for pins. InternalGetIsVisible creates a visualizer for
 * the pin's type and stores it in a field. InternalExecuteDefault later uses that stored instance,
 * so the visibility check must run for the current pin before execution. A complex visualizer is
 * shown in a centred dialog. An action visualizer is given the pin's value and asked to visualize
 * it.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Visualization;
using Cognex.Designer.Sequences;
using Cognex.Designer.UI.Utils;
using System.Composition;
using Cognex.Designer.IDE.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
  [ExportContextMenuEntry(typeof (Properties.Resources), "_Visualize", null, OrderSet = 0, CategorySet = "2New")]
  [Shared]
  public class VisualizePinMenuItem : SingleSubjectMenuItem
  {
    private readonly IVisualizationService visualizationService;
    /// <summary>
    /// Set only by InternalGetIsVisible and read by InternalExecuteDefault. It holds the visualizer
    /// created for the last pin that was checked.
    /// </summary>
    private IVisualizer visualizer;

    [ImportingConstructor]
    public VisualizePinMenuItem(IDevEnvModeProvider modeProvider, IVisualizationService visualizationService)
      : base(modeProvider)
    {
      this.visualizationService = visualizationService;
    }

    protected override void InternalExecuteDefault(object subject)
    {
      if (!(subject is Pin pin))
        return;
      if (this.visualizer == null)
        return;
      // This branch and the action branch below are independent. A visualizer that is both complex
      // and an action visualizer runs both of them.
      if (this.visualizer.IsComplex)
      {
        this.visualizer.Subject = pin.Value;
        VisualizerWindow visualizerWindow = new VisualizerWindow();
        visualizerWindow.Content = (object) this.visualizer;
        visualizerWindow.Width = this.visualizer.DefaultSize.Width;
        visualizerWindow.Height = this.visualizer.DefaultSize.Height;
        visualizerWindow.Title = pin.Name;
        // The dialog call returns once the window closes. The next line then clears the window's
        // content so the visualizer is no longer its child.
        WindowManager.ShowCenteredDialog((System.Windows.Window) visualizerWindow);
        ((System.Windows.Controls.ContentControl) visualizerWindow).Content = (object) null;
      }
      if (!this.visualizer.IsActionVisualizer)
        return;
      this.visualizer.Subject = pin.Value;
      this.visualizer.Visualize();
    }

    protected override bool InternalGetIsEnabled(object subject)
    {
      return true;
    }

    protected override bool InternalGetIsVisible(object subject)
    {
      Pin pin = subject as Pin;
      // Short-circuiting means the field is replaced only when the subject is a pin. A null result
      // from CreateVisualizer is stored and hides the entry, as does a visualizer that is neither
      // complex nor an action visualizer.
      return pin != null && (this.visualizer = this.visualizationService.CreateVisualizer(pin.Type)) != null && (this.visualizer.IsActionVisualizer || this.visualizer.IsComplex);
    }
  }
}
