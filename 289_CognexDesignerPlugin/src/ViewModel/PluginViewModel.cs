/*
 * Wraps a PluginConfig for display, exposing its fields as read-only strings and flags plus one
 * editable value, IsRequired. RefreshFromModel copies IsRequired from the model and raises change
 * notifications for every displayed property. HasChanged compares the edited flag with the model,
 * and UpdateModel writes it back, creating a new PluginConfig when none is set. The display
 * getters dereference Model directly, so reading them with no model throws a
 * NullReferenceException.
 */
using Cognex.Designer.UI.Utils;
using System.Linq;

namespace Cognex.Designer.Plugin.ViewModel
{
    public class PluginViewModel : ViewModelBase<PluginConfig>
    {
        private bool _required;

        /// <summary>
        /// Runs the parameterless constructor first, then attaches the given config through
        /// SetModel.
        /// </summary>
        public PluginViewModel(PluginConfig pluginConfig):this()
        {
            SetModel(pluginConfig);
        }

        public PluginViewModel()
        {
        }

        public string Architecture => Model.Architecture.ToString();

        public string Company => Model.CompanyName;

        public string DisplayVersion
        {
            get
            {
                // A blank or whitespace DisplayVersion falls back to the plain Version text.
                if (string.IsNullOrWhiteSpace(Model.DisplayVersion))
                    return Version;
                return Model.DisplayVersion;
            }
        }

        /// <summary>
        /// True only if at least one other version is both installed and compatible.
        /// </summary>
        public bool HasOtherVersions =>
            Model.OtherVersions.Any(p => p.IsInstalled && p.IsCompatible);

        public bool IsCompatible => Model.IsCompatible;

        public bool IsInstalled => Model.IsInstalled;

        public bool IsRequired
        {
            get => _required;
            set
            {
                _required = value;
                OnPropertyChanged(nameof(IsRequired));
            }
        }

        public string LastMessage
        {
            get
            {
                // The incompatibility message takes precedence over the not-installed message; an
                // installed, compatible plugin has no message, so this returns null.
                if (!IsCompatible)
                    return Model.LastMessage;

                if (!IsInstalled)
                    return Properties.Resources.PluginIsNotInstalled;
                
                return null;
            }
        }

        public string Name => Model.Name;

        public string TargetApi
        {
            get
            {
                if (Model.TargetApi != null)
                    return Model.TargetApi.ToString();
                // A missing TargetApi shows as an empty string rather than null.
                return "";
            }
        }

        public string Version => Model.Version.ToString();

        public bool HasChanged()
        {
            // Having no model counts as a change, which matches UpdateModel creating one on save.
            return Model == null ||
                   Model.IsRequired != IsRequired;
        }

        public sealed override void RefreshFromModel()
        {
            if (Model != null)
            {
                // Loads the editable flag from the model before notifying, so bound views read the
                // model's value.
                IsRequired = Model.IsRequired;
                OnPropertyChanged(nameof(Architecture));
                OnPropertyChanged(nameof(Company));
                OnPropertyChanged(nameof(IsCompatible));
                OnPropertyChanged(nameof(IsInstalled));
                OnPropertyChanged(nameof(IsRequired));
                OnPropertyChanged(nameof(LastMessage));
                OnPropertyChanged(nameof(Name));
                OnPropertyChanged(nameof(TargetApi));
                OnPropertyChanged(nameof(Version));
                OnPropertyChanged(nameof(DisplayVersion));
                OnPropertyChanged(nameof(HasOtherVersions));
            }
            else
            {
                // Without a model only notifications are raised, and IsRequired keeps whatever
                // value it already had.
                OnPropertyChanged(nameof(Architecture));
                OnPropertyChanged(nameof(Company));
                OnPropertyChanged(nameof(IsCompatible));
                OnPropertyChanged(nameof(IsInstalled));
                OnPropertyChanged(nameof(IsRequired));
                OnPropertyChanged(nameof(LastMessage));
                OnPropertyChanged(nameof(Name));
                OnPropertyChanged(nameof(TargetApi));
                OnPropertyChanged(nameof(Version));
                OnPropertyChanged(nameof(DisplayVersion));
                OnPropertyChanged(nameof(HasOtherVersions));
            }
        }

        public override PluginConfig UpdateModel(bool updateOrCreate = true)
        {
            if (Model == null)
            {
                // With updateOrCreate false a missing model is an error; otherwise a new empty
                // PluginConfig is attached and then receives IsRequired below.
                if (!updateOrCreate)
                    throw new System.NullReferenceException("Trying to update a null plugin model");
                //else create a plugin config
                SetModel(new PluginConfig());
            }

            Model.IsRequired = IsRequired;

            return Model;
        }

        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            // Every property is reported valid, with an empty error message.
            errorMessage = string.Empty;
            return true;
        }
    }
}
