/*
 * Wraps one type definition for a type-browser list and builds the strings shown and searched for
 * it: display name, full name, alias-aware resolved names and generic and array suffixes. Each
 * generic parameter gets its own view model whose selected type is itself an item of this class,
 * so resolved names are built recursively through the chosen arguments. Array state (a flag plus a
 * rank list) and the chosen generic arguments feed both the names and equality. Change
 * notifications keep bound views in step, and the alias and history lookups go through
 * TypeService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.ObjectModel;
using TypeSelectorHelpers = Cognex.Designer.IDE.Controls.Internal.TypeBrowser.TypeSelectorHelpers;

namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser
{
    /// <summary>
    /// Equality and hashing depend on the wrapped definition, the array state and the generic
    /// parameters, so two items for the same definition differ once their array or argument choices
    /// differ.
    /// </summary>
    public class TypeSelectorItemViewModel : NotifyObject
    {
        /// <summary>
        /// Caches only a positive history result; while false, the history is searched again on
        /// every read.
        /// </summary>
        private bool isPartOfHistory;
        private readonly List<GenericParameterViewModel> genericParameters;
        private readonly CustomTypeDefinition typeDescription;
        private int[] arrayDimension;
        /// <summary>
        /// Null means no type is excluded.
        /// </summary>
        private Predicate<CustomTypeDefinition> exludeCondition;
        private bool isArrayType;
        private bool isExcluded;
        private bool isSelected;
        /// <summary>
        /// Compares parameters by name only, for LoadGenericParameters; selected types are ignored.
        /// </summary>
        private readonly GenericParameterNameComparer equalityComparer = new GenericParameterNameComparer();
        private bool isExpanded;

        public TypeSelectorItemViewModel(CustomTypeDefinition typeDescription)
        {
            // Starts empty so ArrayDimension never returns null once IsArrayType is switched on.
            this.arrayDimension = new int[0];
            // The typeDescription argument is dereferenced here, so it must not be null.
            genericParameters = typeDescription.GenericParameters.Select(g =>
             {
                 var param = new GenericParameterViewModel(g);
                 // Changing any parameter's type can change whether this item is valid, so the
                 // change is forwarded as an IsValid notification.
                 param.TypeChanged += (a, b) => OnPropertyChanged("IsValid");
                 return param;
             }).ToList();
            this.typeDescription = typeDescription;
        }

        /// <summary>
        /// Returns true if all generic parameters are valid.
        /// </summary>
        public bool IsValid => genericParameters == null || genericParameters.All(a => a.IsValid);

        /// <summary>
        /// Gets the type description.
        /// </summary>
        public CustomTypeDefinition TypeDescription => this.typeDescription;

        /// <summary>
        /// Gets the namespace.
        /// </summary>
        public virtual string Namespace => this.typeDescription.Namespace;

        /// <summary>
        /// Gets the full name.
        /// </summary>
        public virtual string FullName
        {
            get
            {
                if (this.typeDescription.HasGenericParameters)
                {
                    // Generic types' full names have "`x"-like suffixes at the end, so we
                    // can't use the type description's full name property.
                    return this.Namespace + "." + this.Name;
                }

                return this.typeDescription.FullName;
            }
        }

        /// <summary>
        /// Gets the MSIL type name.
        /// </summary>
        public virtual string MSILCompliantTypeName => this.typeDescription.Name;

        /// <summary>
        /// Gets the name.
        /// </summary>
        public virtual string Name
        {
            get
            {
                // Generic definitions carry a backtick-and-count suffix in their name, so they go
                // through ResolveBrowseDisplayName; for example "Map`2" with parameters T and U
                // shows as "Map<T,U>".
                if (this.typeDescription.HasGenericParameters == false)
                {
                    return this.typeDescription.Name;
                }
                else
                {
                    return this.ResolveBrowseDisplayName(this.typeDescription);
                }
            }
        }

        /// <summary>
        /// Gets whether or not this is part of our history.
        /// </summary>
        public bool IsPartOfHistory
        {
            get
            {
                if (this.isPartOfHistory == true)
                {
                    return true;
                }

                // First looks for a non-generic history entry that resolves to this exact
                // definition instance, compared by reference.
                var historyType = TypeService.History.FirstOrDefault(t => t.GenericTypeArguments.Length == 0 && ReferenceEquals(TypeService.ResolveType(t), this.TypeDescription));
                this.isPartOfHistory = historyType != null;

                // Falls back to loading the .NET type only when its assembly is already loaded,
                // then checks the history for that type directly.
                if (!this.isPartOfHistory && TypeSelectorHelpers.IsAssemblyLoadedForType(this))
                {
                    try
                    {
                        this.isPartOfHistory = TypeService.History.Contains(TypeSelectorHelpers.GetDotNetType(this));
                    }
                    catch (TypeLoadException)
                    {
                        // A type that fails to load counts as not in history; the cache is left
                        // false, so the lookup is tried again on the next read.
                        return false;
                    }
                }

                return this.isPartOfHistory;
            }
        }

        /// <summary>
        /// Gets the assembly name where the type resolved.
        /// </summary>
        public virtual string AssemblyName => this.typeDescription.ModuleName;

        /// <summary>
        /// Gets a string that indicates that this is an interface, value type, or class.
        /// </summary>
        public InstanceDescription InstanceDescription
        {
            get
            {
                // Enums are checked before value types because every enum is also a value type and
                // would otherwise report ValueType.
                if (this.typeDescription.IsEnum == true)
                {
                    return InstanceDescription.Enum;
                }
                else if (this.typeDescription.IsValueType == true)
                {
                    return InstanceDescription.ValueType;
                }
                else if (this.typeDescription.IsClass == true)
                {
                    return InstanceDescription.RefType;
                }
                else if (this.typeDescription.IsInterface)
                {
                    return InstanceDescription.Interface;
                }
                else
                {
                    return InstanceDescription.None;
                }
            }
        }

        /// <summary>
        /// Gets an enumerable of the generic parameter's associated with this object.
        /// </summary>
        public IEnumerable<GenericParameterViewModel> GenericParameters
        {
            get
            {
                return this.genericParameters;
            }
        }

        public bool IsExpanded
        {
            // Unlike IsSelected, setting this raises no change notification.
            get { return this.isExpanded; }
            set
            {
                this.isExpanded = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not this object is selected.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                this.isSelected = value;
                this.OnPropertyChanged(() => this.IsSelected);
            }
        }

        /// <summary>
        /// Gets a whether or not this type is an array type.
        /// </summary>
        public bool IsArrayType
        {
            get
            {
                return this.isArrayType;
            }

            set
            {
                // The flag is stored before the check below because the ArrayDimension getter
                // returns an empty array while the flag is false.
                this.isArrayType = value;

                // Turning the array flag on with no usable rank forces a single-rank array, so {0}
                // or an empty list becomes {1}. A positive rank stored earlier is kept, so
                // switching back on restores it.
                if (this.isArrayType && (this.ArrayDimension.Length == 0 || this.ArrayDimension[0] < 1))
                {
                    this.arrayDimension = new int[] { 1 };
                }

                this.OnPropertyChanged("IsArrayType");
                this.OnPropertyChanged("ArrayDimension");
            }
        }

        public int FirstDimensionOfArray
        {
            get
            {
                // Falls back to 1 when there is no array or the stored first rank is below 1, so
                // bindings always see a rank of at least 1.
                if (this.ArrayDimension.Length > 0 && this.ArrayDimension[0] > 0)
                {
                    return this.ArrayDimension[0];
                }
                else
                {
                    return 1;
                }
            }

            set
            {
                // Replaces the whole list with a single entry, dropping any further jagged levels.
                this.ArrayDimension = new int[] { value };
                OnPropertyChanged(() => this.ArrayDimension);
                OnPropertyChanged(() => this.FirstDimensionOfArray);
            }
        }

        /// <summary>
        /// Gets or sets the array dimensions.
        /// </summary>
        public int[] ArrayDimension
        {
            get
            {
                // A rank list stored while the flag is off is hidden but kept, and it reappears
                // once IsArrayType is set again.
                if (!this.IsArrayType)
                {
                    return new int[0];
                }

                return this.arrayDimension;
            }

            set
            {
                // Stored as given, with no range check; entries below 1 add "[]" in
                // ResolveArrayDimension because its inner loop does not run.
                this.arrayDimension = value;
                this.OnPropertyChanged(() => ArrayDimension);
                this.OnPropertyChanged(() => FirstDimensionOfArray);
            }
        }

        /// <summary>
        /// Gets the name of the type, adjusted to what that type would be in our
        /// domain.
        /// </summary>
        public string ResolvedTypeName
        {
            get
            {
                return this.ResolveTypename(this.typeDescription);
            }
        }

        /// <summary>
        /// Gets the name of the type, without its alias, adjusted to what this type would be in our domain.
        /// </summary>
        public string NonAliassedTypeName
        {
            get
            {
                // Name without alias, then generic arguments, then array suffix; for example
                // "Map`2" with T set to an item resolving to "int" and a rank list {1} gives
                // "Map<int,U>[]".
                return this.GetTypeNameWithoutAlias(this.TypeDescription) + this.ResolveGenericArguments(this.TypeDescription) + this.ResolveArrayDimension();
            }
        }

        /// <summary>
        /// Gets whether or not this type has an alias.
        /// </summary>
        public bool IsAliased
        {
            get
            {
                // Despite its name, ResolveArrayDimension(CustomTypeDefinition) returns the
                // TypeService alias for the definition with the current array ranks, so this is
                // true when such an alias exists.
                var a = this.ResolveArrayDimension(this.TypeDescription);
                return !string.IsNullOrWhiteSpace(a);
            }
        }

        public bool IsBaseTypeAlased
        {
            get
            {
                // Unlike IsAliased, this asks for an alias of the definition alone, ignoring array
                // ranks.
                var typeAlias = TypeService.GetAliasFor(this.typeDescription);
                return !string.IsNullOrWhiteSpace(typeAlias);
            }
        }

        /// <summary>
        /// Resolves the type name using aliases from the system.
        /// </summary>
        public string ResolvedFullTypeName
        {
            get
            {
                // When an alias exists for the definition and its array ranks, that alias is
                // returned as is, without the namespace.
                var aliasedType = TypeService.GetAliasFor(this.typeDescription, this.ArrayDimension);
                if (string.IsNullOrWhiteSpace(aliasedType))
                {
                    return this.Namespace + "." + this.ResolvedTypeName;
                }
                else
                {
                    return aliasedType;
                }
            }
        }

        /// <summary>
        /// Gets a predicate that determines which types should not be included (AKA allowed) in the browser.
        /// </summary>
        public Predicate<CustomTypeDefinition> ExcludeCondition
        {
            get
            {
                return this.exludeCondition;
            }

            internal set
            {
                // Assigning the same delegate instance again does nothing, so IsExcluded is not
                // re-evaluated or re-notified.
                if (this.exludeCondition == value)
                {
                    return;
                }

                this.exludeCondition = value;
                this.OnPropertyChanged(() => this.ExcludeCondition);
                // The condition is evaluated once, when it is assigned; a null condition clears
                // the exclusion.
                this.IsExcluded = this.exludeCondition != null && this.exludeCondition(this.TypeDescription);
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not this type is excluded from the group.
        /// </summary>
        public bool IsExcluded
        {
            get
            {
                return this.isExcluded;
            }

            private set
            {
                this.isExcluded = value;
                this.OnPropertyChanged(() => this.IsExcluded);
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not this type is a generic type.
        /// </summary>
        public bool IsGeneric
        {
            get
            {
                return this.typeDescription.HasGenericParameters;
            }
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>Returns the hash code.</returns>
        public override int GetHashCode()
        {
            // Hashes only the definition, which stays consistent with Equals because equal items
            // always share an equal definition.
            if (this.typeDescription == null)
            {
                return 0;
            }

            return this.typeDescription.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            var other = obj as TypeSelectorItemViewModel;
            if (other != null)
            {
                // Overload resolution picks the protected Equals(TypeSelectorItemViewModel) here,
                // so this is not a recursive call.
                return this.Equals(other);
            }

            return false;
        }

        public void LoadGenericParameters(IEnumerable<GenericParameterViewModel> genericParams)
        {
            // The input must list the same number of parameters with the same names in the same
            // order; together these checks make sure the First lookup below finds a match for each
            // name.
            if (this.genericParameters.Count() != genericParams.Count())
            {
                throw new ArgumentException("Paramter mismatch.");
            }

            if (!this.genericParameters.SequenceEqual(genericParams, this.equalityComparer))
            {
                throw new ArgumentException("The generic type parameters in typeDescription do not match those in genericParameters.");
            }

            foreach (var generic in genericParams)
            {
                // When names repeat, the first parameter with that name receives the value.
                var found = this.genericParameters.First(p => p.ParameterName == generic.ParameterName);

                found.SelectedType = generic.SelectedType;
            }
        }

        internal bool IsMatch(string searchText)
        {
            // Matches case-insensitively against either the full name or the alias-aware resolved
            // name, so searching by an alias also finds the type.
            return this.FullName.IndexOf(searchText, StringComparison.InvariantCultureIgnoreCase) != -1
                 || this.ResolvedFullTypeName.IndexOf(searchText, StringComparison.InvariantCultureIgnoreCase) != -1;
        }

        internal void Validate()
        {
            // Only raises the notification; IsValid is computed fresh on each read.
            this.OnPropertyChanged(() => this.IsValid);
        }

        internal void Clear()
        {
            // Clears the array flag but keeps the stored ranks, which come back if the flag is set
            // again.
            this.IsArrayType = false;
            // Clearing every selected type makes the resolved names show parameter names again.
            this.genericParameters.ForEach(a => a.SelectedType = null);
        }

        internal void UpdateGenericParameterAtIndex(TypeSelectorItemViewModel resolvedGenericType, int i)
        {
            // The index follows the definition's parameter order, and an index out of range
            // throws.
            this.genericParameters[i].SelectedType = resolvedGenericType;
        }

        protected bool Equals(TypeSelectorItemViewModel other)
        {
            // The static object.Equals handles one or both definitions being null before calling
            // into either instance.
            bool typeDescriptionEqual = Equals(this.typeDescription, other.typeDescription);    // Extra null checking.
            if (!typeDescriptionEqual)
            {
                return false;
            }

            if (this.IsArrayType != other.IsArrayType)
            {
                return false;
            }

            // Ranks are compared only for array items, since non-array items always report an
            // empty list.
            if (this.IsArrayType && !this.ArrayDimension.SequenceEqual(other.ArrayDimension))
            {
                return false;
            }

            // Null and empty generic parameter lists are considered equal.
            if (this.GenericParameters != null && this.GenericParameters.Any())
            {
                // Parameter view models are compared in order with their own equality, not with
                // the name-only comparer.
                return this.GenericParameters.SequenceEqual(other.GenericParameters);
            }

            return other.GenericParameters == null || !other.GenericParameters.Any();
        }

        protected string ResolveTypename(CustomTypeDefinition typeDescription)
        {
            if (typeDescription != null)
            {
                // The alias, if one exists, takes the place of the plain name; the out flag
                // records which one was used.
                StringBuilder builder = new StringBuilder(this.GetTypeName(typeDescription, out bool isAliased));
                builder.Append(this.ResolveGenericArguments(typeDescription));

                // The array suffix is appended only when no alias was found; the alias lookup is
                // already given the current array ranks.
                if (isAliased == false)
                {
                    builder.Append(this.ResolveArrayDimension());
                }

                return builder.ToString();
            }

            // A null definition gives an empty name rather than an exception.
            return "";
        }

        protected string GetTypeName(CustomTypeDefinition td, out bool isAliased)
        {
            var alias = this.ResolveArrayDimension(td);
            if (!string.IsNullOrWhiteSpace(alias))
            {
                isAliased = true;
                return alias;
            }
            else
            {
                isAliased = false;
                return this.GetTypeNameWithoutAlias(td);
            }
        }

        protected string GetTypeNameWithoutAlias(CustomTypeDefinition td)
        {
            if (td.HasGenericParameters)
            {
                // Cuts the name at the backtick and parameter count, so "Map`2" with two
                // parameters becomes "Map".
                return td.Name.Substring(0, td.Name.IndexOf($"`{td.GenericParameters.Count().ToString()}", StringComparison.InvariantCultureIgnoreCase));
            }
            else
            {
                return td.Name;
            }
        }

        private string ResolveArrayDimension()
        {
            var builder = new StringBuilder();

            // Each entry is one jagged level, and its value is that level's rank, written as rank
            // minus one commas: {2} gives "[,]" and {1,3} gives "[][,,]".
            for (int i = 0; i < this.ArrayDimension.Length; i++)
            {
                builder.Append("[");
                for (int j = 0; j < this.ArrayDimension[i] - 1; j++)
                {
                    builder.Append(",");
                }

                builder.Append("]");
            }

            return builder.ToString();
        }

        private string ResolveGenericArguments(CustomTypeDefinition a)
        {
            var builder = new StringBuilder();
            if (!a.HasGenericParameters)
            {
                return builder.ToString();
            }

            try
            {
                var argsString = "";
                // Uses this item's own parameters, not those of the argument definition, so the
                // result follows whatever types are currently selected here.
                foreach (var param in this.genericParameters)
                {
                    // An unset parameter shows its own name, and a set one shows that item's
                    // resolved name, which resolves its own arguments in turn.
                    argsString += (param.SelectedType == null ? param.ParameterName : param.SelectedType.ResolvedTypeName);
                    argsString += ",";
                }

                // Removes the trailing comma: "T,int," becomes "<T,int>".
                argsString = $"<{argsString.Trim().Trim(',')}>";
                builder.Append(argsString);
            }
            catch (Exception)
            {
            }

            return builder.ToString();
        }

        private string ResolveArrayDimension(CustomTypeDefinition a)
        {
            return TypeService.GetAliasFor(a, this.ArrayDimension);
        }

        private string ResolveBrowseDisplayName(CustomTypeDefinition a)
        {
            // Always uses parameter names, never selected types, so the browse name stays fixed
            // while arguments are being chosen.
            string tail = string.Join(",", this.genericParameters.Select(g => g.ParameterName));
            string name = this.GetTypeNameWithoutAlias(a);

            return $"{name}<{tail}>";
        }

        public static bool operator ==(TypeSelectorItemViewModel left, TypeSelectorItemViewModel right)
        {
            // The static object.Equals makes two null operands equal and one null operand unequal
            // before calling the overridden Equals.
            return Equals(left, right);
        }

        public static bool operator !=(TypeSelectorItemViewModel left, TypeSelectorItemViewModel right)
        {
            return !Equals(left, right);
        }

        private class GenericParameterNameComparer : IEqualityComparer<GenericParameterViewModel>
        {
            public bool Equals(GenericParameterViewModel x, GenericParameterViewModel y)
            {
                return x.ParameterName == y.ParameterName;
            }

            public int GetHashCode(GenericParameterViewModel obj)
            {
                return obj.ParameterName.GetHashCode();
            }
        }
    }
}
