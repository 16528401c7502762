/*
 * Code-behind for a control that shows acquired images in tabs and in a 3D display, driven by a
 * CogAcqWindowViewModel set through the ViewModel dependency property. The button handlers ask the
 * view model's AcqSetup to deskew or refresh the 3D image, then replace the display's contents
 * with its Last3DImageGraphic. Changing the selected tab rebuilds the split grid's columns and
 * builds a 3D image if one is needed, and setting RangeMode to 0 forces the first tab.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.VisionPro3D;
using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{
    /// <summary>
    /// Interaction logic for CogMultiModeDisplay.xaml
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    internal partial class CogMultiModeDisplay : UserControl
    {
        /// <summary>
        /// Registered under the name "ViewModel" to match the CLR wrapper below; the default is
        /// null, so the click handlers assume it has been set before they run.
        /// </summary>
        public static readonly DependencyProperty AcqWindowViewModelProperty = DependencyProperty.Register("ViewModel", typeof(CogAcqWindowViewModel), typeof(CogMultiModeDisplay), new PropertyMetadata(null));
        public CogAcqWindowViewModel ViewModel
        {
            get
            {
                return this.DispatchedGet<CogAcqWindowViewModel>(AcqWindowViewModelProperty);
            }
            set
            {
                this.DispatchedSet(AcqWindowViewModelProperty, value);
            }
        }

        #region RangeMode

        public static readonly DependencyProperty RangeModeProperty = DependencyProperty.Register("RangeMode", typeof(int), typeof(CogMultiModeDisplay), new PropertyMetadata(new PropertyChangedCallback(RangeModeChanged)));
        public int RangeMode
        {
            get
            {
                return this.DispatchedGet<int>(RangeModeProperty);
            }
            set
            {
                this.DispatchedSet(RangeModeProperty, value);
            }
        }

        /// <summary>
        /// Only a new value of 0 changes the UI, by selecting the first tab; any other value leaves
        /// the current tab selected.
        /// </summary>
        private static void RangeModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CogMultiModeDisplay dsp = d as CogMultiModeDisplay;
            if (dsp == null) return;
            if ((int)e.NewValue == 0) dsp.DimensionTab.SelectedIndex = 0;
        }
        #endregion

        /// <summary>
        /// Cleared by SetDefaultCameraView, so the automatic view reset happens only on the first
        /// model change.
        /// </summary>
        bool mFirstImage = true;

        public CogMultiModeDisplay()
        {
            InitializeComponent();
        }

        #region Event handlers

        private void DeSkew_Clicked(object sender, RoutedEventArgs e)
        {
            // Checked before Clear, which empties the display; the view is reset only when nothing
            // was shown before, so an existing camera angle is kept.
            bool setDefaultView = false;
            if (this.Display3D.VisionDataGraphicsCount == 0) setDefaultView = true;

            // Acquisition is switched off before deskewing and stays off after this handler
            // returns.
            ViewModel.AcqSetup.AcquisitionEnabled = false;
            ViewModel.AcqSetup.DeSkewImage();
            this.Display3D.Clear();
            if (ViewModel.AcqSetup.Last3DImageGraphic != null)
            {
                // The graphic is added under the name "__default"; if AcqSetup has no 3D graphic,
                // the display stays empty after Clear.
                this.Display3D.Add(ViewModel.AcqSetup.Last3DImageGraphic, "__default");
                if (setDefaultView) this.Display3D.ResetView();
            }
            this.Display3DStatusBar.Display = Display3D;

        }
        private void Update3DDisplay(object sender, RoutedEventArgs e)
        {
            bool setDefaultView = false;
            if (this.Display3D.VisionDataGraphicsCount == 0) setDefaultView = true;

            // Same clear, add and reset sequence as DeSkew_Clicked, but it only refreshes the 3D
            // image and does not touch AcquisitionEnabled.
            ViewModel.AcqSetup.Refresh3DImage();
            this.Display3D.Clear();
            if (ViewModel.AcqSetup.Last3DImageGraphic != null)
            {
                this.Display3D.Add(ViewModel.AcqSetup.Last3DImageGraphic, "__default");
                if (setDefaultView) this.Display3D.ResetView();
            }
            this.Display3DStatusBar.Display = Display3D;

        }

        private void Display3DOnModelChanged(object sender, RoutedEventArgs e)
        {
            SetDefaultCameraView();
        }
        private void SetDefaultCameraView()
        {
            // Later model changes return here and keep whatever view is current.
            if (mFirstImage == false) return;

            double camHeight = (ViewModel.AcqSetup.ZDetectionBase + ViewModel.AcqSetup.ZDetectionHeight) * 0.1;
            this.Display3D.ResetView();
            mFirstImage = false;

        }
        #endregion
        private void DimensionTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection can change before the view model is set or before the grid exists, and
            // nothing is rebuilt then.
            if(ViewModel == null || this.SplitGrid == null)
            {
                return;
            }

            this.SplitGrid.ColumnDefinitions.Clear();

            ColumnDefinition colDefStart = new ColumnDefinition();
            ColumnDefinition colDefSplit = new ColumnDefinition() { Width = GridLength.Auto };
            ColumnDefinition colDefEnd = new ColumnDefinition();

            // Tab index 2 gets three columns, two equal star columns around an auto-sized middle
            // one; every other tab gets a single column that fills the grid.
            if(this.DimensionTab.SelectedIndex == 2)
            {
                this.SplitGrid.ColumnDefinitions.Add(colDefStart);
                this.SplitGrid.ColumnDefinitions.Add(colDefSplit);
                this.SplitGrid.ColumnDefinitions.Add(colDefEnd);
            }
            else
            {
                this.SplitGrid.ColumnDefinitions.Add(colDefStart);
            }

            // Any tab but the first needs a 3D image, so one is built on the first visit if none
            // exists yet.
            if (this.DimensionTab.SelectedIndex != 0 && this.ViewModel.AcqSetup.Last3DImage == null)
            {
                this.ViewModel.AcqSetup.Refresh3DImage();
            }
        }
    }
}
