using System.Windows;
using System.Windows.Controls;
using Cognex.VisionPro.DSCameraSetup.Implementation.ViewModel;
using Cognex.VisionPro3D;

namespace Cognex.VisionPro.DSCameraSetup.Implementation.Internal
{
    /// <summary>
    /// Interaction logic for the multiple mode view control.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    internal partial class CogMultiModeDisplay : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Registered under the name "ViewModel" so it matches the CLR property below, and it
        /// defaults to null until a view model is assigned.
        /// </summary>
        public static readonly System.Windows.DependencyProperty AcqWindowViewModelProperty =
                                System.Windows.DependencyProperty.Register("ViewModel", typeof(CogAcqWindowViewModel), typeof(CogMultiModeDisplay), null);

        public CogAcqWindowViewModel ViewModel
        {
            get
            {
                return UserControlExtensions.DispatchedGet<CogAcqWindowViewModel>(this, AcqWindowViewModelProperty);
            }
            set
            {
                UserControlExtensions.DispatchedSet<CogAcqWindowViewModel>(this, AcqWindowViewModelProperty, value);
            }
        }

        /// <summary>
        /// DependencyProperty backing the range mode setting.
        /// </summary>
        public static readonly System.Windows.DependencyProperty RangeModeProperty =
                                System.Windows.DependencyProperty.Register("RangeMode", typeof(int), typeof(CogMultiModeDisplay),
                                new PropertyMetadata(new PropertyChangedCallback(RangeModeChanged)));

        /// <summary>
        /// get/set RangeMode in the view.
        /// </summary>
        public int RangeMode
        {
            get
            {
                return UserControlExtensions.DispatchedGet<int>(this, RangeModeProperty);
            }
            set
            {
                UserControlExtensions.DispatchedSet<int>(this, RangeModeProperty, value);
            }
        }

        /// <summary>
        /// function called whenever the range mode changes in the view.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
        private static void RangeModeChanged(System.Windows.DependencyObject d,
                                                        System.Windows.DependencyPropertyChangedEventArgs e)
        {
            var display = d as CogMultiModeDisplay;

            if (display == null)
                return;

            // Range mode 0 forces the 2D tab, which hides the 3D panel and keeps
            // DimensionTabSelectionChanged from acquiring a 3D image. Other values leave the
            // chosen tab alone.
            if ((int)e.NewValue == 0)
                display.DimensionTab.SelectedIndex = 0;
        }

        /// <summary>
        /// indicates whether or not images have been used on the 3D display.
        /// </summary>
        private bool mFirstImage = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="CogMultiModeDisplay"/> class.
        /// </summary>
        public CogMultiModeDisplay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// handles the deskew button clicked event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void DeSkew_Clicked(object sender, RoutedEventArgs e)
        {
            // The display is checked before Clear, because after Clear the graphics count would
            // always read zero.
            bool start = false;

            // is this the initial view?
            if (Display3D.VisionDataGraphicsCount == 0)
            {
                start = true; // yes, make sure we do a reset view later
            }

            // Live acquisition is switched off before deskewing and is not switched back on here.
            ViewModel.AcqSetup.AcquisitionEnabled = false;

            ViewModel.AcqSetup.DeSkewImage();

            Display3D.Clear();

            // If there is no 3D graphic, the display stays empty but the status bar is still
            // attached.
            if (ViewModel.AcqSetup.Last3DImageGraphic != null)
            {
                Display3D.Add(ViewModel.AcqSetup.Last3DImageGraphic, "__default");

                // The view is reset only when the display was empty, so later refreshes keep the
                // user's camera pose.
                if (start) // is this the initial view?
                {
                    Display3D.ResetView(); // yes, do the reset view
                }
            }
            Display3DStatusBar.Display = Display3D;
        }

        /// <summary>
        /// Refreshes the 3D image and updates the 3D display.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void Update3DDisplay(object sender, RoutedEventArgs e)
        {
            // The display is checked before Clear, for the same reason as in DeSkew_Clicked.
            bool start = false;

            // is this the initial view?
            if (Display3D.VisionDataGraphicsCount == 0)
            {
                start = true; // yes, make sure we do a reset view later
            }

            ViewModel.AcqSetup.Refresh3DImage();

            Display3D.Clear();

            if (ViewModel.AcqSetup.Last3DImageGraphic != null)
            {
                Display3D.Add(ViewModel.AcqSetup.Last3DImageGraphic, "__default");

                if (start) // is this the initial view?
                {
                    Display3D.ResetView(); // yes, do the reset view
                }
            }
            Display3DStatusBar.Display = Display3D;
        }

        /// <summary>
        /// handles the 3D display model changed event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void Display3DOnModelChanged(object sender, RoutedEventArgs e)
        {
            // Every model change is forwarded, but only the first one moves the camera.
            SetDefaultCameraView();
        }

        /// <summary>
        /// Sets the default camera view.
        /// </summary>
        private void SetDefaultCameraView()
        {
            // only for the first image
            if (!mFirstImage)
                return;

            var zScale = (ViewModel.AcqSetup.ZDetectionBase
                        + ViewModel.AcqSetup.ZDetectionHeight) * 0.1;

            // This runs once per control instance, because mFirstImage is never set back to true.
            Display3D.ResetView();

            mFirstImage = false;
        }

        /// <summary>
        /// Handles the dimension tab selection changed event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void DimensionTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This can run while the control is still loading, before SplitGrid exists or a view
            // model is set.
            if (ViewModel == null || SplitGrid == null)
                return;

            // Index 2 gets region, splitter and 3D columns. The other modes get one column, and
            // WPF clamps Grid.Column 2 into it.
            SplitGrid.ColumnDefinitions.Clear();

            ColumnDefinition cd0 = new ColumnDefinition();
            // The Auto width makes the splitter column exactly as wide as the 5-pixel splitter.
            ColumnDefinition cd1 = new ColumnDefinition() { Width = GridLength.Auto };
            ColumnDefinition cd2 = new ColumnDefinition();

            if (DimensionTab.SelectedIndex == 2)
            {
                SplitGrid.ColumnDefinitions.Add(cd0);
                SplitGrid.ColumnDefinitions.Add(cd1);
                SplitGrid.ColumnDefinitions.Add(cd2);
            }
            else
            {
                SplitGrid.ColumnDefinitions.Add(cd0);
            }

            // acquire a 3D image only when switching to a mode that requires it.
            if (DimensionTab.SelectedIndex != 0 && ViewModel.AcqSetup.Last3DImage == null)
                ViewModel.AcqSetup.Refresh3DImage();
        }
    }
}
