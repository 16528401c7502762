/*
 * Runs a dialog that lets the user pick a project from one or more project providers. The
 * constructor subscribes to each provider's SelectedProjectChanged event, adds the provider to an
 * observable list and selects the first one. The currently selected provider is also subscribed
 * for OpenRequested, which accepts right away. Accepting copies that provider's chosen project
 * into SelectedProject, then either shows an error or raises RequestClose with true; cancelling
 * clears SelectedProject and raises RequestClose with false. Dispose detaches the handlers that
 * were attached.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel
{
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    /// <summary>
    /// ViewModel for the dialog lists the VisionPro, and HMI projects and allows user to select which one to open.
    /// </summary>
    /// <seealso cref="Cognex.Designer.UI.Utils.IRequestClose" />
    public class SelectProjectViewModel : Cognex.Designer.Core.ObjectModel.NotifyObject, IRequestClose, IDisposable
    {
        #region Fields

        private bool isDisposed;
        private ProjectDirViewModel selectedProject;
        private IProjectsProvider selectedProvider;
        private readonly ICommand acceptCommand;
        private readonly ICommand cancelCommand;
        private readonly ICommand selectCommand;

        #endregion

        public SelectProjectViewModel(params IProjectsProvider[] providers)
        {
            this.ProjectProviders = new ObservableCollection<IProjectsProvider>();
            this.acceptCommand = new RelayCommand(_ => this.AcceptProject());
            this.cancelCommand = new RelayCommand(_ => this.CancelProject());
            this.selectCommand = new RelayCommand<IProjectsProvider>(this.SelectProvider);
            foreach (var provider in providers)
            {
                this.AddProvider(provider);
            }

            // FirstOrDefault yields null when no providers were passed, so no provider is selected
            // and HasSelectedProject stays false.
            this.SelectedProvider = this.ProjectProviders.FirstOrDefault();
        }

        /// <summary>
        /// Raised when the view needs to close this ViewModel.
        /// </summary>
        public event RequestCloseEventHandler RequestClose;

        public ICommand AcceptCommand => this.acceptCommand;

        public ICommand CancelCommand => this.cancelCommand;

        /// <summary>
        /// Gets a value indicating whether a <see cref="SelectedProject"/> is available.
        /// </summary>
        public bool HasSelectedProject
        {
            // Reads the selected provider's own selection, not the selectedProject field, so it
            // can be true before anything is accepted.
            get { return (this.SelectedProvider?.SelectedProject) != null; }
        }

        /// <summary>
        /// Gets the collection of Project Providers this ViewModel supports.
        /// </summary>
        public ObservableCollection<IProjectsProvider> ProjectProviders { get; }

        /// <summary>
        /// Gets the command to select a project provider.
        /// </summary>
        public ICommand SelectCommand => this.selectCommand;

        /// <summary>
        /// Gets or sets the selected project.
        /// </summary>
        public ProjectDirViewModel SelectedProject
        {
            get => this.selectedProject;
            set
            {
                this.SetBackingField(ref this.selectedProject, value);
                // Raising HasSelectedProject here lets bound controls re-query it whenever the
                // accepted project changes.
                this.OnPropertyChanged(nameof(this.HasSelectedProject));
            }
        }

        /// <summary>
        /// Gets or sets the selected provider.
        /// </summary>
        public IProjectsProvider SelectedProvider
        {
            get => this.selectedProvider;
            set
            {
                // The old provider is unsubscribed before the swap, so only one provider at a time
                // can trigger OnOpenRequested.
                if (this.selectedProvider != null)
                {
                    this.selectedProvider.OpenRequested -= this.OnOpenRequested;
                }

                this.SetBackingField(ref this.selectedProvider, value);

                // HasSelectedProject depends on which provider is current, so switching providers
                // must re-notify it.
                this.OnPropertyChanged(nameof(this.HasSelectedProject));

                if (this.selectedProvider != null)
                {
                    this.selectedProvider.OpenRequested += this.OnOpenRequested;
                }
            }
        }

        /// <summary>
        /// Called when the view is requesting that this ViewModel to be closed..
        /// </summary>
        /// <param name="result"><c>true</c> to accept the operation, otherwise <c>false</c>.</param>
        protected virtual void OnRequestClose(bool? result)
        {
            RequestClose?.Invoke(this, new RequestCloseEventArgs(result));
        }

        protected virtual void OnSelectedProjectChanged(object sender, EventArgs e)
        {
            // Only provider senders refresh HasSelectedProject; every provider stays subscribed,
            // not just the selected one.
            if (sender is IProjectsProvider)
            {
                this.OnPropertyChanged(nameof(this.HasSelectedProject));
            }
        }

        private void AcceptProject()
        {
            // The provider's current choice always wins here, so a value stored by OnOpenRequested
            // is replaced by whatever the selected provider reports.
            this.SelectedProject = this.SelectedProvider.SelectedProject;
            if (this.SelectedProject == null)
            {
                // The dialog stays open after the error, so the user can choose a project and
                // accept again.
                MessageBoxHelper.ShowError(Resources.NoProjectSelected, Resources.Error);
            }
            else
            {
                this.OnRequestClose(true);
            }
        }

        private void AddProvider(IProjectsProvider provider)
        {
            provider.SelectedProjectChanged += this.OnSelectedProjectChanged;
            this.ProjectProviders.Add(provider);
        }

        private void CancelProject()
        {
            // Clearing the selection means a caller that reads SelectedProject after a cancel sees
            // null.
            this.SelectedProject = null;
            this.OnRequestClose(false);
        }

        private void RemoveProvider(IProjectsProvider provider)
        {
            // The Contains check makes removing an unknown provider a no-op, so no handler is
            // detached twice.
            if (this.ProjectProviders.Contains(provider))
            {
                provider.SelectedProjectChanged -= this.OnSelectedProjectChanged;
                this.ProjectProviders.Remove(provider);
            }
        }

        private void OnOpenRequested(object sender, ProjectDirViewModel selected)
        {
            this.SelectedProject = selected;
            this.AcceptProject();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.isDisposed)
            {
                if (disposing)
                {
                    // ToArray takes a snapshot because RemoveProvider changes the collection, and
                    // enumerating it directly would throw InvalidOperationException.
                    foreach (var provider in this.ProjectProviders.ToArray())
                    {
                        this.RemoveProvider(provider);
                    }

                    // OpenRequested was attached only to the selected provider by its setter, so
                    // it is detached separately from the per-provider events.
                    if (this.selectedProvider != null)
                    {
                        this.selectedProvider.OpenRequested -= this.OnOpenRequested;
                    }
                }

                // The flag makes a second Dispose call do nothing.
                this.isDisposed = true;
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(disposing: true);
        }

        private void SelectProvider(IProjectsProvider obj)
        {
            // Going through the property setter keeps the OpenRequested subscription moving to the
            // newly chosen provider.
            this.SelectedProvider = obj;
        }
    }
}
