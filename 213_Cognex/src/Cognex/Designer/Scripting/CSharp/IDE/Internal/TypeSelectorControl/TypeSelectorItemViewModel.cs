/*
 * Wraps one type definition from an ICSharpTypeProvider as a selectable entry and builds its
 * display names from the definition, its aliases, the chosen generic type arguments and the array
 * brackets. Setting TypeDescription rebuilds one GenericParameterViewModel per generic parameter,
 * and each of them raises a ResolvedFullTypeName change through TypeChanged when its chosen type
 * changes. Names nest: a chosen argument contributes its own ResolvedTypeName, so generic
 * arguments that are themselves generic or array types render recursively. The ==, != and
 * object.Equals paths and the IEqualityComparer members compare only TypeDescription, while the
 * protected Equals(other) also compares array shape and generic parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using CustomTypeDefinition = Cognex.Designer.Scripting.CSharp.Internal.TypeProvider.CustomTypeDefinition;
using CustomGenericParameter = Cognex.Designer.Scripting.CSharp.Internal.TypeProvider.CustomGenericParameter;
using InstanceDescription = Cognex.Designer.Core.Internal.TypeLoader.InstanceDescription;
namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl
{
    public class TypeSelectorItemViewModel : NotifyObject, IEqualityComparer<TypeSelectorItemViewModel>
    {
        /// <summary>
        /// Matches generic parameters by ParameterName only, so LoadGenericParameters can check
        /// that an incoming list has the same parameters in the same order while ignoring their
        /// chosen types.
        /// </summary>
        private readonly TypeArgsComparer typeArgsComparer;
        /// <summary>
        /// Each element produces one bracket group with (value - 1) commas, so {2} renders as "[,]"
        /// and {1,3} as "[][,,]"; the getter hides it while IsArrayType is false.
        /// </summary>
        private int[] arrayDimension = new int[0];
        private Predicate<CustomTypeDefinition> excludeCondition;
        /// <summary>
        /// Caches a positive history lookup: once true, IsPartOfHistory returns true without
        /// searching the history again.
        /// </summary>
        private bool isPartOfHistory;
        private List<GenericParameterViewModel> genericParameters;
        private bool isArrayType;
        private bool isExcluded;
        private bool isSelected;
        private CustomTypeDefinition typeDescription;
        private bool isExpanded;
        private ICSharpTypeProvider typeService;
        /// <summary>
        /// TypeService has to be assigned before TypeDescription, because the TypeDescription
        /// setter creates GenericParameterViewModels that receive TypeService.
        /// </summary>
        public TypeSelectorItemViewModel(ICSharpTypeProvider typeService, CustomTypeDefinition typeDescription)
        {
            typeArgsComparer = new TypeArgsComparer();
            TypeService = typeService;
            TypeDescription = typeDescription;
        }

        public int[] ArrayDimension
        {
            get
            {
                if (!IsArrayType)
                {
                    // The stored dimensions are kept but hidden, so setting IsArrayType back to
                    // true brings back the earlier shape.
                    return new int[0];
                }
                return arrayDimension;
            }
            set
            {
                arrayDimension = value;
                OnPropertyChanged(() => FirstDimensionOfArray);
                OnPropertyChanged(() => ArrayDimension);
            }
        }

        public virtual string AssemblyName
        {
            get
            {
                return typeDescription.ModuleName;
            }
        }

        public Type DataType
        {
            get
            {
                return TypeSelectorHelpers.GetDotNetType(this);
            }
            set
            {
                // The resolved TypeDescription, array dimensions and chosen type arguments are
                // taken over; IsExcluded is not worked out again.
                TypeSelectorItemViewModel typeSelectorItemViewModel = TypeSelectorHelpers.ResolveType(value, TypeService);
                // This has to run before LoadGenericParameters, because assigning TypeDescription
                // rebuilds genericParameters and the count and name checks there run against the
                // new list.
                TypeDescription = typeSelectorItemViewModel.TypeDescription;
                ArrayDimension = typeSelectorItemViewModel.ArrayDimension;
                // Assigned after ArrayDimension: if the resolved item reports an array with no
                // usable first dimension, the IsArrayType setter seeds {1}.
                IsArrayType = typeSelectorItemViewModel.IsArrayType;
                LoadGenericParameters(typeSelectorItemViewModel.GenericParameters);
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
                // The predicate is evaluated only when a different delegate is assigned; assigning
                // null clears IsExcluded.
                if (excludeCondition == value)
                {
                    return;
                }
                excludeCondition = value;
                OnPropertyChanged(() => ExcludeCondition);
                IsExcluded = excludeCondition != null && excludeCondition(TypeDescription);
            }
        }

        public int FirstDimensionOfArray
        {
            get
            {
                // Falls back to 1 when there are no dimensions or the first one is zero or
                // negative, so readers never get a value below 1.
                if (ArrayDimension.Length != 0 && ArrayDimension[0] > 0)
                {
                    return ArrayDimension[0];
                }
                return 1;
            }
            set
            {
                // Replaces the whole dimension list with one entry, so any later dimensions are
                // dropped; for example 3 gives {3}, which renders as "[,,]".
                ArrayDimension = new int[] { value };
                OnPropertyChanged(() => ArrayDimension);
                OnPropertyChanged(() => FirstDimensionOfArray);
            }
        }

        public virtual string FullName
        {
            get
            {
                // Generic types use Namespace plus Name, where Name lists the parameter names, for
                // example "System.Collections.Generic" + "." + "List<T>", instead of the
                // definition's FullName.
                if (typeDescription.HasGenericParameters)
                {
                    return Namespace + "." + Name;
                }
                return typeDescription.FullName;
            }
        }

        public IEnumerable<GenericParameterViewModel> GenericParameters
        {
            get
            {
                return genericParameters;
            }
        }

        public InstanceDescription InstanceDescription
        {
            get
            {
                // Enum is tested first so it wins over the value-type test when both flags hold; a
                // definition that matches none of the flags reports Unknown.
                if (typeDescription.IsEnum)
                {
                    return InstanceDescription.Enum;
                }
                if (typeDescription.IsValueType)
                {
                    return InstanceDescription.ValueType;
                }
                if (typeDescription.IsClass)
                {
                    return InstanceDescription.Class;
                }
                if (typeDescription.IsInterface)
                {
                    return InstanceDescription.Interface;
                }
                return InstanceDescription.Unknown;
            }
        }

        public bool IsAliased
        {
            get
            {
                // Uses the current ArrayDimension when asking for the alias, unlike
                // IsBaseTypeAlased, which asks without dimensions.
                return !string.IsNullOrWhiteSpace(GetAlias(TypeDescription));
            }
        }

        public bool IsArrayType
        {
            get
            {
                return isArrayType;
            }
            set
            {
                isArrayType = value;
                // Writes the field directly to seed {1}, so the ArrayDimension notification is
                // raised explicitly below. Turning the flag off keeps the stored dimensions.
                if (isArrayType)
                {
                    if (ArrayDimension.Length == 0 || ArrayDimension[0] < 1)
                    {
                        arrayDimension = new int[] { 1 };
                    }
                }
                OnPropertyChanged("ArrayDimension");
                OnPropertyChanged("IsArrayType");
            }
        }

        public bool IsBaseTypeAlased
        {
            get
            {
                return !string.IsNullOrWhiteSpace(TypeService.GetAliasFor(typeDescription));
            }
        }

        public bool IsExcluded
        {
            get
            {
                return isExcluded;
            }
            private set
            {
                isExcluded = value;
                OnPropertyChanged(() => IsExcluded);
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
                // Raises no change notification.
                isExpanded = value;
            }
        }

        public bool IsGeneric
        {
            get
            {
                return typeDescription.HasGenericParameters;
            }
        }

        public bool IsPartOfHistory
        {
            get
            {
                if (isPartOfHistory)
                {
                    return true;
                }
                // First pass: history entries with generic type arguments are skipped, and the
                // others are compared by the definition the provider resolves for them.
                Type first = ((ITypeHistorySupport)TypeService).History.FirstOrDefault((Type t) =>
            {
                if (t.GenericTypeArguments.Length != 0)
                {
                    return false;
                }
                return TypeService.ResolveType(t) == TypeDescription;
            });
                isPartOfHistory = first != null;
                // The second lookup, by the exact .NET type, runs only when nothing was found and
                // IsAssemblyLoadedForType reports true.
                if (isPartOfHistory || !TypeSelectorHelpers.IsAssemblyLoadedForType(this))
                {
                    return isPartOfHistory;
                }
                try
                {
                    isPartOfHistory = ((ITypeHistorySupport)TypeService).History.Contains(TypeSelectorHelpers.GetDotNetType(this));
                }
                catch (TypeLoadException)
                {
                    // A type that cannot be loaded counts as not in history and leaves the cache
                    // unchanged.
                    return false;
                }
                return isPartOfHistory;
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

        public bool IsValid
        {
            get
            {
                // No parameter list, or an empty one (All over an empty list is true), counts as
                // valid; otherwise every parameter has to be valid.
                if (genericParameters == null)
                {
                    return true;
                }
                return genericParameters.All(delegate (GenericParameterViewModel p)
                {
                    return p.IsValid;
                });
            }
        }

        public virtual string MsilCompliantTypeName
        {
            get
            {
                return typeDescription.Name;
            }
        }

        public virtual string Name
        {
            get
            {
                // For generic types this lists parameter names rather than chosen types, for
                // example "Dictionary<TKey,TValue>".
                if (!typeDescription.HasGenericParameters)
                {
                    return typeDescription.Name;
                }
                return createFullName(typeDescription);
            }
        }

        public virtual string Namespace
        {
            get
            {
                return typeDescription.Namespace;
            }
        }

        public string NonAliassedTypeName
        {
            get
            {
                // Always skips the alias. For example, "List`1" with T unset and an array of rank
                // 1 gives "List<T>[]"; a chosen argument would appear by its own ResolvedTypeName.
                return GetTypeNameWithoutAlias(TypeDescription) + CreateGenericsString(TypeDescription) + CreateArrayString();
            }
        }

        public string ResolvedFullTypeName
        {
            get
            {
                // A non-blank alias is returned exactly as the provider gives it, with no
                // namespace; otherwise the namespace is prefixed to ResolvedTypeName.
                string aliasFor = TypeService.GetAliasFor(typeDescription, ArrayDimension);
                if (string.IsNullOrWhiteSpace(aliasFor))
                {
                    return Namespace + "." + ResolvedTypeName;
                }
                return aliasFor;
            }
        }

        public string ResolvedTypeName
        {
            get
            {
                return ResolveTypename(typeDescription);
            }
        }

        public CustomTypeDefinition TypeDescription
        {
            get
            {
                return typeDescription;
            }
            private set
            {
                typeDescription = value;
                // Earlier argument choices are dropped, and each new parameter view model
                // subscribes to TypeChanged through CreateGenericParameter.
                genericParameters = (from a in typeDescription.GenericParameters
                                     select CreateGenericParameter(a)).ToList();
            }
        }

        public ICSharpTypeProvider TypeService
        {
            get
            {
                return typeService;
            }
            set
            {
                typeService = value;
            }
        }

        public override bool Equals(object obj)
        {
            // Only TypeDescription is compared, so two items with the same definition but
            // different type arguments or array shapes are equal here.
            return AreEqual(this, obj as TypeSelectorItemViewModel);
        }

        public override int GetHashCode()
        {
            return ComputeHashCode(this);
        }

        public void LoadGenericParameters(IEnumerable<GenericParameterViewModel> genericParams)
        {
            // Three steps: the counts must match, then the names must match in order through
            // typeArgsComparer, and only then are the chosen types copied across.
            if (genericParameters.Count() != genericParams.Count())
            {
                throw new ArgumentException("TypeArguments length must match the constructed type");
            }
            if (!genericParameters.SequenceEqual(genericParams, typeArgsComparer))
            {
                throw new ArgumentException("TypeArguments input must match the list of type arguments.");
            }
            using (IEnumerator<GenericParameterViewModel> enumerator = genericParams.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    GenericParameterViewModel typeArg = enumerator.Current;
                    // Looks up the target by name; since the names already matched in order, this
                    // pairs each argument with the parameter at the same position.
                    genericParameters.First((GenericParameterViewModel p) => p.ParameterName == typeArg.ParameterName).SelectedType = typeArg.SelectedType;
                }
            }
        }

        public static bool operator ==(TypeSelectorItemViewModel left, TypeSelectorItemViewModel right)
        {
            return AreEqual(left, right);
        }

        public static bool operator !=(TypeSelectorItemViewModel left, TypeSelectorItemViewModel right)
        {
            return !AreEqual(left, right);
        }

        internal void Clear()
        {
            // Keeps the definition, hides the array shape without erasing it, and clears every
            // chosen type argument.
            IsArrayType = false;
            genericParameters.ForEach(delegate (GenericParameterViewModel p)
            {
                p.SelectedType = null;
            });
        }

        internal bool IsMatch(string searchText)
        {
            // A case-insensitive substring test on FullName first, then on ResolvedFullTypeName,
            // so text that appears only in an alias can still match.
            if (FullName.IndexOf(searchText, StringComparison.InvariantCultureIgnoreCase) != -1)
            {
                return true;
            }
            return ResolvedFullTypeName.IndexOf(searchText, StringComparison.InvariantCultureIgnoreCase) != -1;
        }

        internal void UpdateGenericParameterAtIndex(TypeSelectorItemViewModel resolvedGenericType, int i)
        {
            // Index i is not checked here; an index outside the list throws from the List<T>
            // indexer.
            genericParameters[i].SelectedType = resolvedGenericType;
        }

        internal void Validate()
        {
            // Only raises the IsValid notification so listeners read the value again.
            OnPropertyChanged(() => IsValid);
        }

        protected bool Equals(TypeSelectorItemViewModel other)
        {
            // A stricter comparison than AreEqual: dimensions count only when both are arrays, a
            // null parameter list and an empty one are treated alike, and parameters are compared
            // with their own Equals.
            if (!object.Equals(typeDescription, other.typeDescription))
            {
                return false;
            }
            if (IsArrayType != other.IsArrayType)
            {
                return false;
            }
            if (IsArrayType && !ArrayDimension.SequenceEqual(other.ArrayDimension))
            {
                return false;
            }
            if (GenericParameters == null || !GenericParameters.Any())
            {
                return other.GenericParameters == null || !other.GenericParameters.Any();
            }
            return GenericParameters.SequenceEqual(other.GenericParameters);
        }

        protected string GetTypeName(CustomTypeDefinition td, out bool isAliased)
        {
            isAliased = false;
            string alias = GetAlias(td);
            if (string.IsNullOrWhiteSpace(alias))
            {
                return GetTypeNameWithoutAlias(td);
            }
            isAliased = true;
            return alias;
        }

        protected string GetTypeNameWithoutAlias(CustomTypeDefinition td)
        {
            // Strips the arity suffix from generic names, for example "Dictionary`2" becomes
            // "Dictionary"; non-generic names stay unchanged.
            if (td.HasGenericParameters && td.Name.Contains('`'))
            {
                return td.Name.Substring(0, td.Name.IndexOf("`", StringComparison.InvariantCultureIgnoreCase));
            }
            return td.Name;
        }

        protected string ResolveTypename(CustomTypeDefinition typeDescription)
        {
            if (typeDescription == null)
            {
                return "";
            }
            // The alias was requested with ArrayDimension, so array brackets are not appended on
            // the alias path; generic arguments are still appended.
            StringBuilder stringBuilder = new StringBuilder(GetTypeName(typeDescription, out bool isAliased));
            string text = CreateGenericsString(typeDescription);
            stringBuilder.Append(text);
            if (isAliased)
            {
                return stringBuilder.ToString();
            }
            string value = CreateArrayString();
            stringBuilder.Append(value);
            return stringBuilder.ToString();
        }

        private string createFullName(CustomTypeDefinition a)
        {
            // Takes parameter names from genericParameters, the list built for the current
            // TypeDescription, not from the definition passed in.
            return GetTypeNameWithoutAlias(a) + "<" + string.Join(",", from g in genericParameters
                                                                      select g.ParameterName) + ">";
        }

        private string GetAlias(CustomTypeDefinition a)
        {
            // Passes ArrayDimension, which is empty when the item is not an array, so the alias
            // can depend on the array shape.
            return TypeService.GetAliasFor(a, ArrayDimension);
        }

        private string CreateArrayString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            if (!IsArrayType)
            {
                return stringBuilder.ToString();
            }
            if (ArrayDimension.Length == 0)
            {
                return stringBuilder.ToString();
            }
            // For example, {1} gives "[]", {2} gives "[,]", and {1,3} gives "[][,,]"; any value of
            // 1 or less adds no commas.
            for (int i = 0; i < ArrayDimension.Length; i++)
            {
                stringBuilder.Append('[');
                for (int j = 0; j < ArrayDimension[i] - 1; j++)
                {
                    stringBuilder.Append(',');
                }
                stringBuilder.Append(']');
            }
            return stringBuilder.ToString();
        }

        private string CreateGenericsString(CustomTypeDefinition a)
        {
            StringBuilder stringBuilder = new StringBuilder();
            if (!a.HasGenericParameters)
            {
                return stringBuilder.ToString();
            }
            try
            {
                string text = "";
                foreach (GenericParameterViewModel parameter in genericParameters)
                {
                    // Recurses into the chosen type's ResolvedTypeName and falls back to the
                    // parameter name. For example, Dictionary`2 with only TKey chosen as a type
                    // named String gives "String,TValue," before the trailing comma is trimmed.
                    text = text + ((parameter.SelectedType != null) ? parameter.SelectedType.ResolvedTypeName : parameter.ParameterName) + ",";
                }
                text = "<" + text.Trim().Trim(',') + ">";
                stringBuilder.Append(text);
                return stringBuilder.ToString();
            }
            catch (Exception)
            {
                return stringBuilder.ToString();
            }
        }

        public bool Equals(TypeSelectorItemViewModel x, TypeSelectorItemViewModel y)
        {
            return AreEqual(x, y);
        }

        public int GetHashCode(TypeSelectorItemViewModel obj)
        {
            return ComputeHashCode(obj);
        }

        private static bool AreEqual(TypeSelectorItemViewModel x, TypeSelectorItemViewModel y)
        {
            // Reference checks come first, so two nulls are equal and one null is not; otherwise
            // the TypeDescriptions are compared.
            if (ReferenceEquals(x, y))
            {
                return true;
            }
            if (ReferenceEquals(x, null))
            {
                return false;
            }
            if (ReferenceEquals(y, null))
            {
                return false;
            }
            return x.TypeDescription.Equals(y.TypeDescription);
        }

        private static int ComputeHashCode(TypeSelectorItemViewModel a)
        {
            // Hashes only the definition, with 0 when it is null, which matches AreEqual comparing
            // only TypeDescription.
            return a.typeDescription?.GetHashCode() ?? 0;
        }

        private GenericParameterViewModel CreateGenericParameter(CustomGenericParameter parameter)
        {
            GenericParameterViewModel viewModel = new GenericParameterViewModel(parameter, TypeService);
            // Ties each parameter's TypeChanged to this item, so choosing an argument refreshes
            // ResolvedFullTypeName.
            viewModel.TypeChanged += OnGenericParameterTypeChanged;
            return viewModel;
        }

        private void OnGenericParameterTypeChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("ResolvedFullTypeName");
        }

        private class TypeArgsComparer : IEqualityComparer<GenericParameterViewModel>
        {
            /// <summary>
            /// Chosen types are ignored, so two lists with the same names in the same order compare
            /// equal.
            /// </summary>
            public bool Equals(GenericParameterViewModel a, GenericParameterViewModel b)
            {
                return a.ParameterName == b.ParameterName;
            }

            public int GetHashCode(GenericParameterViewModel a)
            {
                return a.ParameterName.GetHashCode();
            }
        }
    }
}
