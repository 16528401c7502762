/*
 * Holds an acquisition-window view model in a dependency property and lets the wizard's Next and
 * Back handlers move its page index.
 */
#pragma warning disable CS1591
using System.Windows;
using System.Windows.Controls;
using Cognex.VisionPro.FGGigE.Internal;

namespace Cognex.VisionPro.DSCameraSetup.Implementation.Internal
{
    /// <summary>
    /// Interaction logic for CogWizardBody.xaml
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    internal partial class CogWizardBody : UserControl
    {
        /// <summary>
        /// Registered under the name "ViewModel", matching the wrapper property below, with null
        /// metadata, so it reads null until assigned.
        /// </summary>
        public static readonly DependencyProperty AcqWindowViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(CogAcqWindowViewModel), typeof(CogWizardBody), null);

        public CogWizardBody()
        {
            InitializeComponent();
        }

        public CogAcqWindowViewModel ViewModel
        {
            get => this.DispatchedGet<CogAcqWindowViewModel>(AcqWindowViewModelProperty);
            set => this.DispatchedSet(AcqWindowViewModelProperty, value);
        }

        private void NextClick(object sender, RoutedEventArgs e)
        {
            // ViewModel must be assigned before either click, and neither handler bounds PageIndex
            // itself.
            ViewModel.PageIndex++;
        }

        private void BackClick(object sender, RoutedEventArgs e)
        {
            ViewModel.PageIndex--;
        }


    }
}
#pragma warning restore CS1591
