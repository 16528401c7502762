using System.Runtime.CompilerServices;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.IDE.ToolWindows.Internal;

namespace Cognex.Designer.InSight.IDE.Charts
{
  /// <summary>
  /// The charts tool window.
  /// </summary>
  [ExportToolWindow(ToolWindowName = "charts")]
  public partial class ChartsToolWindow : ToolViewModelBase
  {
    #region Protected methods

    /// <summary>
    /// Enables or disables the dockable window depending on design/run mode
    /// </summary>
    /// <param name="sender">The sender of the event being handled.</param>
    /// <param name="args">The event data.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args) => IsEnabled = args.Mode == DevEnvMode.DesignReady || args.Mode == DevEnvMode.Programming || args.Mode == DevEnvMode.IodMode;

    /// <summary>
    /// Called to close this tool window.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClose()
    {
      // Dispose view model holded by DataContext
      (DataContext as ChartsToolWindowViewModel)?.Dispose();
      // ChartsControl is the named element from the XAML, so it exists only after
      // InitializeComponent; it is disposed even when DataContext is not a
      // ChartsToolWindowViewModel.
      ChartsControl.Dispose();

      // The base close runs last, after the view model and chart have released their data.
      base.OnClose();
    }
    #endregion

    #region Constructors

    /// <summary>
    /// Public constructor that initializes the component.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ChartsToolWindow()
    {
      // The content id matches the exported tool window name "charts"; keep the two in step.
      ContentId = "charts";
      InitializeComponent();
    }
    #endregion
  }
}
