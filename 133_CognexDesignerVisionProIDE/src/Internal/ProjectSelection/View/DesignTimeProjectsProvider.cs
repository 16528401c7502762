/*
 * Supplies fixed sample data for the XAML designer in place of a real projects provider. The
 * constructor refuses to run outside design mode. It then fills ProjectList with three entries:
 * two in the "Projects" category and one in "Templates", all stamped with the current time. Name
 * and SelectedProject are never assigned, so they stay null. Refresh and RequestOpen throw
 * NotSupportedException.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View
{
    class DesignTimeProjectsProvider : IProjectsProvider
    {
        private readonly string m_Name;
        private readonly ObservableCollection<ProjectDirViewModel> m_ProjectList;
        private readonly ProjectDirViewModel m_SelectedProject;

        public event EventHandler<ProjectDirViewModel> OpenRequested;
        public event EventHandler SelectedProjectChanged;

        public DesignTimeProjectsProvider()
        {
            // Blocks use at runtime: building this in a running application throws before any
            // sample data is created.
            if (!WpfApplication.IsInDesignMode())
                throw new NotSupportedException("Design time class");

            m_ProjectList = new ObservableCollection<ProjectDirViewModel>();

            // The adds go through the ProjectList property, which returns the collection created
            // just above, so m_ProjectList must be set before this point.
            ProjectList.Add(new ProjectDirViewModel
            {
                Category = "Projects",
                ProjectName = "Optics 1",
                LastModified = DateTime.Now,
            });

            ProjectList.Add(new ProjectDirViewModel
            {
                Category = "Projects",
                ProjectName = "Configured Project",
                LastModified = DateTime.Now
            });

            // Reuses the first entry's name under a different category, so the same project name
            // appears in two categories.
            ProjectList.Add(new ProjectDirViewModel
            {
                Category = "Templates",
                ProjectName = "Optics 1",
                LastModified = DateTime.Now
            });
        }

        #region IProjectsProvider

        public string Name
        {
            get { return m_Name; }
        }

        public ObservableCollection<ProjectDirViewModel> ProjectList
        {
            get { return m_ProjectList; }
        }

        public ProjectDirViewModel SelectedProject
        {
            get { return m_SelectedProject; }
        }

        public Task Refresh()
        {
            throw new NotSupportedException();
        }

        public void RequestOpen(ProjectDirViewModel item)
        {
            throw new NotSupportedException();
        }
        #endregion

        protected virtual void OnSelectedProjectChanged()
        {
            // Copying the delegate into a local before the null check means a subscriber removed
            // between the check and the call cannot cause a call on null.
            var handler = SelectedProjectChanged;

            if (handler == null)
                return;

            handler(this, EventArgs.Empty);
        }

        protected virtual void OnOpenRequested(ProjectDirViewModel e)
        {
            var handler = OpenRequested;

            if (handler == null)
                return;

            handler(this, e);
        }
    }
}
