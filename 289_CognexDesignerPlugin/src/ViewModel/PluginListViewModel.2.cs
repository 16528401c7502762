/*
 * Builds a sorted, grouped and filtered view of plugin view models from the project's plugin
 * settings, and checks that every required plugin can actually be loaded. RefreshFromModel
 * rebuilds the collection and its view. The two filter properties then refresh that view each time
 * they change, so they need RefreshFromModel to have run first, because PluginsView stays null
 * until then. The model is read-only here: UpdateModel is not supported.
 */
namespace Cognex.Designer.Plugin.ViewModel
{
    using Resources = Cognex.Designer.Plugin.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    using Cognex.Designer.Plugin.Properties;
    using Cognex.Designer.UI.Utils;
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Data;

    public class PluginListViewModel : ViewModelBase<ProjectPluginSettings>
    {
        /// <summary>
        /// Starts true in the constructor, so only required plugins show until the user widens the
        /// filter.
        /// </summary>
        protected bool _filterShowRequiredOnly;
        private string _filterText;

        public PluginListViewModel()
        {
            this.PluginCollection = new ObservableCollection<PluginViewModel>();
            this._filterShowRequiredOnly = true;
        }

        public bool FilterShowRequiredOnly
        {
            get => this._filterShowRequiredOnly;
            set
            {
                this._filterShowRequiredOnly = value;
                this.OnPropertyChanged("FilterShowRequiredOnly");
                this.PluginsView.Refresh();
            }
        }

        public string FilterText
        {
            get => this._filterText;
            set
            {
                this._filterText = value;
                this.OnPropertyChanged("FilterText");
                this.PluginsView.Refresh();
            }
        }

        public ObservableCollection<PluginViewModel> PluginCollection { get; }

        public ICollectionView PluginsView { get; private set; }

        public override void RefreshFromModel()
        {
            if (this.Model == null)
                throw new NullReferenceException(Resources.Model_is_null_);
            // Version compares numerically, so for one company and one name, 1.2 sorts before
            // 1.10.
            IOrderedEnumerable<PluginConfig> orderedPlugins = this.Model.Plugins.OrderBy<PluginConfig, string>((Func<PluginConfig, string>)(p => p.CompanyName)).ThenBy<PluginConfig, string>((Func<PluginConfig, string>)(p => p.Name)).ThenBy<PluginConfig, Version>((Func<PluginConfig, Version>)(p => p.Version));
            // The collection object itself is kept; its contents are cleared and rebuilt, so every
            // PluginViewModel is new after each refresh.
            this.PluginCollection.Clear();
            foreach (PluginConfig plugin in orderedPlugins)
            {
                PluginViewModel pluginViewModel = new PluginViewModel(plugin);
                this.PluginCollection.Add(pluginViewModel);
            }
            // GetDefaultView returns the same view for the same collection, so the filter and
            // groups are set again on an existing view.
            this.PluginsView = CollectionViewSource.GetDefaultView((object)this.PluginCollection);
            this.PluginsView.Filter = new Predicate<object>(this.ApplyFilters);
            // Group descriptions are replaced on every refresh, so the company and name levels
            // appear once.
            this.PluginsView.GroupDescriptions.Clear();
            this.PluginsView.GroupDescriptions.Add((GroupDescription)new PropertyGroupDescription("Company"));
            this.PluginsView.GroupDescriptions.Add((GroupDescription)new PropertyGroupDescription("Name"));
            this.OnPropertyChanged("PluginsView");
        }

        public override ProjectPluginSettings UpdateModel(bool updateOrCreate = true) => throw new NotSupportedException();

        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = string.Empty;
            // Only "SelectedPlugins" is checked; any other name leaves the message empty and so
            // counts as valid.
            if (!(propertyName == "SelectedPlugins"))
                return string.IsNullOrWhiteSpace(errorMessage);
            // Fails if even one required plugin is incompatible or not installed.
            if (this.PluginCollection.Any<PluginViewModel>((Func<PluginViewModel, bool>)(vm => vm.IsRequired && (!vm.IsCompatible || !vm.IsInstalled))))
                errorMessage = Resources.SomePluginsHaveBeenEnabledButArentInstalledOr;
            return string.IsNullOrWhiteSpace(errorMessage);
        }

        /// <summary>
        /// Rules apply in order: items that are not plugin view models pass, and plugins that are
        /// not installed are hidden unless their model is required. Next the required-only switch
        /// applies, and the text match comes last.
        /// </summary>
        private bool ApplyFilters(object item)
        {
            if (!(item is PluginViewModel pluginViewModel))
                return true;
            // A null Model counts as not required, so an uninstalled plugin without a model is
            // always hidden.
            if (!pluginViewModel.IsInstalled && !(pluginViewModel.Model?.IsRequired ?? false))
                return false;
            if (this.FilterShowRequiredOnly && !pluginViewModel.IsRequired)
                return false;
            if (string.IsNullOrWhiteSpace(this.FilterText))
                return true;
            // Both sides are uppercased, so the match ignores case; "x64" matches an Architecture
            // of "X64".
            string s = this.FilterText.ToUpper();
            // LastMessage is the only field checked for null before matching; a null message
            // simply does not match.
            return pluginViewModel.Name.ToUpper().Contains(s) || pluginViewModel.Company.ToUpper().Contains(s) || pluginViewModel.Architecture.ToUpper().Contains(s) || pluginViewModel.DisplayVersion.ToUpper().Contains(s) || pluginViewModel.TargetApi.ToUpper().Contains(s) || (pluginViewModel.LastMessage != null && pluginViewModel.LastMessage.ToUpper().Contains(s));
        }
    }
}
