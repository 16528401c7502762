/*
 * Groups type selector items under one namespace name and gives a filtered, searchable view of
 * them. The constructor builds one TypeSelectorItemViewModel per type definition in the grouping,
 * sorted by name, and at first Types shows every child. Setting ExcludeCondition hands the
 * condition to each child and rebuilds the filtered query. IsMatch stores the search text, so
 * later reads of Types narrow to the matching children, and ClearSearch removes it again.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Diagnostics.Enhanced;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl
{
	/// <summary>
	/// Represents a namespace grouping of type items.
	/// </summary>
	public class NamespaceItemViewModel : NotifyObject
	{
		#region Propreties
		/// <summary>
		/// Children holds every type in the namespace, whatever the exclusion or search; Types is
		/// the filtered view.
		/// </summary>
		public ObservableCollection<TypeSelectorItemViewModel> Children => children;
		public Predicate<CustomTypeDefinition> ExcludeCondition
		{
			get => excludeCondition;
			set
			{
				// Assigning the same delegate again skips the child updates and the notifications.
				if (excludeCondition == value)
				{
					return;
				}
				excludeCondition = value;

				System.Threading.Tasks.Parallel.ForEach(Children, type =>
				{
					type.ExcludeCondition = value;
				});

				// Lazy query: it is evaluated anew each time Types is read, against the condition
				// stored at that moment; a null condition excludes nothing.
				types = Children.Where(p => excludeCondition == null || !excludeCondition(p.TypeDescription));
				OnPropertyChanged(() => ExcludeCondition);
				// IsExcluded and Types both depend on the condition, so both are re-announced.
				OnPropertyChanged(() => IsExcluded);
				OnPropertyChanged(() => Types);
			}
		}
		public bool IsExcluded
		{
			get
			{
				// All is true on an empty sequence, so a namespace whose types were all filtered
				// out reports itself as excluded.
				return Types.All(p => p.IsExcluded);
			}
		}
		public bool IsExpanded
		{
			get
			{
				return this.isExpanded;
			}
			set
			{
				this.isExpanded = value;
				OnPropertyChanged(() => IsExpanded);
			}
		}
		public bool IsSelected
		{
			get
			{
				return this.isSelected;
			}
			set
			{
				this.isSelected = value;
				OnPropertyChanged(() => IsSelected);
			}
		}
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
				OnPropertyChanged(() => Name);
			}
		}
		public System.Collections.Generic.IEnumerable<TypeSelectorItemViewModel> Types
		{
			get
			{
				// Whitespace-only search text counts as no search.
				if (string.IsNullOrWhiteSpace(this.searchText))
				{
					return types;
				}
				// Evaluated on each read; the PLINQ filter is followed by OrderBy, so matches come
				// back in name order.
				return types.AsParallel().Where(a => a.IsMatch(searchText)).OrderBy(p => p.Name);
			}
		}
		#endregion

		#region Private Fields

		private readonly ICSharpTypeProvider _typeService;
		private Predicate<CustomTypeDefinition> excludeCondition;
		private bool isExpanded;
		private bool isSelected;
		private string name;
		private System.Collections.Generic.IEnumerable<TypeSelectorItemViewModel> types;
		private string searchText;
		/// <summary>
		/// The children of this namespace item.
		/// </summary>
		private readonly ObservableCollection<TypeSelectorItemViewModel> children;
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="NamespaceItemViewModel"/> class.
		/// </summary>
		/// <param name="typeService">
		/// The type service.
		/// </param>
		public NamespaceItemViewModel(ICSharpTypeProvider typeService, System.Linq.IGrouping<string, CustomTypeDefinition> namespaceItems)
		{
			this._typeService = typeService;

			this.name = namespaceItems.Key;
			this.children = new ObservableCollection<TypeSelectorItemViewModel>(namespaceItems.Select(a => new TypeSelectorItemViewModel(typeService, a)).OrderBy(p => p.Name));
			// Until ExcludeCondition is first set, types is the raw collection, so no exclusion
			// applies.
			this.types = this.Children;
		}

		#endregion

		public void ClearSearch()
		{
			this.searchText = null;
			// Bindings re-read Types, which now yields the unfiltered view.
			OnPropertyChanged(() => Types);
		}

		public bool IsMatch(string searchText)
		{
			// Stored before matching, even when the result is false, so Types stays filtered by
			// the last text tried.
			this.searchText = searchText;
			// Case-insensitive substring test: for a Name of "System.IO", the search "io" matches
			// here without checking any child.
			if (Name.IndexOf(searchText, StringComparison.InvariantCultureIgnoreCase) != -1)
			{
				return true;
			}

			// Otherwise the namespace matches if any child does.
			return System.Linq.ParallelEnumerable.AsParallel(Children).Any(a => a.IsMatch(searchText));
		}
	}
}
