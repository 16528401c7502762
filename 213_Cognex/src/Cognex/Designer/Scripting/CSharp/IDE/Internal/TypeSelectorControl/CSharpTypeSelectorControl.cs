/*
 * A WPF type picker that builds its drop-down list from three sources: the type provider's
 * history, locally registered types, and a pool of available types narrowed by an exclude
 * predicate and by the current search text. Dependency-property callbacks pass each change to
 * instance methods, which rebuild the search descriptor or the filtered pool and raise
 * PropertyChanged for Types so bound views query the list again. Choosing an item records it in
 * the provider's history (unless the Owner is a ComplexTypeSearch), syncs the combo box text and
 * converts the item to a .NET Type for SelectedValue. A new SelectedValue is then resolved back
 * into SelectedType through UpdateType. TypeService must be assigned before these paths run,
 * because its getter throws while it is unset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.IDE.Controls.Internal.TypeBrowser;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl
{
  public partial class CSharpTypeSelectorControl
      : TypeSelectorBase,
          INotifyPropertyChanged
  {
    /// <summary>
    /// Text typed into the picker; each change goes to UpdateSearch, which treats null or
    /// whitespace as "no search".
    /// </summary>
    public static readonly DependencyProperty SearchTextProperty =
      DependencyProperty.Register(
        nameof (SearchText),
        typeof (string),
        typeof (CSharpTypeSelectorControl),
        new UIPropertyMetadata(  new PropertyChangedCallback(OnSearchTextChanged)));

    /// <summary>
    /// A predicate that returns true for a type definition that must be hidden; changing it
    /// rebuilds filteredTypes and may clear the current selection.
    /// </summary>
    public static readonly DependencyProperty ExcludeConditionProperty =
      DependencyProperty.Register(
        nameof (ExcludeCondition),
        typeof (Predicate<CustomTypeDefinition>),
        typeof (CSharpTypeSelectorControl),
        new UIPropertyMetadata(  new PropertyChangedCallback(OnExcludeConditionChanged)));

    /// <summary>
    /// The chosen .NET Type; SelectedValue and SelectedType feed each other through their change
    /// callbacks (ApplySelectedType sets this one, and UpdateType sets the other).
    /// </summary>
    public static readonly DependencyProperty SelectedValueProperty =
      DependencyProperty.Register(
        nameof (SelectedValue),
        typeof (Type),
        typeof (CSharpTypeSelectorControl),
        new UIPropertyMetadata(  new PropertyChangedCallback(OnSelectedValueChanged)));

    /// <summary>
    /// Flags combined with the search text when building a TypeSearchDescriptor; they also pick the
    /// default SearchMode when no search is active.
    /// </summary>
    public static readonly DependencyProperty AllowedSearchModeProperty =
      DependencyProperty.Register
      (nameof (AllowedSearchMode), typeof (SearchMode), typeof (CSharpTypeSelectorControl));

    /// <summary>
    /// Registered without a change callback, so the control keeps the value and does not react to
    /// changes.
    /// </summary>
    public static readonly DependencyProperty ShowTypeRelatedInfoProperty =
      DependencyProperty.Register
      (nameof (ShowTypeRelatedInfo), typeof (bool), typeof (CSharpTypeSelectorControl));

    /// <summary>
    /// When true and ResultViewMode includes Allowed, HighlightAllowedInternal becomes true.
    /// </summary>
    public static readonly DependencyProperty HighlightHistoryProperty =
      DependencyProperty.Register(
        nameof (HighlightHistory),
        typeof (bool),
        typeof (CSharpTypeSelectorControl),
        new UIPropertyMetadata(  new PropertyChangedCallback(OnHighlightHistoryChanged)));

    /// <summary>
    /// The selected list item; a non-null change drives history recording, combo text sync and
    /// SelectedValue.
    /// </summary>
    internal static readonly DependencyProperty SelectedTypeProperty =
      DependencyProperty.Register(
        nameof (SelectedType),
        typeof (TypeSelectorItemViewModel),
        typeof (CSharpTypeSelectorControl),
        new FrameworkPropertyMetadata(  (object) null,  new PropertyChangedCallback(OnSelectedTypeChanged)));

    /// <summary>
    /// Read-only from outside; its value is HighlightHistory AND the Allowed flag of
    /// ResultViewMode, recomputed by OnHighlightHistoryChanged and UpdateHighlighting.
    /// </summary>
    internal static readonly DependencyPropertyKey HighlightAllowedInternalPropertyKey =
      DependencyProperty.RegisterReadOnly(
        nameof (HighlightAllowedInternal),
        typeof (bool),
        typeof (CSharpTypeSelectorControl),
        new UIPropertyMetadata(  false));

    /// <summary>
    /// When this holds a ComplexTypeSearch, a selection is handed to it instead of setting
    /// SelectedValue, and it is not recorded in history.
    /// </summary>
    public static readonly DependencyProperty OwnerProperty =
      DependencyProperty.Register(
        nameof (Owner),  typeof (DependencyObject),
        typeof (CSharpTypeSelectorControl),
        new UIPropertyMetadata(  (object) null));

    /// <summary>
    /// Pool of all candidate items; ApplyExcludeCondition filters it into filteredTypes, and
    /// RegisterLocallyDefinedTypes reuses its instances where they match.
    /// </summary>
    private readonly List<TypeSelectorItemViewModel> availableTypes;
    /// <summary>
    /// Set once the drop-down opens while the left mouse button is down; it then stops GotFocus
    /// from clearing the text and GotKeyboardFocus from forcing the drop-down open.
    /// </summary>
    private bool isDropDownOpenedByMouse;
    private bool isMouseButtonPressed;

    /// <summary>
    /// A deferred LINQ query over availableTypes, so it is re-evaluated on each enumeration; it
    /// stays null until ApplyExcludeCondition runs, and GetHistoryTypes and the search branch of
    /// Types enumerate it.
    /// </summary>
    private IEnumerable<TypeSelectorItemViewModel> filteredTypes;

    private ICommand openComplexEditorCommand;

    private List<TypeSelectorItemViewModel> locallyDefinedTypes;

    /// <summary>
    /// Null whenever the search text is null or whitespace; Types uses that null to mean "show
    /// everything without filtering".
    /// </summary>
    private TypeSearchDescriptor searchDescriptor;
    private ICSharpTypeProvider typeService;

    /// <summary>
    /// Zero or a negative value means the default cap of 50 items in search results.
    /// </summary>
    private int maxSearchResult;

    public event PropertyChangedEventHandler PropertyChanged;

    public SearchMode AllowedSearchMode
    {
      get => (SearchMode) this.GetValue(AllowedSearchModeProperty);
      set => this.SetValue(AllowedSearchModeProperty, (object) value);
    }

    public Predicate<CustomTypeDefinition> ExcludeCondition
    {
      get => (Predicate<CustomTypeDefinition>) this.GetValue(ExcludeConditionProperty);
      set => this.SetValue(ExcludeConditionProperty, (object) value);
    }

    public bool HighlightAllowedInternal
    {
      get => (bool) this.GetValue(CSharpTypeSelectorControl.HighlightAllowedInternalPropertyKey.DependencyProperty);
      protected set
      {
        this.SetValue(CSharpTypeSelectorControl.HighlightAllowedInternalPropertyKey, (object) value);
      }
    }

    public bool HighlightHistory
    {
      get => (bool) this.GetValue(CSharpTypeSelectorControl.HighlightHistoryProperty);
      set => this.SetValue(CSharpTypeSelectorControl.HighlightHistoryProperty, (object) value);
    }

    public int MaxSearchResult
    {
      get => this.maxSearchResult;
      set => this.maxSearchResult = value;
    }

    public ICommand OpenComplexEditor =>
      this.openComplexEditorCommand
      ?? (this.openComplexEditorCommand =
      (ICommand) new RelayCommand(new Action<object>(this.ExecuteOpenComplexEditor)));

    public DependencyObject Owner
    {
      get => (DependencyObject) this.GetValue(CSharpTypeSelectorControl.OwnerProperty);
      set => this.SetValue(CSharpTypeSelectorControl.OwnerProperty, (object) value);
    }

    /// <summary>
    /// While a non-blank search is active, the descriptor's mode is reported; otherwise TypeSearch
    /// is used if AllowedSearchMode includes it, else IncludeNamespace.
    /// </summary>
    public SearchMode SearchMode
    {
      get
      {
        if (this.searchDescriptor != null && !string.IsNullOrWhiteSpace(this.SearchText))
          return this.searchDescriptor.SearchMode;
        return this.AllowedSearchMode.HasFlag((Enum) SearchMode.TypeSearch)
            ? SearchMode.TypeSearch
            : SearchMode.IncludeNamespace;
      }
    }

    public string SearchText
    {
      get => (string) this.GetValue(CSharpTypeSelectorControl.SearchTextProperty);
      set => this.SetValue(CSharpTypeSelectorControl.SearchTextProperty, (object) value);
    }

    public Type SelectedValue
    {
      get => (Type) this.GetValue(CSharpTypeSelectorControl.SelectedValueProperty);
      set => this.SetValue(CSharpTypeSelectorControl.SelectedValueProperty, (object) value);
    }

    public bool ShowTypeRelatedInfo
    {
      get => (bool) this.GetValue(CSharpTypeSelectorControl.ShowTypeRelatedInfoProperty);
      set => this.SetValue(CSharpTypeSelectorControl.ShowTypeRelatedInfoProperty, (object) value);
    }

    /// <summary>
    /// Assembles the drop-down contents from the sources according to ResultViewMode and the active
    /// search; the result is lazy, so each enumeration re-runs every query.
    /// </summary>
    public IEnumerable<TypeSelectorItemViewModel> Types
    {
      get
      {
        IEnumerable<TypeSelectorItemViewModel> first = (IEnumerable<TypeSelectorItemViewModel>) null;
        // The full type list is included only when there is no search, or when the view mode is
        // exactly History.
        if (this.searchDescriptor == null
            || this.ResultViewMode == ResultViewMode.History)
          first =
            (IEnumerable<TypeSelectorItemViewModel>) this.GetAllTypes();
        // Union drops duplicates using the item type's equality, so a history entry equal to a
        // pool item appears once.
        IEnumerable<TypeSelectorItemViewModel> second =
          first != null ? first.Union<TypeSelectorItemViewModel>((IEnumerable<TypeSelectorItemViewModel>) this.GetHistoryTypes()) : (IEnumerable<TypeSelectorItemViewModel>) null;
        // With a search active and a mode other than History, the list starts from history alone.
        if (second == null)
          second = (IEnumerable<TypeSelectorItemViewModel>) this.GetHistoryTypes();
        first = (IEnumerable<TypeSelectorItemViewModel>) second.Union<TypeSelectorItemViewModel>((IEnumerable<TypeSelectorItemViewModel>) this.GetLocallyDefinedTypes());
        // With no search, the combined list is returned unfiltered and uncapped.
        if (this.searchDescriptor == null)
          return first;
        if (this.IsFilteringAllowed)
          first = first.Where<TypeSelectorItemViewModel>(new Func<TypeSelectorItemViewModel, bool>(this.IsMatchingSearch));
        // Search hits from the pool are non-generic items sorted by ascending distance; Take
        // applies to the whole union, so history and local matches count toward the cap. Example:
        // MaxSearchResult 0, 3 matching history items and 100 pool hits gives 3 + 47 = 50 items.
        if (this.ResultViewMode.HasFlag((Enum) ResultViewMode.Search))
          first = first.Union<TypeSelectorItemViewModel>((IEnumerable<TypeSelectorItemViewModel>)
            this.filteredTypes.Where<TypeSelectorItemViewModel>(new Func<TypeSelectorItemViewModel, bool>(this.IsMatchingNonGenericType))
              .OrderBy<TypeSelectorItemViewModel, double>(new Func<TypeSelectorItemViewModel, double>(this.GetSearchDistance)))
            .Take<TypeSelectorItemViewModel>(this.MaxSearchResult <= 0 ? 50 : this.MaxSearchResult);
        return first;
      }
    }

    /// <summary>
    /// Both the getter (when unset) and the setter (when given null) throw ApplicationException.
    /// </summary>
    public ICSharpTypeProvider TypeService
    {
      get
      {
        return this.typeService != null
            ? this.typeService
            : throw new ApplicationException("TypeProvider not set");
      }
      set
      {
        if (value == null)
          throw new ApplicationException("TypeProvider can'this be null");
        this.typeService = value;
      }
    }

    internal TypeSelectorItemViewModel SelectedType
    {
      get =>
        (TypeSelectorItemViewModel) this.GetValue(CSharpTypeSelectorControl.SelectedTypeProperty);
      set => this.SetValue(CSharpTypeSelectorControl.SelectedTypeProperty, (object) value);
    }

    /// <summary>
    /// Converts a .NET Type to a list item through TypeSelectorHelpers; setting SelectedType then
    /// triggers OnSelectedTypeChanged.
    /// </summary>
    public override void UpdateType(Type type)
    {
      this.SelectedType =
        (TypeSelectorItemViewModel) TypeSelectorHelpers.ResolveType(type, this.TypeService);
      this.OnTypeUpdated(type);
    }

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      // Copying the handler to a local keeps a subscriber that unsubscribes between the null check
      // and the call from causing a null invocation.
      PropertyChangedEventHandler changedEventHandler = this.PropertyChanged;
      if (changedEventHandler == null)
        return;
      changedEventHandler((object) this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Replaces the local list on every call; null input leaves an empty list, and Types is
    /// re-announced either way.
    /// </summary>
    protected override void RegisterLocallyDefinedTypes(IEnumerable<Type> predefinedTypes)
    {
      this.locallyDefinedTypes = new List<TypeSelectorItemViewModel>();
      if (predefinedTypes != null)
      {
        foreach (Type type in predefinedTypes)
        {
          Type t = type;
          CustomTypeDefinition ctd = this.TypeService.ResolveType(t);
          // Reuses a pool item when the definition, array-ness and, for arrays only, the dimension
          // sequence all match, so the same type is not listed twice as different instances.
          TypeSelectorItemViewModel selectorItemViewModel1 = this.availableTypes.FirstOrDefault<TypeSelectorItemViewModel>((Func<TypeSelectorItemViewModel, bool>)
            (p => p.TypeDescription == ctd
                  && p.IsArrayType == t.IsArray
                  && (!p.IsArrayType
                      || p.ArrayDimension.SequenceEqual<int>((IEnumerable<int>) this.TypeService.GetArrayDimension(t)))));
          TypeSelectorItemViewModel selectorItemViewModel2;
          if (selectorItemViewModel1 == null)
          {
            // Items with no pool match get a new view model carrying the array flag and dimensions
            // taken from the provider.
            TypeSelectorItemViewModel selectorItemViewModel3 = new TypeSelectorItemViewModel(this.TypeService, ctd);
            selectorItemViewModel3.IsArrayType = t.IsArray;
            selectorItemViewModel3.ArrayDimension = this.TypeService.GetArrayDimension(t);
            selectorItemViewModel2 = selectorItemViewModel3;
          }
          else
            selectorItemViewModel2 = selectorItemViewModel1;
          TypeSelectorItemViewModel selectorItemViewModel4 = selectorItemViewModel2;
          this.locallyDefinedTypes.Add(selectorItemViewModel4);
        }
      }
      this.OnPropertyChanged(nameof (Types));
    }

    /// <summary>
    /// Same rule as OnHighlightHistoryChanged, applied when the base class asks for a refresh.
    /// </summary>
    protected override void UpdateHighlighting()
    {
      this.HighlightAllowedInternal =
        this.HighlightHistory && this.ResultViewMode.HasFlag((Enum) ResultViewMode.Allowed);
    }

    /// <summary>
    /// Lazy iterator that yields nothing unless ResultViewMode includes Allowed; the cast throws
    /// InvalidCastException if the provider does not implement ITypeHistorySupport.
    /// </summary>
    private IEnumerable<TypeSelectorItemViewModel> GetHistoryTypes()
    {
      if (!this.ResultViewMode.HasFlag((Enum) ResultViewMode.Allowed))
        yield break;
      foreach (Type type in ((ITypeHistorySupport) this.TypeService).History)
      {
        TypeSelectorItemViewModel resolvedType = TypeSelectorHelpers.ResolveType(type, this.TypeService);
        // Prefers the pool instance that compares equal to the resolved item, so history and
        // search results share one object.
        TypeSelectorItemViewModel knownType = this.filteredTypes.FirstOrDefault<TypeSelectorItemViewModel>((Func<TypeSelectorItemViewModel, bool>) (p => p == resolvedType));
        if (knownType != (TypeSelectorItemViewModel) null)
          yield return knownType;
        else
          yield return resolvedType;
      }
    }

    /// <summary>
    /// Yields nothing unless ResultViewMode includes Local and types have been registered;
    /// ExcludeCondition is re-checked on every enumeration.
    /// </summary>
    private IEnumerable<TypeSelectorItemViewModel> GetLocallyDefinedTypes()
    {
      if (!this.ResultViewMode.HasFlag((Enum) ResultViewMode.Local) || this.locallyDefinedTypes == null)
        yield break;
      IEnumerable<TypeSelectorItemViewModel> source = this.ExcludeCondition == null
          ? (IEnumerable<TypeSelectorItemViewModel>) this.locallyDefinedTypes
          : this.locallyDefinedTypes.Where<TypeSelectorItemViewModel>(new Func<TypeSelectorItemViewModel, bool>(this.IsItemNotExcluded));
      foreach (TypeSelectorItemViewModel item in source)
        yield return item;
    }

    /// <summary>
    /// Passes a null predicate through as well, which restores the unfiltered pool.
    /// </summary>
    private static void OnExcludeConditionChanged(DependencyObject a, DependencyPropertyChangedEventArgs c)
    {
      CSharpTypeSelectorControl csharpTypeSelectorControl = a as CSharpTypeSelectorControl;
      if (csharpTypeSelectorControl == null)
        return;
      Predicate<CustomTypeDefinition> newValue = c.NewValue as Predicate<CustomTypeDefinition>;
      csharpTypeSelectorControl.ApplyExcludeCondition(newValue);
    }

    private static void OnHighlightHistoryChanged(DependencyObject a, DependencyPropertyChangedEventArgs c)
    {
      CSharpTypeSelectorControl csharpTypeSelectorControl = a as CSharpTypeSelectorControl;
      if (csharpTypeSelectorControl == null)
        return;
      csharpTypeSelectorControl.HighlightAllowedInternal = (bool) c.NewValue && csharpTypeSelectorControl.ResultViewMode.HasFlag((Enum) ResultViewMode.Allowed);
    }

    private static void OnSearchTextChanged(DependencyObject a, DependencyPropertyChangedEventArgs c)
    {
      CSharpTypeSelectorControl csharpTypeSelectorControl = a as CSharpTypeSelectorControl;
      // Compares the old and new values as object references before rebuilding the search.
      if (csharpTypeSelectorControl == null || c.NewValue == c.OldValue)
        return;
      csharpTypeSelectorControl.UpdateSearch(c.NewValue as string);
    }

    private static void OnSelectedTypeChanged(DependencyObject a, DependencyPropertyChangedEventArgs c)
    {
      CSharpTypeSelectorControl csharpTypeSelectorControl = a as CSharpTypeSelectorControl;
      if (csharpTypeSelectorControl == null)
        return;
      TypeSelectorItemViewModel newValue = c.NewValue as TypeSelectorItemViewModel;
      // Clearing the selection to null stops here, so nothing is written to history or the combo
      // box.
      if (newValue == (TypeSelectorItemViewModel) null)
        return;
      if (!(csharpTypeSelectorControl.Owner is ComplexTypeSearch))
      {
        // A TypeLoadException while converting or recording is ignored here so the combo sync and
        // ApplySelectedType still run; ApplySelectedType reports the load error itself.
        try
        {
          ((ITypeHistorySupport) csharpTypeSelectorControl.TypeService).HistoryEnqueue(TypeSelectorHelpers.GetDotNetType(newValue));
        }
        catch (TypeLoadException )
        {
        }
      }

      // Text, search text and selection are pushed into the combo so its display matches the
      // chosen item's resolved name.
      if (csharpTypeSelectorControl.TypeSelectorCombo != null)
      {
        csharpTypeSelectorControl.TypeSelectorCombo.UpdateText(newValue.ResolvedTypeName);
        csharpTypeSelectorControl.TypeSelectorCombo.SearchText = newValue.ResolvedTypeName;
        csharpTypeSelectorControl.TypeSelectorCombo.SelectedType = newValue;
      }
      csharpTypeSelectorControl.ApplySelectedType(newValue);
    }

    private static void OnSelectedValueChanged(DependencyObject a, DependencyPropertyChangedEventArgs c)
    {
      CSharpTypeSelectorControl csharpTypeSelectorControl = a as CSharpTypeSelectorControl;
      // A null SelectedValue is ignored, so clearing it never clears SelectedType.
      if (csharpTypeSelectorControl != null && c.NewValue != c.OldValue && c.NewValue != null)
        csharpTypeSelectorControl.UpdateType(c.NewValue as Type);
    }

    private static void ShowTypeLoadError(TypeLoadException a)
    {
      MessageBoxHelper.ShowError(Cognex.Designer.Scripting.CSharp.IDE.Properties.Resources.TheSelectedTypeCannotBeLoadedOneOfItsDependencies, Cognex.Designer.Scripting.CSharp.IDE.Properties.Resources.MissingDependency);
    }

    private void TypeSelectorCombo_DropDownOpened(object sender, EventArgs e)
    {
      // Records a mouse-opened drop-down only the first time, and only while the button is
      // pressed.
      if (this.isDropDownOpenedByMouse || !this.isMouseButtonPressed)
        return;
      this.isDropDownOpenedByMouse = true;
    }

    private void TypeSelectorCombo_GotFocus(object sender, RoutedEventArgs e)
    {
      // Entering by keyboard starts from empty text; a mouse-opened drop-down keeps its current
      // text.
      if (!this.isDropDownOpenedByMouse)
      {
        this.SearchText = string.Empty;
        this.TypeSelectorCombo.Text = string.Empty;
      }
    }

    private void TypeSelectorCombo_GotKeyboardFocus(
        object sender,
        KeyboardFocusChangedEventArgs e)
    {
      if (this.isDropDownOpenedByMouse)
        return;
      // Keyboard focus opens the list at once unless the mouse already opened it.
      this.TypeSelectorCombo.IsDropDownOpen = true;
    }

    private void OnControlLostFocus(object a, RoutedEventArgs c)
    {
      // Focus moving between parts of this control is ignored; only leaving the whole control
      // commits or reverts.
      if (this.IsKeyboardFocusWithin)
        return;
      // Nothing to do with no selection, or when the text already equals the selected name.
      if (this.SelectedType == (TypeSelectorItemViewModel) null
          || this.SearchText == this.SelectedType.ResolvedTypeName)
        return;
      // Exactly one case-insensitive name match becomes the selection. Example: text "list" with
      // one item named "List" selects it; zero or two matches fall through and the text reverts to
      // the current selection's name. Types is enumerated twice here (Count, then Single).
      IEnumerable<TypeSelectorItemViewModel> source = this.Types.Where<TypeSelectorItemViewModel>(new Func<TypeSelectorItemViewModel, bool>(this.MatchesSearchText));
      if (source.Count<TypeSelectorItemViewModel>() == 1)
      {
        this.SelectedType = source.Single<TypeSelectorItemViewModel>();
        return;
      }
      this.SearchText = (string) this.SelectedType.ResolvedTypeName;
      this.TypeSelectorCombo.UpdateText(this.SearchText);
    }

    /// <summary>
    /// Closes the drop-down and applies the same single-match rule as OnControlLostFocus, but never
    /// reverts the text; marking the event handled stops it from bubbling further.
    /// </summary>
    private void TypeSelectorCombo_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
      (e.Source as ComboBox).IsDropDownOpen = false;
      if (this.SelectedType != (TypeSelectorItemViewModel) null
          && this.SearchText != (string) this.SelectedType.ResolvedTypeName)
      {
        IEnumerable<TypeSelectorItemViewModel> source = this.Types.Where<TypeSelectorItemViewModel>(new Func<TypeSelectorItemViewModel, bool>(this.EqualsSearchText));
        if (source.Count<TypeSelectorItemViewModel>() == 1)
          this.SelectedType = source.Single<TypeSelectorItemViewModel>();
      }
      e.Handled = true;
    }

    private void TypeSelectorCombo_MouseLeftButtonDown(
        object sender,
        MouseButtonEventArgs e)
    {
      this.isMouseButtonPressed = true;
    }

    private void ApplyExcludeCondition(Predicate<CustomTypeDefinition> a)
    {
      IEnumerable<TypeSelectorItemViewModel> selectorItemViewModels;
      // The query is deferred, so later changes to availableTypes still show through
      // filteredTypes.
      if (a != null)
        selectorItemViewModels = this.availableTypes.Where<TypeSelectorItemViewModel>((Func<TypeSelectorItemViewModel, bool>) (p => !a(p.TypeDescription)));
      else
        selectorItemViewModels = (IEnumerable<TypeSelectorItemViewModel>) this.availableTypes;
      this.filteredTypes = selectorItemViewModels;
      // A selection that the new predicate excludes is cleared.
      if (this.SelectedType != (TypeSelectorItemViewModel) null && a != null && a(this.SelectedType.TypeDescription))
        this.SelectedType = (TypeSelectorItemViewModel) null;
      this.OnPropertyChanged(nameof (Types));
    }

    private void UpdateSearch(string a)
    {
      // Whitespace-only text clears the descriptor; SearchMode is re-announced because its value
      // depends on the descriptor.
      this.searchDescriptor = string.IsNullOrWhiteSpace(a) ? (TypeSearchDescriptor) null : new TypeSearchDescriptor(a, this.AllowedSearchMode);
      this.OnPropertyChanged(nameof (Types));
      this.OnPropertyChanged("SearchMode");
    }

    private void ApplySelectedType(TypeSelectorItemViewModel a)
    {
      switch (a)
      {
        case null:
          break;
        default:
          // With a ComplexTypeSearch owner, the item is handed over as is and no .NET Type is
          // resolved.
          if (this.Owner is ComplexTypeSearch)
          {
            (this.Owner as ComplexTypeSearch).SelectedType = (object) a;
            break;
          }
          // Saved so an invalid generic choice can be undone.
          Type selectedValue = this.SelectedValue;

          try
          {
            this.SelectedValue = TypeSelectorHelpers.GetDotNetType(a);
          }
          catch (ArgumentException )
          {
            MessageBoxHelper.ShowError(Cognex.Designer.Scripting.CSharp.IDE.Properties.Resources.OneOfTheSelectedTypesGenericParametersDoesNot, Cognex.Designer.Scripting.CSharp.IDE.Properties.Resources.GenericParameterError);
            this.SelectedValue = selectedValue;
          }
          catch (TypeLoadException n)
          {
            CSharpTypeSelectorControl.ShowTypeLoadError(n);
          }

          break;
      }
    }

    private TypeSelectorItemViewModel CreateItemViewModel(CustomTypeDefinition a)
    {
      // Reads the field directly, so it skips the unset check that the TypeService getter
      // performs.
      return new TypeSelectorItemViewModel(this.typeService, a);
    }

    private void ExecuteOpenComplexEditor(object a) => this.ShowComplexEditor();

    /// <summary>
    /// Expects a non-null searchDescriptor; Types calls it only after checking for null.
    /// </summary>
    private bool IsMatchingSearch(TypeSelectorItemViewModel a) => this.searchDescriptor.IsMatching(a);

    /// <summary>
    /// Generic items are left out of the ranked pool results.
    /// </summary>
    private bool IsMatchingNonGenericType(TypeSelectorItemViewModel a)
    {
      return !a.IsGeneric && this.searchDescriptor.IsMatching(a);
    }

    /// <summary>
    /// Lower distance sorts earlier in the search results.
    /// </summary>
    private double GetSearchDistance(TypeSelectorItemViewModel a)
    {
      return this.searchDescriptor.GetDistance(a);
    }

    /// <summary>
    /// Expects ExcludeCondition to be non-null when called.
    /// </summary>
    private bool IsTypeWrapperNotExcluded(TypeWrapper a) => !this.ExcludeCondition(a.TypeDef);

    /// <summary>
    /// Used by GetLocallyDefinedTypes only after it has checked that ExcludeCondition is non-null.
    /// </summary>
    private bool IsItemNotExcluded(TypeSelectorItemViewModel a) => !this.ExcludeCondition(a.TypeDescription);

    /// <summary>
    /// Case-insensitive ordinal match against the resolved name, used when the whole control loses
    /// focus.
    /// </summary>
    private bool MatchesSearchText(TypeSelectorItemViewModel a)
    {
      return string.Equals(this.SearchText, a.ResolvedTypeName, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Same comparison as MatchesSearchText, used when the combo loses keyboard focus.
    /// </summary>
    private bool EqualsSearchText(TypeSelectorItemViewModel a)
    {
      return string.Equals(this.SearchText, a.ResolvedTypeName, StringComparison.OrdinalIgnoreCase);
    }
  }
}
