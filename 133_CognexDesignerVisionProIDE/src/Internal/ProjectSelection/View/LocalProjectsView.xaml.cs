/*
 * Displays local projects and turns a double click into an open request on the provider bound as
 * its data context. It registers itself as an IView export so a view locator can match it by the
 * view model type it accepts in Supports.
 */
using System.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.VisionPro.ToolGroup;
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using Cognex.VisionPro.ToolGroup.Controls;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View
{
    [Export(typeof(IView))]
    public partial class LocalProjectsView : UserControl, IView
    {
        public LocalProjectsView()
        {
            this.InitializeComponent();
        }

        private void OnDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Any other data context, including null, makes the click do nothing.
            if (!(this.DataContext is LocalProjectsProvider projectsProvider))
            {
                return;
            }

            projectsProvider.RequestOpen(projectsProvider.SelectedProject);
        }

        public bool Supports(System.Type viewModelType)
        {
            return viewModelType == typeof(LocalProjectsProvider);
        }
    }
}
