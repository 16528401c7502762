/*
 * Base control for type pickers: it holds the shared dependency properties and routes their
 * changes to overridable hooks, which do nothing here. A change to LocallyDefinedTypes goes to
 * RegisterLocallyDefinedTypes, ResultViewMode to UpdateHighlighting, and Filter to UpdateFilter;
 * ComplexTypeSearchEnabled and IsFilteringAllowed have no callback. Subclasses report a chosen
 * type through OnTypeUpdated, which raises TypeUpdated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reactive;
using System.Reactive.Subjects;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser
{
  public class TypeSelectorBase : UserControl
  {
    public event EventHandler<ValueChangedEventArgs> TypeUpdated;

    public static readonly DependencyProperty LocallyDefinedTypesProperty =
      DependencyProperty.Register(
        "LocallyDefinedTypes", typeof(IEnumerable<Type>), typeof(TypeSelectorBase),
        new PropertyMetadata(null, TypeBrowserPropertyChangedCallback));

    public static readonly DependencyProperty ComplexTypeSearchEnabledProperty =
      DependencyProperty.Register(
        "ComplexTypeSearchEnabled", typeof(bool), typeof(TypeSelectorBase), new PropertyMetadata(true));

    /// <summary>
    /// Defaults to four flags combined, so a fresh control has PredefinedTypes, GeneralShortList,
    /// History and AllRegisteredTypes all set; any change calls UpdateHighlighting.
    /// </summary>
    public static readonly DependencyProperty ResultViewModeProperty =
      DependencyProperty.Register(
        "ResultViewMode", typeof(ResultViewMode), typeof(TypeSelectorBase),
        new PropertyMetadata(ResultViewMode.PredefinedTypes | ResultViewMode.GeneralShortList | ResultViewMode.History | ResultViewMode.AllRegisteredTypes, TypeBrowserPropertyChangedCallbackRelHighLigh));

    public static readonly DependencyProperty IsFilteringAllowedProperty =
      DependencyProperty.Register("IsFilteringAllowed", typeof(bool), typeof(TypeSelectorBase), new PropertyMetadata(true));
    
    /// <summary>
    /// Types to leave out of a subclass's list; in DropDownTypeSelector a null value excludes
    /// nothing.
    /// </summary>
    public static readonly DependencyProperty FilterProperty =
      DependencyProperty.Register(
        nameof(Filter), typeof(IEnumerable<Type>), typeof(TypeSelectorBase),
        new PropertyMetadata(null, TypeBrowserPropertyChangedCallbackFilter));

    public IEnumerable<Type> LocallyDefinedTypes
    {
      get { return (IEnumerable<Type>)GetValue(LocallyDefinedTypesProperty); }
      set { SetValue(LocallyDefinedTypesProperty, value); }
    }

    public ResultViewMode ResultViewMode
    {
      get { return (ResultViewMode)GetValue(ResultViewModeProperty); }
      set { SetValue(ResultViewModeProperty, value); }
    }

    public bool ComplexTypeSearchEnabled
    {
      get { return (bool)GetValue(ComplexTypeSearchEnabledProperty); }
      set { SetValue(ComplexTypeSearchEnabledProperty, value); }
    }

    public bool IsFilteringAllowed
    {
      get { return (bool)GetValue(IsFilteringAllowedProperty); }
      set { SetValue(IsFilteringAllowedProperty, value); }
    }

    public IEnumerable<Type> Filter
    {
      get { return (IEnumerable<Type>)GetValue(FilterProperty); }
      set { SetValue(FilterProperty, value); }
    }

    private static void TypeBrowserPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var me = d as TypeSelectorBase;
      if (me == null)
      {
        return;
      }

      if (e.OldValue == e.NewValue)
      {
        return;
      }

      // The property is typed IEnumerable<Type>, so the cast only yields null when the value was
      // cleared, and subclasses receive that null too.
      me.RegisterLocallyDefinedTypes(e.NewValue as IEnumerable<Type>);
    }

    /// <summary>
    /// Unlike the other two callbacks it has no old-versus-new check, so the hook runs for every
    /// change WPF reports.
    /// </summary>
    private static void TypeBrowserPropertyChangedCallbackRelHighLigh(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var me = d as TypeSelectorBase;
      if (me == null)
      {
        return;
      }

      me.UpdateHighlighting();
    }

    private static void TypeBrowserPropertyChangedCallbackFilter(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var me = d as TypeSelectorBase;
      if (me == null)
      {
        return;
      }

      if (e.NewValue == e.OldValue)
      {
        return;
      }

      me.UpdateFilter();
    }

    private ISupportedTypes _typeProvider;

    /// <summary>
    /// Only stores the value here; an override may rebuild its list on set, as DropDownTypeSelector
    /// does.
    /// </summary>
    public virtual ISupportedTypes TypeProvider
    {
      get { return _typeProvider; }
      set { _typeProvider = value; }
    }
    public virtual void UpdateType(Type t)
    {
    }

    protected virtual void RegisterLocallyDefinedTypes(IEnumerable<Type> predefinedTypes)
    {
    }

    /// <summary>
    /// Copies the delegate to a local before the null check, so a handler removed in between cannot
    /// cause a call on null.
    /// </summary>
    protected virtual void OnTypeUpdated(ValueChangedEventArgs e)
    {
      var handler = TypeUpdated;
      if (handler != null)
      {
        handler(this, e);
      }
    }
    
    /// <summary>
    /// Same as the other overload but wraps the bare Type; a null Type is passed on as is.
    /// </summary>
    protected virtual void OnTypeUpdated(Type newValue)
    {
      var handler = TypeUpdated;
      if (handler != null)
      {
        handler(this, new ValueChangedEventArgs(newValue));
      }
    }

    protected virtual void UpdateHighlighting()
    {
    }

    protected virtual void UpdateFilter()
    {
    }
  }
}
