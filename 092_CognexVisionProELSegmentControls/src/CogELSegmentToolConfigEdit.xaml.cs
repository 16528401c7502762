using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Cognex.VisionPro.ELSegment.Controls.SubControls;
using Cognex.VisionPro.ELSegment.Controls.ViewModels;
using Cognex.VisionPro.Implementation.Controls;

namespace Cognex.VisionPro.ELSegment.Controls
{
    /// <summary>
    /// <para>This class provides the edit functionality for the <see cref="CogELSegmentTool"/> APIs</para>
    /// </summary>
    /// <seealso cref="Cognex.VisionPro.Implementation.Controls.CogWpfToolConfigEditBase{T}"/>
    /// <seealso cref="Cognex.VisionPro.ELSegment.CogELSegmentTool"/>
    /// <seealso cref="ELSegment.Controls.SubControls.CogGraphicsTab"/>
    /// <seealso cref="ELSegment.Controls.SubControls.CogRegionTab"/>
    /// <seealso cref="ELSegment.Controls.SubControls.CogTrainTab"/>
    public partial class CogELSegmentToolConfigEdit : CogWpfToolConfigEditBase<CogELSegmentTool>
    {
        #region Private members

        #region Fields

        // mapping of different tab and their view models
        private Dictionary<CogWpfEditBase, CogELSegmentViewModel> _tabViewModelMap = new Dictionary<CogWpfEditBase, CogELSegmentViewModel>();

        #endregion

        #region Constructors

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="CogELSegmentToolConfigEdit"/> class</para>
        /// </summary>
        public CogELSegmentToolConfigEdit()
        {
            // The named tabs are null until this runs, so the map below must be filled after it.
            InitializeComponent();
            // initialize the tab which are dependent on settings to the maps
            _tabViewModelMap[RegionTab] = (CogELSegmentViewModel)(RegionTab.ViewModel);
            _tabViewModelMap[TrainTab] = (CogELSegmentViewModel)(TrainTab.ViewModel);
            // The drawing control is keyed on its own, so its view model goes to the editor view
            // model as a separate entry. Keys are controls, and a repeated key would silently
            // replace the earlier view model.
            _tabViewModelMap[TrainTab.DrawingControl] = (CogELSegmentViewModel)(TrainTab.DrawingControl.ViewModel);
            _tabViewModelMap[GraphicsTab] = (CogELSegmentViewModel)(GraphicsTab.ViewModel);

            ViewModel = new CogELSegmentToolConfigEditViewModel(_tabViewModelMap.Values.ToList());
            DataContext = ViewModel;

            this.SegmentTabControl.SelectedIndex = 0;  // select Region tab by default
            // This must come after ViewModel is assigned, since it writes through it.
            this.ViewModel.IsLocalDisplayVisible = false; // user should explicitly enable the local display
        }

        #endregion

        #region Destructor

        /// <summary>
        /// Releases the resources held by this instance
        /// </summary>
        /// <param name="disposing">Should be <see langword="true"/> if called by the user's code</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RegionTab.Dispose();
                TrainTab.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #endregion Private members

        #region Public members

        #region Public properties

        /// <inheritdoc cref="Cognex.VisionPro.Implementation.Controls.CogWpfToolConfigEditBase{T}.DesiredHeight"/>
        public override int DesiredHeight => 875;

        /// <inheritdoc cref="Cognex.VisionPro.Implementation.Controls.CogWpfToolConfigEditBase{T}.DesiredWidth"/>
        public override int DesiredWidth => 670;

        /// <inheritdoc cref="Cognex.VisionPro.Implementation.Controls.CogWpfToolConfigEditBase{T}.LocalDisplayDesiredWidth"/>
        public override int LocalDisplayDesiredWidth => 780;

        #endregion

        #region Public methods

        /// <summary>
        /// <para>Method getting called when the user moves the splitter</para>
        /// </summary>
        /// <param name="splitterX">Updated spliter position.</param>
        public override void SplitterMoved(int splitterX)
        {
            // The width is only pushed while the Graphics tab is selected; splitter moves on other
            // tabs leave it unchanged.
            if (SelectedTab == GraphicsTabItem)
            {
                ((GraphicsTabItem.Content as CogGraphicsTab).Width) = splitterX;
            }
        }

        /// <summary>
        /// This method will always return null <see langword="null"/>
        /// </summary>
        /// <returns><b>Null</b></returns>
        public override Control CreateResultsControl()
        {
            return null; //No Results
        }

        #endregion
        #endregion

        #region  Private methods
        // return selected TabItem
        private TabItem SelectedTab => this.SegmentTabControl.SelectedItem as TabItem;

        // called when user selects different tab
        private void OnTabSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Selection changes raised before the control is loaded, including the one from the
            // constructor's default selection, are ignored, so the selected tab view model is only
            // ever set from user changes. SelectionChanged also bubbles up from selectors inside
            // the tabs; the tab control's own SelectedItem is read rather than the event args, so
            // those events just reassign the current tab's view model.
            if (!this.IsLoaded)
                return;

            // cast to explicit type will remove ambiguity between Property and Function with same name
            ((CogELSegmentToolConfigEditViewModel)ViewModel).SelectedTabViewModel = (((TabItem)this.SegmentTabControl.SelectedItem).Content as FrameworkElement)?.DataContext as CogELSegmentViewModel;
        }
        #endregion
    }
}
