/*
 * Shows a project list formatted for the current culture, and on double-click opens the selected
 * project through the IProjectsProvider in its DataContext.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View
{
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Windows.Input;
    using System.Windows.Markup;
    using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel;

    /// <inheritdoc/>
    public partial class ProjectListView 
    {
        public ProjectListView()
        {
            // Language is set before InitializeComponent so that bound dates and numbers use the
            // current culture rather than WPF's default en-US.
            this.Language = XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.Name);
            this.InitializeComponent();
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            IProjectsProvider provider = (this.DataContext) as IProjectsProvider;

            // A DataContext that is not an IProjectsProvider makes the double-click do nothing;
            // the cast throws if SelectedProject is neither null nor a ProjectDirViewModel.
            if (provider != null)
            {
                provider.RequestOpen((ProjectDirViewModel)provider.SelectedProject);
            }
        }
    }
}
