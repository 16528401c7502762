namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal {
    [System.ComponentModel.ToolboxItem(false)]
    internal partial class CogStartPauseButton : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        public CogStartPauseButton() {
            InitializeComponent();
        }

        public bool Playing {
            get {
                return Cognex.VisionPro.WpfControls.Common.Implementation.Internal.UserControlExtensions.DispatchedGet<bool>(this, PlayingProperty);
            }
            set {
                Cognex.VisionPro.WpfControls.Common.Implementation.Internal.UserControlExtensions.DispatchedSet<bool>(this, PlayingProperty, value);
            }
        }

        public static readonly System.Windows.DependencyProperty PlayingProperty = System.Windows.DependencyProperty.Register("Playing", typeof(bool), typeof(CogStartPauseButton), null);
    }
}
