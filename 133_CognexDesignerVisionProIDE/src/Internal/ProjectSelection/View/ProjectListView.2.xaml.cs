/*
 * Shows a project list in which a double-click asks the IProjectsProvider in the DataContext to
 * open its selected project. Any other DataContext makes the double-click do nothing.
 */
using System.Composition;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View
{
    /// <summary>
    /// Interaction logic for ProjectListView.xaml
    /// </summary>
    public partial class ProjectListView
    {
        public ProjectListView()
        {
            // This is set before InitializeComponent so bindings format with the current culture
            // instead of the WPF default of en-US.
            this.Language = XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.Name);
            InitializeComponent();
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (!(DataContext is IProjectsProvider provider))
                return;

            provider.RequestOpen(provider.SelectedProject);
        }
    }
}
