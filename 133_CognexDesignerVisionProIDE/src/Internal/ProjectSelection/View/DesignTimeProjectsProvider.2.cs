/*
 * Supplies a fixed, in-memory project list so the project selection view has sample data to render
 * in the designer. The constructor refuses to run outside design mode and fills three entries, all
 * stamped with the current time. Two entries share a category and two share a project name, so
 * grouping and duplicate names both appear. Refreshing and opening are not supported and throw, so
 * only the list is meant to be read.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel;
using Cognex.Designer.UI.Utils;
using System.Composition;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View
{
    internal class DesignTimeProjectsProvider : IProjectsProvider
    {
        public DesignTimeProjectsProvider()
        {
            // The check comes before any list is built, so a running application gets
            // NotSupportedException instead of sample data.
            if (!WpfApplication.IsInDesignMode())
            {
                throw new NotSupportedException();
            }

            this.ProjectList = new ObservableCollection<ProjectDirViewModel>();

            this.ProjectList.Add(new ProjectDirViewModel()
            {
                Category = "Test Category 1",
                ProjectName = "Test Project 1",
                LastModified = DateTime.Now
            });

            this.ProjectList.Add(new ProjectDirViewModel()
            {
                Category = "Test Category 1",
                ProjectName = "Test Project 2",
                LastModified = DateTime.Now
            });
            this.ProjectList.Add(new ProjectDirViewModel()
            {
                Category = "Test Category 2",
                ProjectName = "Test Project 1",
                LastModified = DateTime.Now
            });
        }

        public event EventHandler<ProjectDirViewModel> OpenRequested;
        public event EventHandler SelectedProjectChanged;

        public string Name { get; }
        public ObservableCollection<ProjectDirViewModel> ProjectList { get; }
        public ProjectDirViewModel SelectedProject { get; }

        /// <summary>
        /// Throws rather than reloading, since the sample list is fixed at construction.
        /// </summary>
        public Task Refresh()
        {
            throw new NotSupportedException();
        }

        public void RequestOpen(ProjectDirViewModel item)
        {
            throw new NotSupportedException();
        }

        protected virtual void OnSelectedProjectChanged()
        {
            this.SelectedProjectChanged?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnOpenRequested(ProjectDirViewModel e)
        {
            this.OpenRequested?.Invoke(this, e);
        }
    }
}
