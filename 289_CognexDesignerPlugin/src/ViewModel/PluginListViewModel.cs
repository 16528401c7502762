/*
 * Presents the plugins of a plugin-settings model as a sorted, filtered and grouped list for a WPF
 * view. RefreshFromModel rebuilds PluginCollection from Model.Plugins, wrapping each plugin in a
 * PluginViewModel. It then binds the collection's default view with ShouldShowItem as its filter,
 * grouped by company and then architecture. Setting either filter property refreshes that view, so
 * RefreshFromModel must run first or PluginsView is still null. Validating PluginsView reports an
 * error when a required plugin is missing or incompatible.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Cognex.Designer.Plugin.Properties;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Plugin.ViewModel
{
    public class PluginListViewModel : ViewModelBase<ProjectPluginSettings>
    {
        protected bool _filterShowRequiredOnly;
        private string _filterText;

        public PluginListViewModel()
        {
            this.PluginCollection = new ObservableCollection<PluginViewModel>();
            // By default only required plugins are listed.
            this._filterShowRequiredOnly = true;
        }

        public bool FilterShowRequiredOnly
        {
            get
            {
                return this._filterShowRequiredOnly;
            }
            set
            {
                this._filterShowRequiredOnly = value;
                this.OnPropertyChanged(nameof(this.FilterShowRequiredOnly));
                this.PluginsView.Refresh();
            }
        }

        public string FilterText
        {
            get
            {
                return this._filterText;
            }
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
            if(this.Model == null)
            {
                throw new NullReferenceException("The internal data model was null");
            }

            // Plugins are sorted by company, then name, then version, so within each group they
            // appear in that order.
            var sortedPlugins = from p in Model.Plugins orderby p.CompanyName ascending, p.Name ascending, p.Version ascending select p;
            this.PluginCollection.Clear();

            foreach (var p in sortedPlugins)
            {
                var vm = new PluginViewModel(p);
                this.PluginCollection.Add(vm);
            }

            // The default view is shared per collection instance, so repeated refreshes reuse it.
            // Clearing the group descriptions first keeps them from piling up.
            this.PluginsView = CollectionViewSource.GetDefaultView(this.PluginCollection);
            this.PluginsView.Filter = this.ShouldShowItem;
            this.PluginsView.GroupDescriptions.Clear();
            this.PluginsView.GroupDescriptions.Add(new PropertyGroupDescription(nameof(PluginViewModel.Company)));
            this.PluginsView.GroupDescriptions.Add(new PropertyGroupDescription(nameof(PluginViewModel.Architecture)));

            // The setter is private and raises nothing, so bindings are told here that the view
            // changed.
            this.OnPropertyChanged(nameof(this.PluginsView));
        }

        public override ProjectPluginSettings UpdateModel(bool updateOrCreate = true)
        {
            throw new NotImplementedException();
        }

        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = String.Empty;

            if (propertyName == nameof(PluginsView))
            {
                // The error applies when any required plugin is either not installed or not
                // compatible.
                if (this.PluginCollection.Any((vm) => vm.IsRequired && (!vm.IsInstalled || !vm.IsCompatible)))
                {
                    errorMessage = Resources.SomePluginsHaveBeenEnabledButArentInstalledOr;
                }
            }

            // The property is valid only when no message was set.
            return String.IsNullOrWhiteSpace(errorMessage);
        }

        private bool ShouldShowItem(object obj)
        {
            var vm = obj as PluginViewModel;
            if (vm == null)
            {
                return true;
            }

            // An uninstalled plugin stays visible only if its underlying model marks it required.
            // This check uses Model.IsRequired, not the view model's IsRequired.
            if (!vm.IsInstalled)
            {
                bool requiredByModel = vm.Model != null && vm.Model.IsRequired;
                if (!requiredByModel)
                {
                    return false;
                }
            }

            if (this.FilterShowRequiredOnly && !vm.IsRequired)
            {
                return false;
            }

            if (String.IsNullOrWhiteSpace(this.FilterText))
            {
                return true;
            }

            // Upper-casing both sides makes the match case-insensitive, so a filter of "x86"
            // matches architecture "X86".
            string filter = this.FilterText.ToUpper();

            if (vm.Name.ToUpper().Contains(filter)
                || vm.Company.ToUpper().Contains(filter)
                || vm.Architecture.ToUpper().Contains(filter)
                || vm.DisplayVersion.ToUpper().Contains(filter)
                || vm.TargetApi.ToUpper().Contains(filter))
            {
                return true;
            }

            // LastMessage is searched last and may be null, in which case the item is hidden.
            if (vm.LastMessage == null)
            {
                return false;
            }

            return vm.LastMessage.ToUpper().Contains(filter);
        }
    }
}
