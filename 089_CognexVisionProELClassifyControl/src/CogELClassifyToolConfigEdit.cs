/*
 * Hosts the configuration editor for a CogELClassifyTool: the constructor sets a new config view
 * model as the data context, tab switches pass the shown tab's view model to it, and the results
 * control binds to its results tab model.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.VisionPro.ELClassify.Controls.SubControls;
using Cognex.VisionPro.ELClassify.Controls.ViewModels;
using Cognex.VisionPro.Implementation.Controls;
namespace Cognex.VisionPro.ELClassify.Controls;

public partial class CogELClassifyToolConfigEdit : CogWpfToolConfigEditBase<CogELClassifyTool> {
  public CogELClassifyToolConfigEdit() {
    InitializeComponent();
    ViewModel = new CogELClassifyToolConfigEditViewModel();
    DataContext = ViewModel;
  }

  protected override void Dispose(bool disposing) {
     // RegionTab is disposed only on an explicit dispose, before the base class cleans up.
     if (disposing)
        RegionTab.Dispose();
     base.Dispose(disposing);
  }
  #region Public Methods and Properties
  public override int DesiredHeight => 875;

  public override int DesiredWidth => 670;

  public override int LocalDisplayDesiredWidth => 780;

  /// <summary>
  /// Get selected tab.
  /// </summary>
  private TabItem SelectedTab => ClassifyTabControl.SelectedItem as TabItem;

  #endregion

  #region Event Handlers

  private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e) {
    // Selection can change before loading finishes; until then SelectedTabViewModel stays
    // unchanged.
    if (!IsLoaded) {
      return;
    }
    (ViewModel as CogELClassifyToolConfigEditViewModel).SelectedTabViewModel = (SelectedTab.Content as FrameworkElement)?.DataContext as CogELClassifyViewModel;
  }

  /// <summary>
  /// Each call builds a new tab; its DataContext is null if ViewModel is not the config view model.
  /// </summary>
  public override Control CreateResultsControl() {
    CogResultsTab resultsTab = new CogResultsTab {
      DataContext = (ViewModel as CogELClassifyToolConfigEditViewModel)?.ResultsTabVM
    };
    
    return resultsTab;
  }
  #endregion
}
