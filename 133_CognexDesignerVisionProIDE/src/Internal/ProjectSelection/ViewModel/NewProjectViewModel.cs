using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;

using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Plugin;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.Project;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel
{
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;

    /// <summary>
    /// The new-project (and save-as) dialog's model, written for part 133 from its callers (the start page and
    /// ProjectDialogService; the class is not in the sources). The blank project, or a project started from one of
    /// the compatible plug-ins (its dlls are loaded into the new blank project), in a folder of the project's name.
    /// </summary>
    public class NewProjectViewModel : NotifyObject, IRequestClose
    {
        private readonly Dictionary<NewProjectType, PluginConfig> plugins = new Dictionary<NewProjectType, PluginConfig>();
        private string location;
        private string projectName;
        private NewProjectType selectedProjectType;
        private bool isSaveAs;

        public NewProjectViewModel(string defaultLocation, ISystemInformation systemInformation, IStartupInfo startupInfo)
        {
            this.location = defaultLocation;
            this.EmptyProject = new NewProjectType(Resources.Blank_Project, Resources.Blank_Project_Description, null);
            this.ProjectTypes = new ObservableCollection<NewProjectType> { this.EmptyProject };
            var settings = PluginManager.CurrentSettings ?? PluginManager.GetAndUpdatePluginSettings(systemInformation, startupInfo);
            foreach (var plugin in settings?.Plugins?.Where(p => p.IsCompatible) ?? Enumerable.Empty<PluginConfig>())
            {
                var type = new NewProjectType(plugin.Name, plugin.Name + " " + plugin.DisplayVersion, plugin.DirectoryPath);
                this.plugins[type] = plugin;
                this.ProjectTypes.Add(type);
            }

            this.selectedProjectType = this.EmptyProject;
            this.projectName = this.FirstFreeName();
            this.AcceptCommand = new RelayCommand(_ => this.OnRequestClose(true), _ => this.CanAccept);
            this.CancelCommand = new RelayCommand(_ => this.OnRequestClose(false));
        }

        public event RequestCloseEventHandler RequestClose;

        public ICommand AcceptCommand { get; }

        public ICommand CancelCommand { get; }

        public NewProjectType EmptyProject { get; }

        public ObservableCollection<NewProjectType> ProjectTypes { get; }

        public NewProjectType SelectedProjectType
        {
            get { return this.selectedProjectType; }
            set { this.selectedProjectType = value; this.OnPropertyChanged(() => this.SelectedProjectType); }
        }

        /// <summary>Save-as asks for a name and a place only; the project type is not offered.</summary>
        public bool IsSaveAs
        {
            get { return this.isSaveAs; }
            set { this.isSaveAs = value; this.OnPropertyChanged(() => this.IsSaveAs); }
        }

        public string ProjectName
        {
            get { return this.projectName; }
            set { this.projectName = value; this.OnPropertyChanged(() => this.ProjectName); this.OnPropertyChanged(() => this.ProjectUri); }
        }

        public string Location
        {
            get { return this.location; }
            set { this.location = value; this.OnPropertyChanged(() => this.Location); this.OnPropertyChanged(() => this.ProjectUri); }
        }

        /// <summary>The project file: Location\Name\Name plus the project extension.</summary>
        public Uri ProjectUri => this.CanAccept ? new Uri(ProjectUtilities.GetDefaultProjectCdp(Path.Combine(this.Location, this.ProjectName.Trim()))) : null;

        /// <summary>The selected plug-in's dlls, to be loaded into the new project; null for the blank project.</summary>
        public IList<string> NewProjectPluginPaths
        {
            get
            {
                PluginConfig plugin;
                if (this.SelectedProjectType == null || !this.plugins.TryGetValue(this.SelectedProjectType, out plugin))
                    return null;
                return plugin.GetDllsToLoad().Select(f => f.FullName).ToList();
            }
        }

        /// <summary>A name and a folder are given, and the name holds no character a file name may not hold.</summary>
        public bool CanAccept => !string.IsNullOrWhiteSpace(this.ProjectName) && !string.IsNullOrWhiteSpace(this.Location)
            && this.ProjectName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;

        private string FirstFreeName()
        {
            var index = 1;
            while (!string.IsNullOrEmpty(this.location) && Directory.Exists(Path.Combine(this.location, "Project" + index)))
                index++;
            return "Project" + index;
        }

        private void OnRequestClose(bool? result)
        {
            this.RequestClose?.Invoke(this, new RequestCloseEventArgs(result));
        }
    }
}
