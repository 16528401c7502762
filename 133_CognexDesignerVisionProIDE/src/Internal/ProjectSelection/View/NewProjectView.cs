/*
 * A view exported as an IView that ViewLocator chooses for NewProjectViewModel. Supports compares
 * the exact type, so a view model derived from NewProjectViewModel is not matched by this view.
 */
using System.Windows;
using System.Windows.Controls;
using System.Composition;
using System;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View
{
    /// <summary>
    /// Interaction logic for NewProjectView.xaml
    /// </summary>
    [Export(typeof(IView))]
    public partial class NewProjectView : UserControl, IView
    {
        public NewProjectView()
        {
            InitializeComponent();
            this.GotFocus += NewProjectView_GotFocus;
        }

        private void NewProjectView_GotFocus(object sender, RoutedEventArgs e)
        {
        }

        public bool Supports(Type viewModelType)
        {
            return viewModelType == typeof(ViewModel.NewProjectViewModel);
        }
    }
}
