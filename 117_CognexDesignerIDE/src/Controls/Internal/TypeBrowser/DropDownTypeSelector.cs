/*
 * Builds a drop-down list of view models from a type provider's types plus any locally defined
 * types, and turns a picked entry into a TypeUpdated notification. Setting TypeProvider or
 * changing Filter rebuilds the list. UpdateType selects the entry matching a given type, and any
 * write to SelectedType, from code or a binding, passes the picked Type to the base class.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Subjects;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.ObjectModel;
using System.Composition;

namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser
{
  [Export(typeof(TypeSelectorBase))]
  public partial class DropDownTypeSelector : TypeSelectorBase
  {
    private ISupportedTypes _typeProvider;
    /// <summary>
    /// Backing store for Types; it is cleared and refilled in place, so a bound list follows the
    /// changes through the collection's notifications.
    /// </summary>
    private readonly ObservableCollection<DropDownTypeViewModel> _types = new ObservableCollection<DropDownTypeViewModel>();
    private readonly ITypeNameResolver _typeNameResolver;

    public static readonly DependencyProperty SelectedTypeProperty = DependencyProperty
      .Register(nameof(SelectedType), typeof(DropDownTypeViewModel), typeof(DropDownTypeSelector),
        new PropertyMetadata(null, SelectedTypePropertyChangedCallback));

    /// <summary>
    /// Forwards a newly selected view model's Type to TypeUpdated; clearing the selection to null
    /// raises nothing, so listeners never get a null type from here.
    /// </summary>
    private static void SelectedTypePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var me = d as DropDownTypeSelector;
      if (me == null)
      {
        return;
      }

      if (e.OldValue == e.NewValue)
      {
        return;
      }

      var newType = e.NewValue as DropDownTypeViewModel;
      if (newType == null)
      {
        return;
      }

      me.OnTypeUpdated(newType.Type);
    }

    [ImportingConstructor]
    public DropDownTypeSelector(ITypeNameResolver typeNameResolver)
    {
      this._typeNameResolver = typeNameResolver;
      InitializeComponent();
    }

    #region Implementation of TypeSelectorBase

    public override ISupportedTypes TypeProvider
    {
      get { return _typeProvider; }
      set
      {
        _typeProvider = value;
        UpdateAvailableTypes();
      }
    }

    /// <summary>
    /// Rebuilds the list from scratch: provider types first, then locally defined types, each
    /// paired with its resolver alias. With no provider the list stays empty even if local types
    /// exist.
    /// </summary>
    private void UpdateAvailableTypes()
    {
      _types.Clear();

      if (_typeProvider == null) return;
      var availableViewModels = _typeProvider.AvailableTypes
        .Select(availableType => new DropDownTypeViewModel(availableType, _typeNameResolver.GetAliasFor(availableType)));
      var localViewModels = LocallyDefinedTypes?
        .Select(availableType => new DropDownTypeViewModel(availableType, _typeNameResolver.GetAliasFor(availableType)))
        ?? new DropDownTypeViewModel[0];

      // Union drops repeats by the view model's equality and keeps first-seen order. Filter is an
      // exclusion list: with Filter null the check yields null rather than true, so every entry is
      // kept; with Filter {typeof(int)} the Int32 entry is skipped.
      foreach (var viewModel in availableViewModels.Union(localViewModels))
      {
        if (Filter?.Contains(viewModel.Type) == true)
        {
          continue;
        }
        _types.Add(viewModel);
      }
    }

    #endregion

    public DropDownTypeSelector()
    {
      InitializeComponent();
    }

    public IEnumerable<DropDownTypeViewModel> Types => _types;

    public DropDownTypeViewModel SelectedType
    {
      get { return (DropDownTypeViewModel)GetValue(SelectedTypeProperty); }
      set { SetValue(SelectedTypeProperty, value); }
    }

    /// <summary>
    /// SingleOrDefault throws if two entries share the same Type, and yields null when none
    /// matches, which clears the selection without raising TypeUpdated.
    /// </summary>
    public override void UpdateType(Type t)
    {
      var originalType = t;
      if (originalType != null)
      {
        // Shows the simple type name, e.g. "System.Int32" gives "Int32".
        watermarkText.Text = originalType.Name;
      }

      SelectedType = _types.SingleOrDefault(p => p.Type == originalType);
    }

    public string OriginalTypeName { get; private set; }

    protected override void UpdateFilter()
    {
      UpdateAvailableTypes();
    }

    /// <summary>
    /// Passes keyboard focus on to the combo box and marks the event handled so it stops routing.
    /// </summary>
    private void TypeSelector_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
      typeCombo.Focus();
      e.Handled = true;
    }
  }
  public class DropDownTypeViewModel : NotificationObject
  {
    private readonly string _alias;

    public DropDownTypeViewModel(Type type, string alias)
    {
      Type = type;
      _alias = alias;
    }

    public Type Type { get; private set; }

    /// <summary>
    /// A null, empty or whitespace-only alias falls back to the plain Type.Name.
    /// </summary>
    public string DisplayName
    {
      get
      {
        if (!string.IsNullOrWhiteSpace(_alias))
        {
          return _alias;
        }

        return Type.Name;
      }
    }
  }
}
