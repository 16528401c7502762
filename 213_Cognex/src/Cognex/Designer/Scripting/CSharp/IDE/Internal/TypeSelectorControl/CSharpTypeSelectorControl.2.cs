/*
 * Lets the user choose a .NET type from a searchable combo box, whose candidates come from a
 * pinned short list, the provider's type history, locally predefined types and all registered
 * types. Setting SearchText builds a TypeSearchDescriptor, which Types uses to filter and rank
 * candidates, and the change is announced through PropertyChanged. Choosing a SelectedType records
 * it in history, syncs the combo text and converts it into SelectedValue. Setting SelectedValue
 * goes back through UpdateType to resolve a SelectedType. ExcludeCondition narrows the registered,
 * pinned and predefined lists and can clear a selection it now excludes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.IDE.Controls.Internal.TypeBrowser;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl;

public partial class CSharpTypeSelectorControl : TypeSelectorBase, System.ComponentModel.INotifyPropertyChanged
{
    /// <summary>
    /// Built once in the constructor from the provider's registered types; the unfiltered source
    /// from which filteredAllCustomTypes is recomputed whenever ExcludeCondition changes.
    /// </summary>
    private readonly List<TypeSelectorItemViewModel> allCustomTypes;

    /// <summary>
    /// Identifies the <see cref="SelectedType" /> dependency property.
    /// </summary>
    internal static readonly DependencyProperty SelectedTypeProperty =
        DependencyProperty.Register(nameof(SelectedType), typeof(TypeSelectorItemViewModel), typeof(CSharpTypeSelectorControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                FilteringPropertyChangedCallback));

    /// <summary>
    /// Identifies the <see cref="SearchText"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty SearchTextProperty =
        DependencyProperty.Register("SearchText", typeof(string), typeof(CSharpTypeSelectorControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                SearchTextPropertyChangedCallback));

    /// <summary>
    /// Identifies the <see cref="ExcludeCondition"/>
    /// dependency property.
    /// </summary>
    public static readonly DependencyProperty ExcludeConditionProperty =
        DependencyProperty.Register(nameof(ExcludeCondition), typeof(Predicate<CustomTypeDefinition>), typeof(CSharpTypeSelectorControl),
            new PropertyMetadata(null, ExcludeConditionChanged));

    /// <summary>
    /// Identifies the <see cref="SelectedValue"/>
    /// dependency property.
    /// </summary>
    public static readonly DependencyProperty SelectedValueProperty =
        DependencyProperty.Register(nameof(SelectedValue), typeof(Type), typeof(CSharpTypeSelectorControl),
            new PropertyMetadata(null, SelectedValuePropertyChanged));

    /// <summary>
    /// Identifies the <see cref="AllowedSearchMode"/>
    /// dependency property.
    /// </summary>
    public static readonly DependencyProperty AllowedSearchModeProperty =
        DependencyProperty.Register(nameof(AllowedSearchMode), typeof(SearchMode), typeof(CSharpTypeSelectorControl),
            new PropertyMetadata(SearchMode.NotDefined));

    /// <summary>
    /// Identifies the <see cref="ShowTypeRelatedInfo"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowTypeRelatedInfoProperty =
        DependencyProperty.Register(nameof(ShowTypeRelatedInfo), typeof(bool), typeof(CSharpTypeSelectorControl),
            new PropertyMetadata(true));

    /// <summary>
    /// Identifies the <see cref="HighlightHistory"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty HighlightHistoryProperty =
        DependencyProperty.Register(nameof(HighlightHistory), typeof(bool), typeof(CSharpTypeSelectorControl),
            new PropertyMetadata(true, HighlightHistoryChagedCallback));

    /// <summary>
    /// Identifies the <see cref="HighlightAllowedInternal"/> read-only
    /// dependency property.
    /// </summary>
    internal static readonly DependencyPropertyKey HighlightAllowedInternalPropertyKey =
        DependencyProperty.RegisterReadOnly("HighlightAllowedInternal", typeof(bool), typeof(CSharpTypeSelectorControl),
            new PropertyMetadata(true));

    /// <summary>
    /// When Owner is a ComplexTypeSearch, a new selection is neither added to history nor converted
    /// into SelectedValue.
    /// </summary>
    public static readonly DependencyProperty OwnerProperty =
        DependencyProperty.Register(nameof(Owner), typeof(DependencyObject), typeof(CSharpTypeSelectorControl),
            new PropertyMetadata(default(DependencyObject)));

    /// <summary>
    /// Set only when the drop-down opens after a mouse press; while true, the focus handlers leave
    /// the search text and drop-down state alone.
    /// </summary>
    private bool isDropDownOpen;
    private bool isMouseDown;
    /// <summary>
    /// Registered items that pass ExcludeCondition; starts as a parallel query over all of them and
    /// is a lazy query, re-evaluated on each enumeration.
    /// </summary>
    private IEnumerable<TypeSelectorItemViewModel> filteredAllCustomTypes;
    private ICommand openComplexEditor;
    /// <summary>
    /// Stays null until RegisterLocallyDefinedTypes runs; while null, no predefined items are
    /// offered.
    /// </summary>
    private List<TypeSelectorItemViewModel> localDefinedTypes;
    /// <summary>
    /// Null whenever SearchText is null, empty or whitespace, which makes Types return every
    /// candidate unfiltered.
    /// </summary>
    private TypeSearchDescriptor searchDescriptor;
    private ICSharpTypeProvider typeService;
    /// <summary>
    /// Zero or negative means the in-place result list is capped at 50.
    /// </summary>
    private int maxSearchResult;

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    public SearchMode AllowedSearchMode
    {
        get => (SearchMode)GetValue(AllowedSearchModeProperty);

        set => SetValue(AllowedSearchModeProperty, value);
    }

    /// <summary>
    /// Gets or sets a condition based on which specific type names will be excluded.
    /// </summary>
    public Predicate<CustomTypeDefinition> ExcludeCondition
    {
        get => (Predicate<CustomTypeDefinition>)GetValue(ExcludeConditionProperty);
        set => SetValue(ExcludeConditionProperty, value);
    }

    /// <summary>
    /// Gets a boolean indicator whether current <see cref="TypeSearchDescriptor"/> allows to highlight
    /// particular <see cref="TypeSelectorItemViewModel"/> from the history list.
    /// </summary>
    public bool HighlightAllowedInternal
    {
        get => (bool)GetValue(HighlightAllowedInternalPropertyKey.DependencyProperty);
        protected set => SetValue(HighlightAllowedInternalPropertyKey, value);
    }

    /// <summary>
    /// Gets or sets a boolean value indicating whether the auto suggestion box should
    /// highlight item from the history list which is currently selected.
    /// </summary>
    public bool HighlightHistory
    {
        get => (bool)GetValue(HighlightHistoryProperty);
        set => SetValue(HighlightHistoryProperty, value);
    }

    public int MaxSearchResult
    {
        get => maxSearchResult;
        set => maxSearchResult = value;
    }

    /// <summary>
    /// Created lazily on first access and reused afterwards.
    /// </summary>
    public ICommand OpenComplexEditor =>
        openComplexEditor ??= new RelayCommand(AddComplexType);

    public DependencyObject Owner
    {
        get => (DependencyObject)GetValue(OwnerProperty);
        set => SetValue(OwnerProperty, value);
    }

    public SearchMode SearchMode
    {
        get
        {
            // Without an active search this falls back to TypeSearch when AllowedSearchMode
            // includes that flag, otherwise to IncludeNamespace.
            if (searchDescriptor == null || string.IsNullOrWhiteSpace(SearchText))
                return AllowedSearchMode.HasFlag(SearchMode.TypeSearch) ? SearchMode.TypeSearch : SearchMode.IncludeNamespace;

            return searchDescriptor.SearchMode;
        }
    }

    public string SearchText
    {
        get => (string)GetValue(SearchTextProperty);
        set => SetValue(SearchTextProperty, value);
    }

    public Type SelectedValue
    {
        get => (Type)GetValue(SelectedValueProperty);
        set => SetValue(SelectedValueProperty, value);
    }

    /// <summary>
    /// Gets or sets a boolean value indicating whether the control should display console warnings
    /// which are relevant to currently specified type.
    /// </summary>
    public bool ShowTypeRelatedInfo
    {
        get => (bool)GetValue(ShowTypeRelatedInfoProperty);
        set => SetValue(ShowTypeRelatedInfoProperty, value);
    }

    /// <summary>
    /// Gets filtered list of all available types based on <see cref="SearchText" /> property and type filter.
    /// </summary>
    public IEnumerable<TypeSelectorItemViewModel> Types
    {
        get
        {
            IEnumerable<TypeSelectorItemViewModel> filteredTypes = null;
            // Pinned types are offered only when there is no search text or the view mode is
            // exactly Pin, not merely when the Pin flag is included.
            if (searchDescriptor == null || ResultViewMode == ResultViewMode.Pin)
            {
                filteredTypes = GetMatchingWrappedRuntimeTypes();
            }

            // filteredTypes is still null here unless pinned types were gathered, so the history
            // list either extends it or becomes the start of the sequence. Union drops duplicates,
            // so a type is shown once even if it appears in several sources.
            filteredTypes = filteredTypes != null ? filteredTypes.Union(FindMatchingTypesInHistory()) : null;
            filteredTypes ??= FindMatchingTypesInHistory();
            filteredTypes = filteredTypes.Union(GetPredefinedMatchingTypes());

            if (searchDescriptor == null)
                return filteredTypes;

            if (IsFilteringAllowed)
                filteredTypes = filteredTypes.Where(p => searchDescriptor.IsMatching(p));
            // Take caps the whole combined sequence, not just the in-place part, so earlier
            // sources fill the slots first. For example, with MaxSearchResult 0 and 10 history
            // matches, only 40 registered types can follow.
            if (ResultViewMode.HasFlag(ResultViewMode.Inplace))
                filteredTypes = filteredTypes.Union(filteredAllCustomTypes.Where(a => !a.IsGeneric && searchDescriptor.IsMatching(a)).OrderBy(a => searchDescriptor.GetDistance(a))).Take(MaxSearchResult <= 0 ? 50 : MaxSearchResult);

            return filteredTypes;
        }
    }

    public ICSharpTypeProvider TypeService
    {
        // Reading the provider before it is set throws, and the setter rejects null, so any method
        // that uses TypeService can rely on a non-null provider.
        get => typeService ?? throw new ApplicationException(nameof(TypeService));
        set
        {
            if (value == null)
                throw new ApplicationException(nameof(value));
            typeService = value;
        }
    }

    internal TypeSelectorItemViewModel SelectedType
    {
        get => (TypeSelectorItemViewModel)GetValue(SelectedTypeProperty);
        set => SetValue(SelectedTypeProperty, value);
    }

    /// <summary>
    /// The provider is assigned first because the registered item list is built from it; both lists
    /// exist before InitializeComponent runs.
    /// </summary>
    public CSharpTypeSelectorControl(ICSharpTypeProvider typeService)
    {
        TypeService = typeService;
        allCustomTypes = TypeService.RegisteredTypes.Select(a => new TypeSelectorItemViewModel(typeService, a)).ToList();
        filteredAllCustomTypes = allCustomTypes.AsParallel();
        InitializeComponent();
    }

    public override void UpdateType(Type type)
    {
        // Assigning SelectedType fires FilteringPropertyChangedCallback, which records the type in
        // history, syncs the combo box and sets SelectedValue.
        SelectedType = TypeSelectorHelpers.ResolveType(type, TypeService);
        OnTypeUpdated(type);
    }

    protected virtual void OnPropertyChanged(
        [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        var handler = PropertyChanged;
        handler?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Replaces the predefined list on each call; null input leaves it empty rather than null. For
    /// each type, an existing registered item is reused when it has the same description and
    /// array-ness and, for arrays, the same dimension sequence. Otherwise a new item that carries
    /// the array information is created.
    /// </summary>
    protected override void RegisterLocallyDefinedTypes(IEnumerable<Type> predefinedTypes)
    {
        localDefinedTypes = new List<TypeSelectorItemViewModel>();
        if (predefinedTypes != null)
            foreach (var type in predefinedTypes)
            {
                var registeredType = TypeService.ResolveType(type);
                var model = allCustomTypes.FirstOrDefault(p => p.TypeDescription == registeredType &&
                                                               p.IsArrayType == type.IsArray &&
                                                               (!p.IsArrayType || p.ArrayDimension.SequenceEqual(TypeService.GetArrayDimension(type)))) ??
                            new TypeSelectorItemViewModel(TypeService, registeredType)
                            {
                                IsArrayType = type.IsArray,
                                ArrayDimension = TypeService.GetArrayDimension(type)
                            };
                localDefinedTypes.Add(model);
            }

        OnPropertyChanged(nameof(Types));
    }

    protected override void UpdateHighlighting()
    {
        // Highlighting needs both the HighlightHistory setting and the History flag in the view
        // mode; HighlightHistoryChagedCallback applies the same rule when the setting changes.
        HighlightAllowedInternal = HighlightHistory && ResultViewMode.HasFlag(ResultViewMode.History);
    }

    private IEnumerable<TypeSelectorItemViewModel> FindMatchingTypesInHistory()
    {
        if (!ResultViewMode.HasFlag(ResultViewMode.History))
            yield break;

        // The provider must also implement ITypeHistorySupport, or the cast throws when the
        // sequence is enumerated.
        foreach (var type in ((ITypeHistorySupport)TypeService).History)
        {
            var resolvedType = TypeSelectorHelpers.ResolveType(type, TypeService);
            // An equal item from the filtered registered list is preferred. If none matches, the
            // resolved item itself is yielded, so history entries are shown even when
            // ExcludeCondition removes them from the registered list.
            var item = filteredAllCustomTypes.FirstOrDefault(p => p == resolvedType);
            yield return item ?? resolvedType;
        }
    }

    private IEnumerable<TypeSelectorItemViewModel> GetMatchingWrappedRuntimeTypes()
    {
        if (!ResultViewMode.HasFlag(ResultViewMode.Pin))
            yield break;

        // The exclusion test is applied to each entry's TypeDef, and a new view model is created
        // for every entry on every enumeration.
        var wrappedTypes = ExcludeCondition == null
            ? TypeService.GeneralShortList
            : TypeService.GeneralShortList.Where(t => !ExcludeCondition(t.TypeDef));
        foreach (var wrappedType in wrappedTypes)
            yield return new TypeSelectorItemViewModel(TypeService, wrappedType);
    }

    private IEnumerable<TypeSelectorItemViewModel> GetPredefinedMatchingTypes()
    {
        if (!ResultViewMode.HasFlag(ResultViewMode.Predefined) || localDefinedTypes == null)
            yield break;

        var localTypes = ExcludeCondition == null
            ? localDefinedTypes
            : localDefinedTypes.Where(t => !ExcludeCondition(t.TypeDescription));
        foreach (var type in localTypes)
            yield return type;
    }

    private static void FilteringPropertyChangedCallback(DependencyObject d,
        DependencyPropertyChangedEventArgs e)
    {
        // Only non-null selections are processed; clearing SelectedType leaves history, combo text
        // and SelectedValue unchanged.
        if (d is not CSharpTypeSelectorControl model)
            return;
        var item = e.NewValue as TypeSelectorItemViewModel;
        if (item == null)
            return;

        if (!(model.Owner is ComplexTypeSearch))
        {
            // A type that cannot be loaded is simply not recorded; the selection still proceeds.
            try
            {
                ((ITypeHistorySupport)model.TypeService).HistoryEnqueue(TypeSelectorHelpers.GetDotNetType(item));
            }
            catch (TypeLoadException)
            {
                // Don't add type to history if it cannot be loaded
            }
        }

        // The text, search text and selected item of the combo box are all set so that its display
        // matches the new selection.
        if (model.TypeSelectorCombo != null)
        {
            model.TypeSelectorCombo.UpdateText(item.ResolvedTypeName);
            model.TypeSelectorCombo.SearchText = item.ResolvedTypeName;
            model.TypeSelectorCombo.SelectedType = item;
        }

        model.UpdateTypeSelectorComboDisplayText(item);
    }

    private static void HighlightHistoryChagedCallback(DependencyObject d,
        DependencyPropertyChangedEventArgs e)
    {
        if (d is not CSharpTypeSelectorControl destinationControl)
            return;
        destinationControl.SetValue(HighlightAllowedInternalPropertyKey,
            (bool)e.NewValue && destinationControl.ResultViewMode.HasFlag(ResultViewMode.History));
    }

    /// <summary>
    /// Opens the complex-type dialog, preloaded either with the current selection or with the typed
    /// text.
    /// </summary>
    private void AddComplexType(object obj)
    {
        var nestedTypes = new ComplexTypeSearch(TypeService)
        {
            ExcludeCondition = ExcludeCondition
        };

        // The current selection is reused only when the last dotted segment of the text equals the
        // selected name. For example, "System.Int32" matches a selection named "Int32", while
        // "Int3" sends the text as a search string instead.
        if (!string.IsNullOrWhiteSpace(SearchText) && SelectedType != null &&
            SearchText.Split('.').Last().Equals(SelectedType.ResolvedTypeName))
        {
            nestedTypes.SelectedType = SelectedType;
            // A selection with more than one array dimension entry is refused with a message, and
            // the dialog is not shown.
            if (SelectedType.ArrayDimension.Length > 1)
            {
                MessageBoxHelper.ShowInformation(Properties.Resources.ConfigurationOfJaggedArraysCannotBeModified,
                    Properties.Resources.NotSupportedType);
                return;
            }
        }
        else
        {
            nestedTypes.SearchString = SearchText;
        }

        var selected = SelectedType;
        var result = WindowManager.ShowCenteredDialog(nestedTypes);

        // A cancelled or undecided dialog reassigns the selection captured before it was opened.
        if (result != true)
        {
            SelectedType = selected;
            return;
        }

        var item = nestedTypes.SelectedType as TypeSelectorItemViewModel;
        if (item != null)
            SelectedType = item;
    }

    private static void SearchTextPropertyChangedCallback(DependencyObject d,
        DependencyPropertyChangedEventArgs e)
    {
        if (d is CSharpTypeSelectorControl model)
        {
            // Rebuilds the search descriptor only when the value actually changed.
            if (e.NewValue == e.OldValue)
                return;
            model.CreateTypeSearchDescriptor(e.NewValue as string);
        }
    }

    private static void ExcludeConditionChanged(DependencyObject d,
        DependencyPropertyChangedEventArgs e)
    {
        if (d as CSharpTypeSelectorControl is not { } model)
            return;

        model.FilterTypesWithExcludeCondition(e.NewValue as Predicate<CustomTypeDefinition>);
    }

    private void FilterTypesWithExcludeCondition(Predicate<CustomTypeDefinition> excludeCondition)
    {
        // If there is no condition then we include all types.
        var allAvailableTypes = excludeCondition != null
            ? allCustomTypes.Where(p => !excludeCondition(p.TypeDescription))
            : allCustomTypes;
        // Stores the lazy query, so later enumerations always apply the current condition to the
        // full registered list.
        filteredAllCustomTypes = allAvailableTypes;

        // A selection that the new condition excludes is cleared; a null condition keeps the
        // selection.
        if (SelectedType != null && excludeCondition != null && excludeCondition(SelectedType.TypeDescription))
        {
            SelectedType = null;
        }

        OnPropertyChanged(nameof(Types));
    }

    private void CreateTypeSearchDescriptor(string searchString)
    {
        searchDescriptor = string.IsNullOrWhiteSpace(searchString)
            ? null
            : new TypeSearchDescriptor(searchString, AllowedSearchMode);

        // Both Types and SearchMode depend on searchDescriptor, so both are announced.
        OnPropertyChanged(nameof(Types));
        OnPropertyChanged(nameof(SearchMode));
    }

    private void UpdateTypeSelectorComboDisplayText(TypeSelectorItemViewModel item)
    {
        if (item == null)
            return;

        // The previous value is captured so it can be restored if converting the new item fails.
        var previousValue = SelectedValue;

        if (Owner is ComplexTypeSearch)
            return;

        try
        {
            // Setting a different Type triggers SelectedValuePropertyChanged and UpdateType, which
            // reassigns SelectedType. Setting an equal Type raises no change, which ends that
            // round trip.
            SelectedValue = TypeSelectorHelpers.GetDotNetType(item);
        }
        catch (ArgumentException)
        {
            // A generic argument problem reports the error and restores the previous
            // SelectedValue.
            MessageBoxHelper.ShowError(Properties.Resources.OneOfTheSelectedTypesGenericParametersDoesNot,
                Properties.Resources.GenericParameterError);
            SelectedValue = previousValue;
        }
        catch (TypeLoadException)
        {
            // A missing dependency reports the error but keeps whatever SelectedValue currently
            // holds.
            MessageBoxHelper.ShowError(Properties.Resources.TheSelectedTypeCannotBeLoadedOneOfItsDependencies,
                Properties.Resources.MissingDependency);
        }
    }

    private static void SelectedValuePropertyChanged(DependencyObject d,
        DependencyPropertyChangedEventArgs e)
    {
        if (d is CSharpTypeSelectorControl model)
        {
            if (e.NewValue == e.OldValue)
                return;

            // A null SelectedValue is ignored, so clearing it does not clear SelectedType.
            if (e.NewValue == null)
                return;

            model.UpdateType(e.NewValue as Type);
        }
    }

    private void TypeSelectorCombo_DropDownOpened(object sender, EventArgs e)
    {
        // The drop-down counts as open by the user only if it opened after a left mouse press.
        if (!isDropDownOpen && isMouseDown)
        {
            isDropDownOpen = true;
        }
    }

    private void TypeSelectorCombo_GotFocus(object sender, RoutedEventArgs e)
    {
        if (!isDropDownOpen)
        {
            // Clearing the search text removes the descriptor, so the drop-down lists every
            // candidate instead of the previous match.
            SearchText = string.Empty;
        }
        else
        {
            return;
        }

        TypeSelectorCombo.Text = string.Empty;
    }

    private void TypeSelectorCombo_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
        if (isDropDownOpen)
        {
            return;
        }

        // Keyboard focus opens the drop-down unless it was already opened by the mouse.
        TypeSelectorCombo.IsDropDownOpen = true;
    }

    private void TypeControl_LostFocus(object sender, RoutedEventArgs e)
    {
        // Focus moving to another element inside this control does not count as leaving it.
        if (IsKeyboardFocusWithin)
        {
            return;
        }
        if (SelectedType != null)
        {
            // Typed text is committed only if exactly one candidate has that name, compared
            // case-insensitively. For example, "int32" selects a single Int32 item. No match or
            // several matches revert the text to the current selection's name.
            if (SearchText != SelectedType.ResolvedTypeName)
            {
                var item =
                    Types.Where(type => string.Equals(SearchText, type.ResolvedTypeName, StringComparison.OrdinalIgnoreCase));
                if (item.Count() == 1)
                    SelectedType = item.Single();
                else
                {
                    SearchText = SelectedType.ResolvedTypeName;
                    this.TypeSelectorCombo.UpdateText(SearchText);
                }
            }
        }
    }

    private void TypeSelectorCombo_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
        (e.Source as ComboBox).IsDropDownOpen = false;
        if (SelectedType != null)
        {
            if (SearchText != SelectedType.ResolvedTypeName)
            {
                var item =
                    Types.Where(type => string.Equals(SearchText, type.ResolvedTypeName, StringComparison.OrdinalIgnoreCase));
                if (item.Count() == 1)
                    SelectedType = item.Single();
            }
        }

        // The event is marked handled so that it stops here and does not continue to parent
        // elements.
        e.Handled = true;
    }

    private void TypeSelectorCombo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        isMouseDown = true;
    }
}
