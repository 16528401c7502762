/*
 * Defines the camera view control with one read-only dependency property,
 * IsCameraInfoLabelVisible, which the view's markup can read; its value can change only through
 * the private key, which the CLR setter uses.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Views
{
    /// <summary>
    /// Interaction logic for CameraView.xaml
    /// </summary>
    public partial class CameraView : UserControl
    {
        /// <summary>
        /// Empty metadata leaves the property at the bool default, false, until something sets it.
        /// </summary>
        private static readonly DependencyPropertyKey IsCameraInfoLabelVisiblePropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(IsCameraInfoLabelVisible),
                typeof(bool),
                typeof(CameraView),
                new PropertyMetadata());

        public static DependencyProperty IsCameraInfoLabelVisiblePropertyProperty =
            IsCameraInfoLabelVisiblePropertyKey.DependencyProperty;

        public CameraView() => this.InitializeComponent();

        public bool IsCameraInfoLabelVisible
        {
            get => (bool)this.GetValue(IsCameraInfoLabelVisiblePropertyProperty); 
            // Writes must go through the key; SetValue with the public DependencyProperty would
            // throw because the property is registered as read-only.
            set => this.SetValue(IsCameraInfoLabelVisiblePropertyKey, value);
        }
    }
}
