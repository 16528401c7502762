/*
 * Drives the project selection dialog: the accept and cancel commands end it by raising
 * RequestClose with true or false. A projects provider is attached through ProjectsProvider; its
 * setter unhooks the old provider's SelectedProjectChanged and OpenRequested handlers, stores the
 * new provider and then hooks the new one, so only the current provider reaches these handlers. An
 * open request from the provider selects that project and runs the accept path directly. Dispose
 * unhooks the provider.
 */
using System;
using System.Windows.Input;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Remote.Editor.Properties;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel
{
    using Resources = Cognex.Designer.Remote.Editor.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
   public class ProjectSelectorViewModel : NotifyObject, IRequestClose, IDisposable
   {
      public ProjectSelectorViewModel()
      {
         this.AcceptCommand = new RelayCommand(this.AcceptCommand_Executed);
         this.CancelCommand = new RelayCommand(this.CancelCommand_Executed);
      }

      /// <summary>
      /// Cleanup runs once; later calls find disposedValue set and do nothing, and only the
      /// disposing path unhooks the provider.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
         if (!disposedValue)
         {
            if (disposing)
            {
               this.RemoveProvider();
            }

            disposedValue = true;
         }
      }

      public void Dispose()
      {
         // Do not change this code. Put clean-up code in 'Dispose(bool disposing)' method
         this.Dispose(disposing: true);
      }

      public event RequestCloseEventHandler? RequestClose;

      public ICommand AcceptCommand { get; }


      public ICommand CancelCommand { get; }


      public IProjectsProvider? ProjectsProvider
      {
         get => this.projectsProvider;
         set
         {
            // Must run before the field is replaced, because RemoveProvider reads the current
            // field; afterwards the old provider would keep its handlers.
            this.RemoveProvider();

            this.SetBackingField(ref this.projectsProvider, value);
            // HasSelectedProject is derived from the provider, so its change is raised by hand
            // here.
            this.OnPropertyChanged(nameof(this.HasSelectedProject));

            this.SetupProvider();
         }
      }


      public ProjectDirViewModel? SelectedProject
      {
         get => this.selectedProject;
         set
         {
            this.SetBackingField(ref this.selectedProject, value);
            this.OnPropertyChanged(nameof(this.HasSelectedProject));
         }
      }


      /// <summary>
      /// Reads the provider's selection rather than SelectedProject; false when no provider is set
      /// or the provider has nothing selected.
      /// </summary>
      public bool HasSelectedProject => this.ProjectsProvider?.SelectedProject != null;
      protected virtual void OnRequestClose(bool? result)
      {
         this.RequestClose?.Invoke(this, new RequestCloseEventArgs(result));
      }


      protected virtual void ProjectsProvider_SelectedProjectChanged(object sender, EventArgs e)
      {
         // Events from any sender that is not a provider are ignored.
         if (!(sender is IProjectsProvider))
         {
            return;
         }

         this.OnPropertyChanged(nameof(this.HasSelectedProject));
      }


      private void ProjectsProvider_OpenRequested(object? sender, ProjectDirViewModel e)
      {
         this.SelectedProject = e;
         // Null is passed because the accept handler never reads its parameter.
         this.AcceptCommand_Executed(null);
      }


      private void AcceptCommand_Executed(object? parameter)
      {
         if (this.SelectedProject == null)
         {
            //use currently set value if dialog not explicitly closed by button
            this.SelectedProject = this.ProjectsProvider?.SelectedProject;
         }

         // Still null means neither this view model nor the provider has a selection; the error is
         // shown and the dialog stays open.
         if (this.SelectedProject == null)
         {
            MessageBoxHelper.ShowError(Resources.NoJobWasSelected, Resources.Error);
            return;
         }
         this.OnRequestClose(true);
      }


      private void CancelCommand_Executed(object? parameter)
      {
         // Clearing the selection makes a cancelled dialog report no project.
         this.SelectedProject = null;
         this.OnRequestClose(false);
      }


      private void RemoveProvider()
      {
         if (this.projectsProvider != null)
            this.projectsProvider.SelectedProjectChanged -= this.ProjectsProvider_SelectedProjectChanged;

         if (this.ProjectsProvider != null)
            this.ProjectsProvider.OpenRequested -= this.ProjectsProvider_OpenRequested;
      }


      private void SetupProvider()
      {
         if (this.projectsProvider != null)
            this.projectsProvider.SelectedProjectChanged += this.ProjectsProvider_SelectedProjectChanged;


         if (this.projectsProvider != null)
            this.projectsProvider.OpenRequested += this.ProjectsProvider_OpenRequested;
      }


#region Fields
      private bool disposedValue;
      private IProjectsProvider? projectsProvider;
      private ProjectDirViewModel? selectedProject;
      #endregion
   }
}
