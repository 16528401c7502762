/*
 * Backs a project-selection page: it exposes the available project providers, a command that picks
 * one, and the project currently selected in the chosen provider. The chosen provider is stored on
 * an inner ProjectSelectorViewModel rather than here. Close requests raised by that inner model
 * are re-raised with this object as the sender. Disposing disposes the inner model once.
 */
namespace Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel {
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.UI.Utils;

    using System;
    using System.Collections.Generic;
    using System.Windows.Input;

    public class SelectProjectViewModel : NotifyObject, IRequestClose, IDisposable, ISelectProject {
        private bool disposed;

        private ProjectSelectorViewModel projectSelectorViewModel;

        private IEnumerable<IProjectsProvider> projectProviders;

        private RequestCloseEventHandler requestClose;

        public SelectProjectViewModel() {
            this.ProjectSelectorViewModel = new ProjectSelectorViewModel();
            // Subscribed only on this constructor-created instance; a selector assigned later
            // through the property is not hooked up, so its close requests are not forwarded.
            this.ProjectSelectorViewModel.RequestClose += this.OpenProject_RequestClose;
            this.SelectCommand = new RelayCommand<IProjectsProvider>(this.SelectProvider);
        }

        protected virtual void Dispose(bool disposing) {
            // The flag makes second and later calls no-ops, so the inner model is disposed at most
            // once.
            if (this.disposed)
                return;

            if (disposing) {
                this.ProjectSelectorViewModel.Dispose();
            }

            this.disposed = true;
        }

        public void Dispose() {
            this.Dispose(true);
        }

        public event RequestCloseEventHandler RequestClose {
            add { this.requestClose += value; }
            remove { this.requestClose -= value; }
        }

        /// <summary>
        /// Get or set the Open Project View Model
        /// </summary>
        public ProjectSelectorViewModel ProjectSelectorViewModel {
            get { return this.projectSelectorViewModel; }
            set { this.SetBackingField(ref this.projectSelectorViewModel, value, nameof(this.ProjectSelectorViewModel)); }
        }

        /// <summary>
        /// Get or set the <see cref="IProjectsProvider"/> to show on the open project page.
        /// </summary>
        public IEnumerable<IProjectsProvider> ProjectProviders {
            get { return this.projectProviders; }
            set { this.SetBackingField(ref this.projectProviders, value, nameof(this.ProjectProviders)); }
        }

        public ICommand SelectCommand { get; }

        public IProjectsProvider SelectedProvider {
            // No state is kept here; reads and writes go straight to the inner selector, and this
            // class raises no change notification for the property itself.
            get { return this.ProjectSelectorViewModel.ProjectsProvider; }
            set { this.ProjectSelectorViewModel.ProjectsProvider = value; }
        }

        public ProjectDirViewModel SelectedProject {
            get {
                // Null when no provider is selected.
                return this.SelectedProvider?.SelectedProject;
            }
        }

        private void OpenProject_RequestClose(object sender, RequestCloseEventArgs e) {
            // Copying the delegate to a local keeps the null check and the call on the same value;
            // the original event args are passed through unchanged.
            var handler = this.requestClose;
            if (handler == null)
                return;

            handler(this, e);
        }

        /// <summary>
        /// Target of SelectCommand; a null parameter is passed on to the selector as null.
        /// </summary>
        private void SelectProvider(IProjectsProvider provider) {
            this.SelectedProvider = provider;
        }
    }
}
