/*
 * Builds a sorted, grouped and filtered list of plugin view models from a ProjectPluginSettings
 * model. RefreshFromModel rebuilds PluginCollection from Model.Plugins, then takes the
 * collection's default view and attaches Filter and two grouping levels. The FilterText and
 * FilterShowRequiredOnly setters re-run that filter through the view, so RefreshFromModel has to
 * run before either setter is used. Every property passes validation.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Plugin;

namespace Cognex.Designer.Plugin.IDE.ViewModel
{
    public class PluginListViewModel : ViewModelBase<ProjectPluginSettings>
    {
        readonly ObservableCollection<PluginViewModel> _pluginCollection;
        /// <summary>
        /// Starts true, so only required plugins show until this is cleared.
        /// </summary>
        protected bool _filterShowRequiredOnly;
        private string _filterText;
        /// <summary>
        /// Null until RefreshFromModel assigns it.
        /// </summary>
        private ICollectionView _pluginsView;

        public PluginListViewModel()
        {
            _filterShowRequiredOnly = true;
            _pluginCollection = new ObservableCollection<PluginViewModel>();
        }

        public string FilterText
        {
            get => _filterText;
            set
            {
                _filterText = value;
                OnPropertyChanged(nameof(FilterText));
                // Re-evaluates Filter for every item in the collection.
                _pluginsView.Refresh();
            }
        }
        public bool FilterShowRequiredOnly
        {
            get => _filterShowRequiredOnly;
            set
            {
                _filterShowRequiredOnly = value;
                OnPropertyChanged(nameof(FilterShowRequiredOnly));
                _pluginsView.Refresh();
            }
        }
        public ObservableCollection<PluginViewModel> PluginCollection => _pluginCollection;

        public ICollectionView PluginsView => _pluginsView;

        public override void RefreshFromModel()
        {
            if (Model == null)
                throw new NullReferenceException("Model cannot be null");
   
            _pluginCollection.Clear();
            // Items sort by company first, then by name, then by version, so two versions of one
            // plugin end up next to each other.
            foreach (PluginConfig plugin in Model.Plugins.OrderBy(o => o.CompanyName).ThenBy(o => o.Name).ThenBy(o => o.Version))
            {
                PluginViewModel viewModelPlugin = new PluginViewModel(plugin);
                _pluginCollection.Add(viewModelPlugin);
            }

            // GetDefaultView returns the same view for the same collection, so the group
            // descriptions are cleared before the two are added.
            _pluginsView = CollectionViewSource.GetDefaultView(_pluginCollection);
            // The filter must be attached to the view after the collection has been rebuilt.
            _pluginsView.Filter = Filter;
            _pluginsView.GroupDescriptions.Clear();
            _pluginsView.GroupDescriptions.Add(new PropertyGroupDescription("PrimaryGroupProperty"));
            _pluginsView.GroupDescriptions.Add(new PropertyGroupDescription("SecondaryGroupProperty"));
            OnPropertyChanged("ViewProperty");
        }

        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = string.Empty;
            return true;
        }

        private bool Filter(object o)
        {
            PluginViewModel plugin = o as PluginViewModel;
            
            if (plugin == null)
                return true;

            // An uninstalled plugin stays visible only when its model is marked required.
            if (!plugin.IsInstalled)
            {
                bool isRequired = plugin.Model?.IsRequired ?? false;
                if (!isRequired)
                    return false;
            }

            // This check runs after the installed check, so the required-only setting can hide
            // installed plugins as well.
            if (FilterShowRequiredOnly && !plugin.IsRequired)
                return false;

            if (!string.IsNullOrWhiteSpace(FilterText))
            {
                // The match ignores case and looks at the name or the company, so "vis" matches a
                // plugin named "Vision Tools".
                if (!plugin.Name.ToUpper().Contains(FilterText.ToUpper())
                    && !plugin.Company.ToUpper().Contains(FilterText.ToUpper()))
                    return false;
            }

            return true;
        }
    }
}
