/*
 * Lets the user choose a project from one of several providers and closes with a result that tells
 * whether a project was chosen. Each attached provider's selection-change event refreshes
 * HasSelectedProject. Only the currently selected provider is subscribed for open requests, and
 * the SelectedProvider setter moves that subscription whenever the provider changes. Accepting, or
 * an open request, copies the provider's selection and closes with true, but only if that
 * selection is not null. Cancelling clears the selection and closes with false.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.Project;
using Cognex.Designer.VisionPro.IDE.Properties;

using JetBrains.Annotations;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel
{
    // The namespace Cognex.Designer.Resources would take the name Resources before the file's usings.
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;
    public class SelectProjectViewModel : NotifyObject, IRequestClose, IDisposable
    {
        #region IRequestClose Members

        public event RequestCloseEventHandler RequestClose;

        #endregion

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls return here, so handlers are removed only once.
            if (IsDisposed)
                return;

            if (disposing)
            {
                // The loop iterates over a copy because DettachFromProvider removes each provider
                // from the collection, and changing a collection while enumerating it throws.
                foreach (var provider in ProjectProviders.ToArray())
                {
                    DettachFromProvider(provider);
                }

                if (null != selectedProvider)
                    selectedProvider.OpenRequested -= Provider_OpenRequested;
            }

            IsDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion

        #region Private data members

        private bool IsDisposed;

        private ProjectDirViewModel selectedProject;
        private IProjectsProvider selectedProvider;

        protected virtual void OnRequestClose([CanBeNull] bool? result)
        {
            var handler = RequestClose;
            if (null == handler)
                return;

            handler(this, new RequestCloseEventArgs(result));
        }

        protected virtual void OnSelectedProjectChanged(object sender, EventArgs e)
        {
            // Events from senders that are not project providers are ignored.
            var provider = sender as IProjectsProvider;
            if (null == provider)
                return;

            OnPropertyChanged(() => HasSelectedProject);
        }

        #endregion

        #region Delegates

        private void DoAccept(object _)
        {
            UpdateSelectedProject();
        }

        private void DoCancel(object _)
        {
            CancelRequest();
        }

        private void DoSelect(IProjectsProvider provider)
        {
            SelectedProvider = provider;
        }

        #endregion Delegates

        #region Private helper methods

        private void AttachToProvider([NotNull] IProjectsProvider provider)
        {
            provider.SelectedProjectChanged += OnSelectedProjectChanged;
            this.ProjectProviders.Add(provider);
        }

        private void CancelRequest()
        {
            // The selection is cleared before closing, so a caller that reads SelectedProject
            // after a cancel gets null.
            SelectedProject = null;
            OnRequestClose(false);
        }

        private void DettachFromProvider([NotNull] IProjectsProvider provider)
        {
            // Providers that are not attached are skipped, so their handlers are not removed a
            // second time.
            if (!ProjectProviders.Contains(provider))
                return;

            provider.SelectedProjectChanged -= OnSelectedProjectChanged;
            ProjectProviders.Remove(provider);
        }

        private void UpdateSelectedProject()
        {
            // The result always comes from the selected provider. Any value set on SelectedProject
            // just before this line is overwritten.
            SelectedProject = SelectedProvider.SelectedProject;

            if (null == SelectedProject)
            {
                // With no selection the error is shown and no close is requested, so the window
                // stays open.
                MessageBoxHelper.ShowError(Resources.NoProjectSelected, Resources.Error);
                return;
            }

            OnRequestClose(true);
        }

        private void Provider_OpenRequested(object sender, ProjectDirViewModel e)
        {
            SelectedProject = e;
            UpdateSelectedProject();
        }

        #region Public properties

        [NotNull]
        public ICommand AcceptCommand { get; }

        [NotNull]
        public ICommand CancelCommand { get; }

        /// <summary>
        /// The value comes from the selected provider's own selection, not from the SelectedProject
        /// field, and it is false when no provider is selected.
        /// </summary>
        public bool HasSelectedProject => SelectedProvider?.SelectedProject != null;

        [NotNull]
        public ObservableCollection<IProjectsProvider> ProjectProviders { get; }

        [NotNull]
        public ICommand SelectCommand { get; }

        public ProjectDirViewModel SelectedProject
        {
            get { return selectedProject; }
            set
            {
                SetBackingField(ref selectedProject, value);

                OnPropertyChanged(() => HasSelectedProject);
            }
        }

        public IProjectsProvider SelectedProvider
        {
            get { return selectedProvider; }
            set
            {
                // The open-request handler is removed from the old provider before the field
                // changes, so a provider that is no longer selected cannot open a project. If the
                // same provider is set again, it is removed and then added back, leaving a single
                // subscription.
                if (null != selectedProvider)
                    selectedProvider.OpenRequested -= Provider_OpenRequested;
                SetBackingField(ref selectedProvider, value);

                OnPropertyChanged(() => HasSelectedProject);

                if (null != selectedProvider)
                    selectedProvider.OpenRequested += Provider_OpenRequested;
            }
        }

        #endregion

        #endregion
    }
}
