/*
 * Represents one namespace node in the type selector, built from a grouping of type definitions
 * keyed by namespace name. Its types become item view models sorted by name in Children. An
 * exclusion predicate is pushed to every child and narrows them into unfilteredTypes. A search
 * text, stored as a side effect of IsMatch, narrows them further in Types. IsMatch must run before
 * Types reflects a search, and ClearSearch restores the unsearched view.
 */
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl
{
    public class NamespaceItemViewModel : NotifyObject
    {
        private readonly ICSharpTypeProvider typeService;

        /// <summary>
        /// Null means no type is excluded.
        /// </summary>
        private Predicate<CustomTypeDefinition> excludeCondition;

        private bool isExpanded;

        private bool isSelected;

        private string name;

        /// <summary>
        /// This is a lazy sequence over Children. It is re-evaluated on each enumeration, so it
        /// follows the current collection and the current excludeCondition field.
        /// </summary>
        private IEnumerable<TypeSelectorItemViewModel> unfilteredTypes;

        /// <summary>
        /// Set only by IsMatch and cleared by ClearSearch; Types reads it.
        /// </summary>
        private string searchText;

        private readonly ObservableCollection<TypeSelectorItemViewModel> types;

        public NamespaceItemViewModel(ICSharpTypeProvider typeService, IGrouping<string, CustomTypeDefinition> namespaceItems)
        {
            this.typeService = typeService;
            name = namespaceItems.Key;
            types = new ObservableCollection<TypeSelectorItemViewModel>(namespaceItems.Select((CustomTypeDefinition a) => new TypeSelectorItemViewModel(typeService, a)).OrderBy((TypeSelectorItemViewModel p) => p.Name));
            // Before any predicate is set, the unfiltered view is the whole child collection.
            unfilteredTypes = Children;
        }

        public ObservableCollection<TypeSelectorItemViewModel> Children
        {
            get
            {
                return types;
            }
        }

        public Predicate<CustomTypeDefinition> ExcludeCondition
        {
            get
            {
                return excludeCondition;
            }
            set
            {
                // Assigning an equal delegate does nothing, so the children and listeners are left
                // untouched.
                if (excludeCondition != value)
                {
                    excludeCondition = value;
                    // Children receive the same predicate in parallel, so their setters run on
                    // thread pool threads.
                    Parallel.ForEach(Children, delegate (TypeSelectorItemViewModel type)
                    {
                        type.ExcludeCondition = value;
                    });
                    // The lambda reads the field rather than value, so the filter uses whatever
                    // predicate is current when it is enumerated.
                    unfilteredTypes = Children.Where((TypeSelectorItemViewModel p) => excludeCondition == null || !excludeCondition(p.TypeDescription));
                    OnPropertyChanged(() => ExcludeCondition);
                    OnPropertyChanged(() => IsExcluded);
                    OnPropertyChanged(() => Types);
                }
            }
        }

        public bool IsExcluded
        {
            get
            {
                // All returns true on an empty sequence, so a namespace left with no types after
                // filtering or searching counts as excluded.
                return Types.All((TypeSelectorItemViewModel p) => p.IsExcluded);
            }
        }

        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                isExpanded = value;
                OnPropertyChanged(() => IsExpanded);
            }
        }

        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
                OnPropertyChanged(() => IsSelected);
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                OnPropertyChanged(() => Name);
            }
        }

        public IEnumerable<TypeSelectorItemViewModel> Types
        {
            get
            {
                if (string.IsNullOrWhiteSpace(searchText))
                {
                    return unfilteredTypes;
                }
                // The parallel query does not keep order, so the results are sorted by name again.
                return unfilteredTypes.AsParallel().Where((TypeSelectorItemViewModel a) => a.IsMatch(searchText)).OrderBy((TypeSelectorItemViewModel p) => p.Name);
            }
        }

        public void ClearSearch()
        {
            // Null counts as blank in Types, so the predicate-filtered list comes back.
            searchText = null;
            OnPropertyChanged(() => Types);
        }

        public bool IsMatch(string searchText)
        {
            // The text is stored so Types filters by it. The namespace matches if its name
            // contains the text, ignoring case; for example, "collections" matches
            // "System.Collections.Generic". A name match alone still leaves Types to filter the
            // children by their own IsMatch.
            this.searchText = searchText;
            if (name.IndexOf(searchText, StringComparison.InvariantCultureIgnoreCase) == -1)
            {
                // All children are checked here, not only the filtered view.
                return Children.AsParallel().Any((TypeSelectorItemViewModel p) => p.IsMatch(searchText));
            }
            return true;
        }
    }
}
