/*
 * A WPF editor panel for a SegmentTool. The constructor maps each of the three tab controls to its
 * own view model and passes those view models into one SegmentEditViewModel, which serves as both
 * ViewModel and DataContext. Once loaded, the record display's selected key is bound to that view
 * model, which also receives the host window and this visual. Selecting the graphics tab shows the
 * first class's heatmap record and forces the local display on, then restores the earlier display
 * state on leaving. Key presses are forwarded to the selected tab's view model.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MivaNix;
using MivaNix.ELCore;
using MivaNix.MiroDor;
using Cognex.VisionProUI.Controls.Internal.Controls;
using Cognex.VisionProUI.Controls.Internal.ViewModels;
using Cognex.VisionProUI.Implementation;
using Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel;
using Cognex.VisionProUI.MiroDor.Segment.Controls.Properties;

namespace Cognex.VisionProUI.MiroDor.Segment.Controls
{
  /// <summary>Class for interacting with the SegmentTool in the UI.</summary>
  [ToolboxItem(true)]
  [ToolboxBitmap(typeof (SegmentEdit))]
  [ToolToToolEditorMap(typeof (SegmentTool), typeof (SegmentEdit), typeof (Properties.Resources), "SegmentEdit", "MiroDor")]
  public partial class SegmentEdit : WpfToolEditBase<SegmentTool>
  {
    private readonly SegmentEditViewModel _viewModel;
    private TabItem _fromTab;
    /// <summary>
    /// Local display state saved on entering the graphics tab from another tab, so it can be
    /// restored when that tab is left.
    /// </summary>
    private bool _wasLocalDisplayVisible;

    /// <summary>
    /// Keys are the tab content controls, so KeyDown can find a view model from the selected tab's
    /// Content.
    /// </summary>
    private Dictionary<WpfEditBase, SegmentViewModel> _tabViewModelMap = new Dictionary<WpfEditBase, SegmentViewModel>();

    /// <summary>Initializes a new instance of the <see cref="SegmentEdit"/> class.</summary>
    public SegmentEdit()
    {
      InitializeComponent();

      _tabViewModelMap[RegionTab] = RegionTab.ViewModel;
      _tabViewModelMap[TrainTab] = TrainTab.ViewModel;
      _tabViewModelMap[GraphicsTab] = GraphicsTab.ViewModel;

      _viewModel = new SegmentEditViewModel(_tabViewModelMap.Values.ToList());

      Loaded += (sender, args) =>
      {
        (RecordCollectionDisplay as System.Windows.FrameworkElement)?.SetBinding(RecordCollectionDisplayControl.SelectedRecordKeyProperty, "SelectedRecordKey");
      };

      ViewModel = _viewModel;
      DataContext = _viewModel;

      Loaded += this.SegmentEdit_Loaded;

      // The region tab's view model is given a reference to the train tab's view model.
      RegionTab.ViewModel.ParentControlTrainTabViewModel = TrainTab.ViewModel;
    }

    void SegmentEdit_Loaded(object sender, RoutedEventArgs e)
    {
      ((SegmentEditViewModel)ViewModel).Window = Window.GetWindow(this);
      ((SegmentEditViewModel)ViewModel).Visual = this;
    }

    public override double DesiredHeight { get{return 1000;} }

    public override double DesiredWidth { get{return 1450;} }
    public override double DesiredMinWidth { get { return 670; } }
    public override double MinControlWidth { get { return 650; } }
    public override double DesiredMinHeight { get { return 742;  }}

    /// <summary>Dispose of this class in a safe way.</summary>
    public override void Dispose()
    {
      _viewModel?.Dispose();
    }

    private ClassItem GetClassItemAtIndex(int index)
    {
      // Yields null when Subject, Pattern or Classes is null.
      return Subject?.Pattern?.Classes?[index];
    }

    private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      var selectedTab = (e.Source as TabControl)?.SelectedItem as TabItem;

      var dc = DataContext as SegmentEditViewModel;
      if (dc == null || selectedTab == null)
        return;

      if (selectedTab.Name == "GraphicsTabItem")
      {
        var classItem = GetClassItemAtIndex(0);

        if (classItem != null)
        {
          // For a class named "Foreground", the key becomes
          // "LastRun.InputImageWithHeatmap_Foreground".
          dc.SelectedRecordKey = "LastRun.InputImageWithHeatmap_" + classItem.Class;
        }

        // _fromTab is null on the first selection, so no prior state is captured then and the
        // saved value stays false.
        if (_fromTab != null)
        {
          _wasLocalDisplayVisible = dc.IsLocalDisplayVisible;
        }

        dc.IsLocalDisplayVisible = true;
      }
      else if (_fromTab != null && _fromTab.Name == "GraphicsTabItem" && dc.IsLocalDisplayVisible)
      {
        // Restores only if the display is still on; if it was switched off on the graphics tab, it
        // stays off.
        dc.IsLocalDisplayVisible = _wasLocalDisplayVisible;
      }

      _fromTab = selectedTab;
    }

    private void SegmentEdit_KeyDown(object sender, KeyEventArgs e)
    {
      // Auto-repeat events are ignored so a held key triggers a hotkey once.
      if (e.IsRepeat)
        return;

      var selectedTab = SegmentTabControl?.SelectedItem as TabItem;
      if (selectedTab != null)
      {
        var vm = _tabViewModelMap[(WpfEditBase)selectedTab.Content];
        if (vm != null)
          vm.OnHotkeyPressed(sender, e);
      }

      //if Alt is pressed, suppress default Alt-key highlight behavior
      if (e.KeyboardDevice.Modifiers == ModifierKeys.Alt)
      {
        e.Handled = true;
      }
    }
  }
}
