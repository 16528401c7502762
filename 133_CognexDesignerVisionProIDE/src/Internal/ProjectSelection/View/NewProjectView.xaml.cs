/*
 * Displays the new-project view model and is exported as an IView, claiming only
 * NewProjectViewModel through Supports.
 */
using System.Composition;
using System.Windows;
using System.Windows.Controls;
using Cognex.VisionPro.ToolGroup;
using Cognex.VisionPro.ToolGroup.Controls;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View
{
    [Export(typeof(IView))]
    public partial class NewProjectView : UserControl, IView
    {
        public NewProjectView()
        {
            this.InitializeComponent();

            this.GotFocus += this.OnGotFocus;
        }

        private void OnGotFocus(object sender, RoutedEventArgs e)
        {
        }

        public bool Supports(System.Type viewModelType)
        {
            // This is an exact type comparison, so a subclass of NewProjectViewModel is not
            // matched.
            return viewModelType == typeof(NewProjectViewModel);
        }
    }
}
