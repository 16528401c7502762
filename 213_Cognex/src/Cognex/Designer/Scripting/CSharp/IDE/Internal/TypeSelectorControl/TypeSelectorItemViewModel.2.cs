/*
 * Represents one type entry in a type selector. It wraps a CustomTypeDefinition together with
 * array dimensions and a per-generic-parameter selection, and builds display names from them
 * through the type provider's alias lookup. Setting TypeDescription rebuilds the generic parameter
 * list, and each parameter's TypeChanged re-raises a ResolvedTypeName notification.
 * ResolveTypename composes names from the base name (an alias, or the name with its backtick arity
 * stripped), a generic argument list and an array suffix. The == operator and the
 * IEqualityComparer members compare only the type description. The constructor sets TypeService
 * before TypeDescription because the generic parameter view models are created with the provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl {
	// Visual representation of various types inside the type selector..
	public class TypeSelectorItemViewModel : NotifyObject,IEqualityComparer<TypeSelectorItemViewModel> {
		/// <summary>
		/// Matches generic parameters by ParameterName alone; LoadGenericParameters uses it to
		/// check that two parameter lists line up.
		/// </summary>
		readonly GenericParameterEqualityComparer genericParameterEqualityComparer = new GenericParameterEqualityComparer();

		/// <summary>
		/// Each entry is the rank of one array level, so {2, 1} renders as "[,][]".
		/// </summary>
		int[] arrayDimension = new int[] { };

		Predicate<CustomTypeDefinition> excludeCondition;
		List<GenericParameterViewModel> genericParameters;
		bool isArrayType;
		bool isExcluded;
		bool isSelected;
		CustomTypeDefinition typeDescription;
		bool isExpanded;
		ICSharpTypeProvider typeService;

		public TypeSelectorItemViewModel(ICSharpTypeProvider typeService, CustomTypeDefinition typeDescription) {
			TypeService = typeService;
			TypeDescription = typeDescription;
		}

		public int[] ArrayDimension {
			get {
				// The stored dimensions survive while IsArrayType is false, but names and alias
				// lookups then see no dimensions.
				return IsArrayType ? arrayDimension : new int[] { };
			}
			set {
				arrayDimension = value;
				OnPropertyChanged(() => ArrayDimension);
				OnPropertyChanged(() => FirstDimensionOfArray);
			}
		}

		public virtual string AssemblyName {
			get { return typeDescription.ModuleName; }
		}
		public Type DataType {
			get {
				// resolve the type to the correct TypeDefinition....
				return TypeSelectorHelpers.GetDotNetType(this);
			}
			set {
				// The resolved item's type description, array and generic selections are copied.
				var resolvedType = (TypeSelectorItemViewModel)TypeSelectorHelpers.ResolveType(value, TypeService);
				TypeDescription = resolvedType.TypeDescription;
				ArrayDimension = resolvedType.ArrayDimension;
				IsArrayType = resolvedType.IsArrayType;
				LoadGenericParameters(resolvedType.GenericParameters);
			}
		}

		public Predicate<CustomTypeDefinition> ExcludeCondition {
			get { return excludeCondition; }
			set {
				// Delegate equality lets an identical predicate skip the exclusion re-evaluation.
				// A null predicate makes the item not excluded.
				if (excludeCondition == value) return;
				excludeCondition = value;
				OnPropertyChanged(() => ExcludeCondition);
		  IsExcluded = excludeCondition != null && excludeCondition(TypeDescription);
			}
		}

		/// <summary>
		/// Falls back to 1 when there are no dimensions or the first is zero or negative, e.g. {0}
		/// gives 1. The setter replaces the whole array with one level, dropping any further
		/// levels.
		/// </summary>
		public int FirstDimensionOfArray {
			get {
				if (ArrayDimension.Length == 0)
					return 1;
				return (ArrayDimension[0] > 0) ? ArrayDimension[0] : 1;
			}
			set {
				ArrayDimension = new int[] { value };
				OnPropertyChanged(() => ArrayDimension);
				OnPropertyChanged(() => FirstDimensionOfArray);
			}
		}

		public virtual string FullName {
			get {
				// For generic types Name carries the parameter names, e.g.
				// "System.Collections.Generic.List<T>" rather than the backtick metadata name.
				return TypeDescription.HasGenericParameters ? Namespace + "." + Name : TypeDescription.FullName;
			}
		}

		public IEnumerable<GenericParameterViewModel> GenericParameters {
			get { return genericParameters; }
		}

		public InstanceDescription InstanceDescription {
			get {
				// Enums are checked first because they also report IsValueType, and structs are
				// checked before classes.
				if (TypeDescription.IsEnum)
					return InstanceDescription.Enum;
				if (TypeDescription.IsValueType)
					return InstanceDescription.Struct;

				if (TypeDescription.IsClass) {
					return InstanceDescription.Class;
				}

				if (TypeDescription.IsInterface)
					return InstanceDescription.Interface;

				return InstanceDescription.Unknown;
			}
		}

		public bool IsAliased {
			get { return !string.IsNullOrWhiteSpace(GetAlias(TypeDescription)); }
		}

		public bool IsArrayType {
			get { return isArrayType; }

			set {
				isArrayType = value;
				// Setting true with empty dimensions or a first rank below 1 writes {1} straight
				// to the field. Setting false keeps the stored dimensions.
				if (isArrayType) {
					if ((ArrayDimension.Length == 0) || (ArrayDimension[0] < 1)) {
						arrayDimension = new int[1] { 1 };
					}
				}
				base.OnPropertyChanged("ArrayDimension");
				base.OnPropertyChanged("IsArrayType");
			}
		}

		public bool IsBaseTypeAlased {
			get { return !string.IsNullOrWhiteSpace(TypeService.GetAliasFor(TypeDescription)); }
		}

		public bool IsExcluded {
			get { return isExcluded; }
			private set {
				isExcluded = value;
				OnPropertyChanged(() => IsExcluded);
			}
		}

		public bool IsExpanded {
			get { return isExpanded; }
			set {
				isExpanded = value;
			}
		}

		public bool IsGeneric {
			get { return TypeDescription.HasGenericParameters; }
		}

		public bool IsPartOfHistory {
			get {
				// Only a true result is cached; a false result is recomputed on every read.
				if (isPartOfHistory)
					return true;

				// try by TypeDesciption... 
				var type
					= ((ITypeHistorySupport)TypeService).History.FirstOrDefault(h => h.GenericTypeArguments.Length == 0 && TypeService.ResolveType(h) == this.TypeDescription);

				isPartOfHistory = (type != null);

				// The .NET type is compared only when its assembly is loaded. A TypeLoadException
				// from that lookup yields false without caching.
				if (!isPartOfHistory && TypeSelectorHelpers.IsAssemblyLoadedForType(this)) {
					try {
						isPartOfHistory = ((ITypeHistorySupport)TypeService).History.Contains(TypeSelectorHelpers.GetDotNetType(this));
					} catch (TypeLoadException) {
						return false;
					}
				}

				return isPartOfHistory;
			}
		}
		bool isPartOfHistory;

		public bool IsSelected {
			get { return isSelected; }
			set {
				isSelected = value;
				OnPropertyChanged(() => IsSelected);
			}
		}

		public bool IsValid {
			get {
				// IsValid is true when there is no parameter list or every parameter is valid.
				// Validate only raises the change notification.
				return genericParameters == null || genericParameters.All(p => p.IsValid) ? true : false;
			}
		}

		public virtual string MsilCompliantTypeName {
			get { return typeDescription.Name; }
		}

		public virtual string Name {
			// For "List`1" with parameter T this gives "List<T>", using parameter names rather
			// than the selected types.
			get { return this.TypeDescription.HasGenericParameters ? GetTypeNameWithoutAlias(this.TypeDescription) + "<" + string.Join(", ", genericParameters.Select(g => g.ParameterName)) + ">" : this.TypeDescription.Name; }
		}

		public virtual string Namespace {
			get { return TypeDescription.Namespace; }
		}

		public string NonAliassedTypeName {
			// Unlike ResolvedTypeName, this never substitutes an alias and always appends the
			// array suffix.
			get { return GetTypeNameWithoutAlias(TypeDescription) + GenericParameterTypeNamePrefix(TypeDescription) + ArrayDimensionSuffix(); }
		}

		public string ResolvedFullTypeName {
			get {
				// The alias lookup includes ArrayDimension. When an alias is found it is returned
				// without the namespace.
				var alias = TypeService.GetAliasFor(TypeDescription, ArrayDimension);
				if (!string.IsNullOrWhiteSpace(alias)) {
					return alias;
				}
				return Namespace + "." + ResolvedTypeName;
			}
		}

		public string ResolvedTypeName {
			get {
				return ResolveTypename(TypeDescription);
			}
		}

		public CustomTypeDefinition TypeDescription {
			get { return typeDescription; }
			private set {
				typeDescription = value;
				// The list is rebuilt on every assignment, so previous generic selections are
				// discarded.
				genericParameters = value.GenericParameters.Select(a => {
					var t = new GenericParameterViewModel(a, TypeService);
					t.TypeChanged += (o, ea) => base.OnPropertyChanged("ResolvedTypeName");
					return t;
				}).ToList(); ;
			}
		}

		public ICSharpTypeProvider TypeService {
			get { return typeService; }
			set {
				typeService = value;
			}
		}

		public override bool Equals(object obj) {
			// Compares only TypeDescription, which matches GetHashCode hashing typeDescription
			// alone.
			return this == (obj as TypeSelectorItemViewModel);
		}

		public override int GetHashCode() {
			return typeDescription != null ? typeDescription.GetHashCode() : 0;
		}

		/// <summary>
		/// Throws ArgumentException unless both lists have the same count and the same parameter
		/// names in the same order. It then copies each SelectedType across by name.
		/// </summary>
		public void LoadGenericParameters(IEnumerable<GenericParameterViewModel> genericParams) {
			if (genericParameters.Count() != genericParams.Count()) {
				throw new ArgumentException("Number of generic parameters dont match.");
			}
			if (!genericParameters.SequenceEqual(genericParams, genericParameterEqualityComparer)) {
				throw new ArgumentException("Parameter name changed. Try creating a new TypeSelectorItemViewModel.");
			}
			foreach (var param in genericParams) {
				genericParameters.First(p => p.ParameterName == param.ParameterName).SelectedType = param.SelectedType;
			}
		}

		public static bool operator ==(TypeSelectorItemViewModel left, TypeSelectorItemViewModel right) {
			if (ReferenceEquals(left, right))
				return true;

			if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
				return false;

			return left.TypeDescription.Equals(right.TypeDescription);
		}

		public static bool operator !=(TypeSelectorItemViewModel left, TypeSelectorItemViewModel right) {
			return !(left == right);
		}

		internal void Clear() {
			// The array dimensions stay stored but hidden, and every generic selection is cleared.
			IsArrayType = false;
			genericParameters.ForEach(p => p.SelectedType = null);
		}

		/// <summary>
		/// Case-insensitive substring search over the full name and the alias or resolved name, so
		/// searching "int" can match through an alias.
		/// </summary>
		internal bool IsMatch(string searchText) {
			if (FullName.IndexOf(searchText, StringComparison.InvariantCultureIgnoreCase) != -1)
				return true;
			if (ResolvedFullTypeName.IndexOf(searchText, StringComparison.InvariantCultureIgnoreCase) != -1)
				return true;
			return false;
		}

		internal void UpdateGenericParameterAtIndex(TypeSelectorItemViewModel resolvedGenericType, int i) {
			genericParameters[i].SelectedType = resolvedGenericType;
		}

		internal void Validate() {
			OnPropertyChanged(() => IsValid);
		}

		/// <summary>
		/// Stricter than ==: array state, dimensions and generic parameters must also match. Null
		/// and empty parameter lists count as equal.
		/// </summary>
		protected bool Equals(TypeSelectorItemViewModel other) {
			if (!object.Equals(typeDescription, other.typeDescription))
				return false;

			if (IsArrayType != other.IsArrayType)
				return false;

			if (IsArrayType && !ArrayDimension.SequenceEqual(other.ArrayDimension))
				return false;

			if (GenericParameters == null || !GenericParameters.Any()) {
				if (other.GenericParameters == null || !other.GenericParameters.Any())
					return true;
				return false;
			}

			// Relies on the default equality of the parameter view models.
			return GenericParameters.SequenceEqual(other.GenericParameters);
		}

		protected string GetTypeName(CustomTypeDefinition td, out bool isAliased) {
			isAliased = false;
			var alias = GetAlias(td);
			if(!string.IsNullOrWhiteSpace(alias)) {
				isAliased = true;
				return alias;
			}
			return GetTypeNameWithoutAlias(td);
		}

		protected string GetTypeNameWithoutAlias(CustomTypeDefinition td) {
			// Strips the arity suffix, e.g. "List`1" becomes "List"; non-generic names are
			// returned unchanged.
			if(td.HasGenericParameters && td.Name.Contains('`')) {
				return td.Name.Substring(0, td.Name.IndexOf("`", StringComparison.InvariantCultureIgnoreCase));
			}
			return td.Name;
		}

		protected string ResolveTypename(CustomTypeDefinition typeDescription) {
			if(typeDescription == null) return "";
			bool isAliased;
			StringBuilder builder = new StringBuilder(GetTypeName(typeDescription, out isAliased));
			builder.Append(GenericParameterTypeNamePrefix(typeDescription));
			// When an alias was found the array suffix is not appended, but the generic argument
			// list still is.
			if(!isAliased) {
				builder.Append(ArrayDimensionSuffix());
			}
			return builder.ToString();
		}

		private string GetAlias(CustomTypeDefinition td) {
			return TypeService.GetAliasFor(td, ArrayDimension);
		}

		/// <summary>
		/// Rank 3 gives "[,,]" and {1, 2} gives "[][,]"; a rank of 0 or below still gives "[]"
		/// because the inner loop does not run.
		/// </summary>
		private string ArrayDimensionSuffix() {
			StringBuilder arrayDimensionString = new StringBuilder();

			if(IsArrayType) {
				for(int currentDimension = 0; currentDimension < ArrayDimension.Length; currentDimension++) {
					arrayDimensionString.Append('[');
					for(int currentRank = 0; currentRank < ArrayDimension[currentDimension] - 1; currentRank++) {
						arrayDimensionString.Append(',');
					}
					arrayDimensionString.Append(']');
				}
			}
			return arrayDimensionString.ToString();
		}

		/// <summary>
		/// Each argument is the selected type's ResolvedTypeName or, if nothing is selected, the
		/// parameter name. Any exception while building the list yields an empty string.
		/// </summary>
		private string GenericParameterTypeNamePrefix(CustomTypeDefinition td) {
			StringBuilder m = new StringBuilder();
			if(td.HasGenericParameters) {
				try {
					string ns = "";
					foreach(var param in genericParameters) {
						if(param.SelectedType == null) {
							ns = ns + param.ParameterName; ;
						} else {
							ns = ns + param.SelectedType.ResolvedTypeName;
						}
						ns = ns + " , ";
					}
					// For one parameter whose selection resolves to "Foo", ns is "Foo , ". Trim
					// gives "Foo ,", trimming commas gives "Foo", and the result is "<Foo>".
					ns = "<" + ns.Trim().Trim(new char[] { ',' }) + ">";
					m.Append(ns);
				} catch (Exception) {
				}
			}
			return m.ToString();
		}

		#region IEqualityComparer implementation

		public bool Equals(TypeSelectorItemViewModel x, TypeSelectorItemViewModel y) {
			return x == y;
		}

		public int GetHashCode(TypeSelectorItemViewModel obj) {
			// Null-safe hash consistent with ==, which compares only type descriptions.
			return obj.typeDescription?.GetHashCode() ?? 0;
		}

		#endregion

		private class GenericParameterEqualityComparer : IEqualityComparer<GenericParameterViewModel> {
			public bool Equals(GenericParameterViewModel x, GenericParameterViewModel y) {
				return x.ParameterName == y.ParameterName;
			}

			public int GetHashCode(GenericParameterViewModel obj) {
				return obj.ParameterName.GetHashCode();
			}
		}
	}
}
