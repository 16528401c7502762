using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.ObjectModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Timers;
using System.Windows.Input;
using Microsoft.Win32;
using System.Threading.Tasks;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser
{
    public class ComplexTypeSelectorViewModel : NotifyObject
    {
        public ComplexTypeSelectorViewModel()
        {
            // The Elapsed handler runs on a thread-pool thread, so filtering and the
            // property-change notifications can come from off the UI thread.
            m_SearchUpdateTimer.Elapsed += (a, b) => { updateTimer(a as Timer); };

            // Must run after the handler is attached, and it fills Namespaces, which SearchText,
            // ExcludeCondition and SelectedItem all read.
            refreshNamespaces();
        }

        // Called when the control is closed.
        public Action CancelMethod { get; internal set; }

        /// <summary>
        /// A list of namespaces containing the CustomType definitions.
        /// </summary>
        public ObservableCollection<NamespaceItemViewModel> Namespaces { get; private set; }

        /// <summary>
        /// A filtered and namespace-ordered collection of the namespaces, maintained
        /// so as to prevent repeated filtering of the Namespaces collection during data binding.
        /// </summary>
        public IEnumerable<NamespaceItemViewModel> Collection
        {
            get
            {
                // Built lazily, so the first binding read filters with whatever ExcludeCondition
                // and SearchText hold at that time.
                if (m_Collection == null)
                    filterCollection();

                return m_Collection;
            }
        }

        /// <summary>
        /// With true, m_Collection must already be non-null; it is always set by the constructor's
        /// refreshNamespaces.
        /// </summary>
        private void filterCollection(bool ever_ran_filter_already = false)
        {
            // If the search text only grew, we filter the previous result set, otherwise
            // we start again from all namespaces.
            var filtered_collection = ever_ran_filter_already
                ? m_Collection.AsParallel()
                : Namespaces.AsParallel();
            // Ignore those that are to be excluded as irrelevant for browsing or assigning.
            if (ExcludeCondition != null)
                filtered_collection = filtered_collection.Where(a => !a.IsExcluded);
            if (!string.IsNullOrWhiteSpace(SearchText))
                filtered_collection = filtered_collection.Where(a => a.IsMatch(SearchText));
            // ToList materializes the parallel query, so later reads of Collection do not rerun
            // the filter.
            m_Collection = filtered_collection.OrderBy(a => a.Name).ToList();
        }        
        private IEnumerable<NamespaceItemViewModel> m_Collection;

        /// <summary>
        /// Bound to the search box in the control.
        /// </summary>
        public string SearchText
        {
            get { return m_SearchText; }
            set
            {
                bool ever_ran_filter = false;
                // Optimization: if we're just adding to the search text, we need not re-filter beyond what's already passed.
                if (value != null)
                    ever_ran_filter = value.IndexOf(m_SearchText, StringComparison.InvariantCultureIgnoreCase) != -1;

                // Null is stored as an empty string, so the IndexOf above never receives a null
                // argument on a later call.
                m_SearchText = value ?? string.Empty;

                // If the search text is empty, clear the search state of every namespace.
                if (string.IsNullOrWhiteSpace(m_SearchText))
                    foreach (var ns in Namespaces)
                        ns.ClearSearch();

                OnPropertyChanged(() => SearchText);
                // Must run after m_SearchText is assigned, because filterCollection reads
                // SearchText for the match.
                filterCollection(ever_ran_filter);
                OnPropertyChanged(() => Collection);
                autoExpand();
            }
        }
        private string m_SearchText = "";

        /// <summary>
        /// Bound to the 'Cancel' button to halt the selection process.
        /// </summary>
        public ICommand CancelCommand
        {
            // Throws if the command runs before CancelMethod is assigned.
            get { return m_CancelCommand ?? (m_CancelCommand = new RelayCommand(a => CancelMethod())); }
        }
        private ICommand m_CancelCommand;

        /// <summary>
        /// Bound to the 'Select' button to accept the selection process.
        /// </summary>
        public ICommand AcceptCommand
        {
            // The command enables only while IsValid is true; accept still calls AcceptMethod
            // without a null check.
            get { return m_AcceptCommand ?? (m_AcceptCommand = new RelayCommand(a => accept(), a => IsValid)); }
        }
        private ICommand m_AcceptCommand;

        private void accept()
        {
            AcceptMethod();
        }

        /// <summary>
        /// Bound to 'Expand All', a command to drill open all namespaces to inspect their contents.
        /// </summary>
        public RelayCommand ExpandAllCommand
        {
            get { return m_ExpandAllCommand ?? (m_ExpandAllCommand = new RelayCommand(a => expandAll(Collection))); }
        }
        private RelayCommand m_ExpandAllCommand;

        /// <summary>
        /// Bound to 'Collapse All', a command to collapse all namespaces to make browsing them more simple.
        /// </summary>
        public RelayCommand CollapseAllCommand
        {
            // Collapses every namespace, including hidden ones, whereas ExpandAll opens only the
            // shown ones.
            get { return m_CollapseAllCommand ?? (m_CollapseAllCommand = new RelayCommand(a => collapseAll(Namespaces))); }
        }
        private RelayCommand m_CollapseAllCommand;

        /// <summary>
        /// Bound to the 'Select' button, an assertion of whether the selected item is a valid assignment.
        /// </summary>
        public bool IsValid
        {
            get { return m_IsValid; }
            set { m_IsValid = value; OnPropertyChanged(() => IsValid); }
        }
        private bool m_IsValid = false;

        /// <summary>
        /// Called to assign the action that should occur when selection has been made.
        /// </summary>
        public Action AcceptMethod
        {
            get { return m_OnAccept; }
            internal set
            {
                // Only the first assignment takes effect; later ones are ignored, even null.
                if (m_OnAccept == null)
                    m_OnAccept = value;
            }
        }
        private Action m_OnAccept;

        /// <summary>
        /// Bound to the tree view, the current selection.
        /// </summary>
        public object SelectedItem
        {
            get { return m_SelectedItem; }
            set
            {
                if (m_SelectedItem == value)
                    return;

                var previouslySelectedItem = m_SelectedItem as TypeSelectorItemViewModel;
                if (previouslySelectedItem != null)
                {
                    // Unhooking before Clear keeps the reset of the old item from re-running
                    // validation on this view model.
                    previouslySelectedItem.PropertyChanged -= onSelectedItemPropertyChanged;
                    previouslySelectedItem.Clear();
                }

                // Find the item as seen in the tree, falling back to the given value
                TypeSelectorItemViewModel match = Namespaces.SelectMany(a => a.Children).FirstOrDefault(p => p.Equals(value));
                m_SelectedItem = match ?? value;

                var selected = m_SelectedItem as TypeSelectorItemViewModel;
                var source = value as TypeSelectorItemViewModel;
                // A value that is not a TypeSelectorItemViewModel is still stored, but it has no
                // array or generic state to copy and Validate leaves IsValid false.
                if (source != null && selected != null)
                {
                    // Populate the generic parameters
                    if (selected.GenericParameters != null)
                    {
                        foreach (var genericParam in selected.GenericParameters)
                        {
                            // Single throws if the source lacks a parameter of the same name or
                            // has two, so source and tree item must declare the same generic
                            // parameters.
                            genericParam.SelectedType = source.GenericParameters.Single(p => p.ParameterName == genericParam.ParameterName).SelectedType;
                        }
                    }

                    selected.IsArrayType = source.IsArrayType;
                    selected.ArrayDimension = source.ArrayDimension;
                    // Subscribed only when both values are TypeSelectorItemViewModel, which
                    // matches the unsubscribe, which is also limited to that type.
                    selected.PropertyChanged += onSelectedItemPropertyChanged;
                }

                OnPropertyChanged(() => SelectedItem);
                OnPropertyChanged(() => ResolvedTypeName);
                Validate();
            }
        }
        private object m_SelectedItem;

        /// <summary>
        /// The non-aliased type name of the current selection, or an empty string.
        /// </summary>
        public string ResolvedTypeName
        {
            get
            {
                var _item = SelectedItem as TypeSelectorItemViewModel;
                if (_item == null)
                    return "";
                return _item.NonAliassedTypeName;
            }
        }

        /// <summary>
        /// The condition used to determine whether an item should be hidden from view.
        /// </summary>
        public System.Predicate<CustomTypeDefinition> ExcludeCondition
        {
            get { return m_ExcludeCondition; }
            set
            {
                if (m_ExcludeCondition == value)
                    return;

                m_ExcludeCondition = value;

                // Since the visibility of the collections changes with this control, update those controls.
                Parallel.ForEach(Namespaces, a => a.ExcludeCondition = m_ExcludeCondition );
                OnPropertyChanged(() => ExcludeCondition);
                // Always a full pass, since a changed exclusion can bring back items a previous
                // narrowing removed.
                filterCollection();
                OnPropertyChanged(() => Collection);
            }
        }
        private System.Predicate<CustomTypeDefinition> m_ExcludeCondition;

        /// <summary>
        /// The command to show a file dialog to load assemblies containing new type definitions.
        /// </summary>
        public ICommand BrowseAssemblyCommand
        {
            get { return m_FixLoadAssemblyCommand ?? (m_FixLoadAssemblyCommand = new RelayCommand(a => loadAssemblies())); }
        }
        ICommand m_FixLoadAssemblyCommand;

        /// <summary>
        /// Called when a request has been made to set the widely bound 'SelectedItem'. 
        /// The widely bound control via DataTemplates will not change the bound property
        /// unless explicitly called upon.
        /// </summary>
        /// <param name="value"></param>
        internal void SetSelectedType(object value)
        {
            var suggested_selection = value as TypeSelectorItemViewModel;
            if (suggested_selection == null)
                return;

            // Find the match for the type as seen in the browser.
            SelectedItem = Namespaces.SelectMany(a => a.Children).SingleOrDefault(p => p.TypeDescription == suggested_selection.TypeDescription);

            if (SelectedItem == null)
            {
                SelectedItem = null;
                return;
            }

            // Persist the related array dimension and generic parameter information
            var previously_selected = SelectedItem as TypeSelectorItemViewModel;
            // Copied after the assignment above, because that setter already copied state from the
            // tree item onto itself.
            previously_selected.IsArrayType = suggested_selection.IsArrayType;
            previously_selected.ArrayDimension = suggested_selection.ArrayDimension;
            previously_selected.LoadGenericParameters(suggested_selection.GenericParameters);

            // Expand the namespace holding the type and search for it in the browser.
            NamespaceItemViewModel new_namespace = (from type in Namespaces
                                                    where type.Children.Any(a => a.TypeDescription == suggested_selection.TypeDescription)
                                                    select type).FirstOrDefault();
            if (new_namespace != null)
            {
                new_namespace.IsExpanded = true;
                // Setting SearchText narrows the shown collection to the chosen type and may
                // auto-expand it through the setter.
                SearchText = (string)suggested_selection.FullName;
            }

            // Refilters at once with a full pass and stops the timer, so a pending elapse does not
            // refilter again.
            updateTimer(m_SearchUpdateTimer);

            // Set last so the tree sees the item selected only after its namespace is expanded and
            // it is in the filtered collection.
            previously_selected.IsSelected = true;
        }

        /// <summary>
        /// Timer whose expiry recalculates the collection shown in the tree view.
        /// </summary>
        private readonly Timer m_SearchUpdateTimer = new Timer(250.0);

        /// <summary>
        /// Does what it says; recalculates the number of items to show in the tree view as the search condition applies.
        /// </summary>
        /// <param name="a"></param>
        private void updateTimer(Timer a)
        {
            if(a != null)
                a.Stop();

            filterCollection();
            OnPropertyChanged(() => Collection);
            autoExpand();
        }

        /// <summary>
        /// Handles how to open one or more assemblies and then register any new type definitions they contain.
        /// </summary>
        private void loadAssemblies()
        {
            // Provide the opening file dialog for the new assembly
            OpenFileDialog import_folder = new OpenFileDialog();
            import_folder.Filter = "Projected Assemblies (.dll)|*.dll";
            import_folder.Multiselect = true;

            // ShowDialog returns null or false on cancel; only an explicit true goes on.
            var did_choose = import_folder.ShowDialog(); if(did_choose.HasValue && did_choose.GetValueOrDefault())
            {
                // Validate the assemblies (getting a list of not-yet-loaded types)
                var results = TypeService.ValidateAssemblies(import_folder.FileNames);
                if (results.AlreadyLoadedAssemblies.Any())
                {
                    // Lists at most 10 names and adds an ellipsis line when there are more, e.g.
                    // 12 names show 10 and then "...".
                    MessageBoxHelper.ShowInformation($"Not displaying any already loaded assemblies {Environment.NewLine}" +
                                                     $"  {string.Join(Environment.NewLine, results.AlreadyLoadedAssemblies.Take(10))}{(results.AlreadyLoadedAssemblies.Count > 10 ? $"{Environment.NewLine}  ..." : "")}", 
                                     "Assemblies Already Loaded");
                }

                // Next, pop any non-valid ones as an error
                if (results.NonValidAssemblies.Any())
                {
                    MessageBoxHelper.ShowError($"Unable to load the following assemblies:{Environment.NewLine}" +
                                               $"  {string.Join(Environment.NewLine, results.NonValidAssemblies.Take(10))}{(results.NonValidAssemblies.Count > 10 ? $"{Environment.NewLine}  ..." : "")}", 
                                     "Assemblies Not Loaded");
                }

                // Back to the type loader, register each successful load
                results.RegisterValidAssemblies();

                // Rebuilding replaces the Namespaces instance, so namespace expansion state is
                // not carried over.
                refreshNamespaces();
                autoExpand();
            }
        }

        /// <summary>
        /// Rebuilds the namespaces from the registered types and recalculates the filtered collection.
        /// </summary>
        private void refreshNamespaces()
        {
            // Construct all new namespaces..
            var nsCollection = TypeService.RegisteredTypes
                               .GroupBy(type => type.Namespace)
                               .AsParallel()
                               .Select(each_ns => new NamespaceItemViewModel(each_ns));
            Namespaces = new ObservableCollection<NamespaceItemViewModel>(nsCollection.OrderBy(a => a.Name));
            if (m_ExcludeCondition != null)
                foreach (var ns in Namespaces)
                    ns.ExcludeCondition = m_ExcludeCondition;

            // A full pass is needed because the old m_Collection refers to the replaced
            // namespaces.
            filterCollection();
            OnPropertyChanged(() => Collection);
        }

        /// <summary>
        /// Expands every shown namespace when only a few namespaces and types are shown.
        /// </summary>
        private void autoExpand()
        {
            // Both limits must hold, e.g. 3 namespaces with 25 types in all stay collapsed.
            if (Collection.Count() <= 20 && Collection.Sum(a => a.Types.Count()) <= 20)
                expandAll(Collection);
        }

        /// <summary>
        /// Properly expands entries upon request from the RelayCommand invoked by a control.
        /// </summary>
        /// <param name="a"></param>
        private void expandAll(IEnumerable<NamespaceItemViewModel> a)
        {
            foreach (var item in a)
            {
                item.IsExpanded = true;
            }
        }

        /// <summary>
        /// Properly collapses entries upon request from the RelayCommand invoked by a control.
        /// </summary>
        /// <param name="a"></param>
        private void collapseAll(IEnumerable<NamespaceItemViewModel> a)
        {
            foreach (var item in a)
            {
                item.IsExpanded = false;
            }
        }

        /// <summary>
        /// Revalidates the selection when the selected item changes.
        /// </summary>
        private void onSelectedItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Validate();
            OnPropertyChanged(() => ResolvedTypeName);
        }

        /// <summary>
        /// Bound to the 'Accept' button, tests if the selection is valid.
        /// </summary>
        private void Validate()
        {
            var selected_item = SelectedItem as TypeSelectorItemViewModel;
            // The item's own IsValid covers array and generic settings;
            // onSelectedItemPropertyChanged reruns this when they change.
            IsValid = selected_item != null && selected_item.IsValid;
        }
    }
}
