namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
  using Cognex.Designer.IDE.Documents;
  using Cognex.Designer.Plugin;
  using System.Windows;
  using System.Windows.Controls;

  /// <summary>
  /// The performance profiler results editor.
  /// </summary>
  internal partial class PerformanceProfilerResultsEditor : DocumentEditor
  {
    /// <summary>
    /// Called when this object is Closed.
    /// </summary>
    protected override void OnClosed()
    {
      // Detaches the handler so the closed editor stops reacting to data context changes.
      this.DataContextChanged -= this.PerformanceProfilerResultsEditor_DataContextChanged;
      base.OnClosed();
    }

    /// <summary>
    /// Called when the data context is changed.
    /// </summary>
    /// <param name="sender">The event sender.</param>
    /// <param name="e">The event args.</param>
    private void PerformanceProfilerResultsEditor_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // The title is updated only when the new data context is a results view model; any other
      // value leaves the previous title.
      if (this.DataContext is PerformanceProfilerResultsViewModel dataContext)
      {
        this.Title = dataContext.Title;
      }
    }
  }
}
