/*
 * A user control for a wizard body whose Next and Back click handlers move the bound view model's
 * PageIndex up or down by one. The view model is held in a dependency property that is read and
 * written through the dispatched get and set helpers.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{
	/// <summary>
	/// Interaction logic for CogWizardBody.xaml
	/// </summary>
	[ToolboxItem(false)]
    internal partial class CogWizardBody : UserControl
	{
        public static readonly DependencyProperty AcqWindowViewModelProperty = DependencyProperty.Register("ViewModel", typeof(CogAcqWindowViewModel), typeof(CogWizardBody));

		public CogWizardBody()
		{
			this.InitializeComponent();
		}

        /// <summary>
        /// Gets or sets the View Model. This is a dependency property.
        /// </summary>
        public CogAcqWindowViewModel ViewModel
        {
            get { return this.DispatchedGet<CogAcqWindowViewModel>(AcqWindowViewModelProperty); }
            set { this.DispatchedSet(AcqWindowViewModelProperty, value); }
        }

        private void NextClick(object sender, RoutedEventArgs e)
        {
            // ViewModel must be set before either button is used; any limit on PageIndex comes
            // from the view model, not from this handler.
            ViewModel.PageIndex++;
        }

        private void BackClick(object sender, RoutedEventArgs e)
        {
            ViewModel.PageIndex--;
        }
	}
}
