/*
 * Presents a plugin configuration model to the UI as bindable read-only text and flags, plus one
 * editable flag, IsRequired, which is kept locally and copied back into the model.
 * RefreshFromModel raises change notifications for every projected property and pulls IsRequired
 * from the model. UpdateModel pushes it back, creating an empty config when none exists and that
 * is allowed. HasChanged compares the local flag with the model's.
 */
using System;
using System.Linq;
using System.Resources;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Plugin.IDE.ViewModel
{
    public partial class PluginViewModel : ViewModelBase<PluginConfig>
    {
        /// <summary>
        /// Local copy of the required flag; it differs from Model.IsRequired until UpdateModel
        /// writes it back, which is what HasChanged detects.
        /// </summary>
        private bool _isRequired;

        public PluginViewModel() 
        {
            // Localized text is looked up in this assembly's embedded resources; LastMessage reads
            // "Plugin_NotInstalled" from it.
            Strings = new ResourceManager("Cognex.Designer.IDE.Plugins.App.Language.Language", GetType().Assembly);
        }

        public bool IsCompatible => Model.IsCompatible;

        public bool IsRequired
        {
            get => _isRequired;
            set
            {
                _isRequired = value;
                OnPropertyChanged(nameof(IsRequired));
            }
        }

        public bool IsInstalled => Model.IsInstalled;

        /// <summary>
        /// True only if at least one other version is both installed and compatible; an empty list
        /// gives false.
        /// </summary>
        public bool HasOtherVersions => Model.OtherVersions.Any(o => o.IsInstalled && o.IsCompatible);

        public string Company => Model.CompanyName;

        public string Name => Model.Name;

        /// <summary>
        /// Falls back to the numeric version when the display version is null, empty or whitespace.
        /// </summary>
        public string DisplayVersion => string.IsNullOrWhiteSpace(Model.DisplayVersion) ? Version : Model.DisplayVersion;

        public string Version => Model.Version.ToString();

        public string Architecture => Model.Architecture.ToString();

        public string TargetApi => Model.TargetApi == null ? "" : Model.TargetApi.ToString();      

        /// <summary>
        /// Incompatibility wins: an incompatible plugin shows the model's message even when not
        /// installed; compatible but not installed shows the localized text; otherwise null.
        /// </summary>
        public string LastMessage => !IsCompatible ? Model.LastMessage :
                                     !IsInstalled ? Strings.GetString("Plugin_NotInstalled") : 
                                     null;
                         
        /// <summary>
        /// With no model, updateOrCreate true sets a new config first and false throws; only
        /// IsRequired is written back.
        /// </summary>
        public override PluginConfig UpdateModel(bool updateOrCreate = true)
        {
            if (Model == null)
            {
                if (!updateOrCreate)
                    throw new NullReferenceException("Model is not set.");

                SetModel(new PluginConfig());
            }

            Model.IsRequired = IsRequired;

            return Model;
        }

        /// <summary>
        /// Needs a non-null Model; IsRequired goes through its setter so it raises its own
        /// notification.
        /// </summary>
        public sealed override void RefreshFromModel()
        {
            OnPropertyChanged(nameof(Company));
            OnPropertyChanged(nameof(Name));
            OnPropertyChanged(nameof(DisplayVersion));
            OnPropertyChanged(nameof(Version));
            OnPropertyChanged(nameof(TargetApi));
            OnPropertyChanged(nameof(Architecture));
            OnPropertyChanged(nameof(LastMessage));
         
            OnPropertyChanged(nameof(IsCompatible));
            IsRequired = Model.IsRequired;
            OnPropertyChanged(nameof(IsInstalled));
            OnPropertyChanged(nameof(HasOtherVersions));
        }

        public bool HasChanged()
        {
            // A missing model counts as changed; otherwise only the one editable flag is compared.
            return Model == null || Model.IsRequired != IsRequired;
        }

        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            // Every property passes, with an empty message.
            errorMessage = string.Empty;
            return true;
        }
    }
}
