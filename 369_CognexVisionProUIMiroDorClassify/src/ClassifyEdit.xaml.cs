/*
 * Code-behind for the classify tool's edit control. The constructor gathers the view models of the
 * five tabs into one edit view model and uses that same instance as both the control's ViewModel
 * and its DataContext. When the user picks the training data tab, the tab selection handler hides
 * the local display and remembers whether it had been shown. When the user leaves that tab, it
 * shows the display again if needed, sets the record display's key on the train tab, and finally
 * passes the tab name to the view model. StateHelper is a plain holder of flags.
 */
namespace Cognex.VisionProUI.MiroDor.Classify.Controls
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using MivaNix.MiroDor;
    using Cognex.VisionProUI.Controls.Internal.Controls;
    using Cognex.VisionProUI.MiroDor.Classify.Controls.Controls;
    using Cognex.VisionProUI.MiroDor.Classify.Controls.Controls.ViewModel;
    using Cognex.VisionProUI.MiroDor.Classify.Controls.Properties;

    using Cognex.VisionProUI.Implementation;

    ///<summary>
    /// MiroDor.Classify Edit Control
    ///</summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(ClassifyEdit))]
    [ToolToToolEditorMapAttribute(typeof(ClassifyTool), typeof(ClassifyEdit),
                              typeof(Resources), "ClassifyEdit", "MiroDor")]
    public partial class ClassifyEdit
    {
        private readonly ClassifyEditViewModel _viewModel;
        /// <summary>
        /// Written only when the training data tab is entered, and cleared only after the display
        /// has been shown again.
        /// </summary>
        private bool _wasLocalDisplayVisible = false;
        public ClassifyEdit()
        {
            this.InitializeComponent();
            // Order is region, train, training data, graphics, results; each cast throws
            // InvalidCastException if a tab's ViewModel is not a ClassifyViewModel.
            var viewModels = new List<ClassifyViewModel>
            {
                (ClassifyViewModel) RegionTab.ViewModel,
                (ClassifyViewModel) TrainTab.ViewModel,
                (ClassifyViewModel) TrainingDataTab.ViewModel,
                (ClassifyViewModel) GraphicsTab.ViewModel,
                (ClassifyViewModel) ResultsTab.ViewModel
            };
            _viewModel = new ClassifyEditViewModel(viewModels);
            this.ViewModel = _viewModel;
            this.DataContext = _viewModel;
        }

        public override double DesiredHeight => 725.0;

        public override double DesiredWidth => 1450.0;

        public override double DesiredMinWidth => 670.0;

        public override double MinControlWidth => 650.0;

        public override void Dispose()
        {
            _viewModel?.Dispose();
        }

        private void OnTabSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var tabControl = e.Source as System.Windows.Controls.TabControl;
            var selectedTab = tabControl?.SelectedItem as System.Windows.Controls.TabItem;
            // Also returns when the event comes from a source that is not a TabControl or the
            // selected item is not a TabItem.
            if (!(this.DataContext is ClassifyEditViewModel vm) || selectedTab == null)
            {
                return;
            }

            if (selectedTab.Name == "TrainingDataTabItem")
            {
                // Trace: the display is on and the user picks the training data tab, so the flag
                // becomes true and the display is turned off; the user then picks graphics, so the
                // display is turned on and the flag goes back to false.
                _wasLocalDisplayVisible = vm.IsLocalDisplayVisible;
                if (vm.IsLocalDisplayVisible)
                {
                    vm.IsLocalDisplayVisible = false;
                }
            }
            else
            {
                // If the user turned the display on again while on the training data tab, nothing
                // changes here and the flag keeps its value until the next visit overwrites it.
                if (_wasLocalDisplayVisible && !vm.IsLocalDisplayVisible)
                {
                    vm.IsLocalDisplayVisible = true;
                    _wasLocalDisplayVisible = false;
                }
            }

            if (selectedTab.Name == "TrainTabItem" && this.RecordCollectionDisplay != null)
            {
                RecordCollectionDisplay.SelectedRecordKey = "Current.SampledUnlabeledImage";
            }

            // Runs after the display changes for every tab, not only for the train tab.
            vm.SetSelectedTab(selectedTab.Name);
        }
    }
    /// <summary>
    /// Public fields with no change notification; the flags start false and RecentlyAddedClass
    /// starts null.
    /// </summary>
    public class StateHelper
    {
        public bool ClassAddedOrChanged = false;
        public bool ClassRemoved = false;
        public bool TrainingInProgress = false;
        public string RecentlyAddedClass;
    }
}
