/*
 * Presents one namespace group of type definitions as a tree node. The constructor wraps each
 * definition in a TypeSelectorItemViewModel, sorted by name. Types yields the children that pass
 * the exclude predicate and, once IsMatch has stored a search text, also match that text.
 * ExcludeCondition pushes its predicate to every child before rebuilding the filter, and
 * ClearSearch drops the stored text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser
{
    public class NamespaceItemViewModel : NotifyObject
    {
        public NamespaceItemViewModel(IGrouping<String, CustomTypeDefinition> namespaceItems)
        {
            this.name = namespaceItems.Key;
            // Children are built once from the grouping and sorted by Name, and the group key
            // becomes the namespace name.
            this.nodes = new ObservableCollection<TypeSelectorItemViewModel>(namespaceItems.Select(x => new TypeSelectorItemViewModel(x)).OrderBy(x => x.Name));
            // Until an exclude condition is set, nothing is filtered out, so the full collection
            // serves as the filtered list.
            this.filteredTypes = this.nodes;
        }

        public string Name
        {
            get { return this.name; }
            set
            {
                this.name = value;
                this.OnPropertyChanged(() => this.Name);
            }
        }

        public ObservableCollection<TypeSelectorItemViewModel> Children
        {
            get { return this.nodes; }
        }

        public Boolean IsExpanded
        {
            get { return this.isExpanded; }
            set
            {
                this.isExpanded = value;
                this.OnPropertyChanged(() => this.IsExpanded);
            }
        }

        public IEnumerable<TypeSelectorItemViewModel> Types
        {
            get 
            {
                if (String.IsNullOrWhiteSpace(this.searchText))
                    return this.filteredTypes;

                // Matching runs in parallel, so the result is sorted by Name again.
                return this.filteredTypes.AsParallel().Where(a => a.IsMatch(this.searchText)).OrderBy(a => a.Name);
            }
        }

        public Predicate<CustomTypeDefinition> ExcludeCondition
        {
            get { return this.excludeCondition; }
            internal set
            {
                // Setting an equal predicate returns early, with no child updates or
                // notifications.
                if (this.excludeCondition == value)
                    return;

                // The filter built below is a deferred query, so it is evaluated against Children
                // and the current predicate each time Types is enumerated.
                this.excludeCondition = value;

                // set exclude condition of child nodes
                System.Threading.Tasks.Parallel.ForEach(this.Children, type => type.ExcludeCondition = value);

                // dermine list of filtered types
                this.filteredTypes = from type in this.Children
                                     where this.excludeCondition == null || !this.excludeCondition(type.TypeDescription)
                                     select type;

                this.OnPropertyChanged(() => this.ExcludeCondition);
                this.OnPropertyChanged(() => this.IsExcluded);
                this.OnPropertyChanged(() => this.Types);
            }
        }

        public Boolean IsExcluded
        {
            // This is true when every visible type is excluded, and also when none are visible,
            // because All on an empty sequence returns true. It reads Types, so the stored search
            // text narrows it too.
            get { return this.Types.All(a => a.IsExcluded); }
        }

        public Boolean IsSelected
        {
            get { return this.isSelected; }
            set {
                this.isSelected = value;
                this.OnPropertyChanged(() => this.IsSelected);
            }
        }

        internal Boolean IsMatch(String searchText)
        {
            // The text is kept so that later reads of Types filter by it, but no change
            // notification is raised here.
            this.searchText = searchText;

            if (this.Name.IndexOf((String)searchText, StringComparison.InvariantCultureIgnoreCase) != -1)
                return true;

            // A namespace whose own name lacks the text still matches if any of its children
            // matches.
            return this.nodes.AsParallel().Any(a => a.IsMatch(searchText));
        }

        internal void ClearSearch()
        {
            this.searchText = null;
            this.OnPropertyChanged(() => this.Types);
        }

        #region Private

        private String name;
        private readonly ObservableCollection<TypeSelectorItemViewModel> nodes;
        private Predicate<CustomTypeDefinition> excludeCondition;

        private Boolean isExpanded;
        private Boolean isSelected;

        private String searchText;
        private IEnumerable<TypeSelectorItemViewModel> filteredTypes;

        #endregion
    }
}
