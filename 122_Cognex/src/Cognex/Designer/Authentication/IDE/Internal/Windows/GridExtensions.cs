/*
 * Keeps an attached IsValid flag on a DataGrid matched to whether any generated row container has
 * a validation error. Setting IsValidationAttached to true subscribes one shared handler to
 * SelectionChanged and LostFocus, and setting it to false unsubscribes it. The handler rescans all
 * rows on each event. IsValid defaults to true and changes only after one of those events fires.
 */
using System;

using System.Runtime.CompilerServices;
using System.Windows;

using Validation = System.Windows.Controls.Validation;
using System.Windows.Controls;

namespace Cognex.Designer.Authentication.IDE.Internal.Windows;

public abstract class GridExtensions
{
  public static readonly DependencyProperty IsValidationAttachedProperty =
    DependencyProperty.RegisterAttached("IsValidationAttached", typeof(bool), typeof(GridExtensions),
      new FrameworkPropertyMetadata((PropertyChangedCallback)OnIsValidationAttachedChanged));

  public static readonly DependencyProperty IsValidProperty = DependencyProperty.RegisterAttached("IsValid", typeof(bool), typeof(GridExtensions), (PropertyMetadata)new UIPropertyMetadata((object)true));

  public static bool GetIsValidationAttached(DataGrid obj, bool value)
  {
    return Convert.ToBoolean(obj.GetValue(IsValidationAttachedProperty));
  }

  public static void OnIsValidationAttachedChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
  {
    if (!(obj is DataGrid dataGrid) || e.NewValue == e.OldValue)
      return;
    if (Convert.ToBoolean(e.NewValue))
    {
      dataGrid.SelectionChanged += new SelectionChangedEventHandler(OnSelectionChanged);
      dataGrid.LostFocus += new RoutedEventHandler(OnSelectionChanged);
    }
    else
    {
      // Removing a fresh delegate still detaches the earlier one, because delegates to the same
      // static method compare equal.
      dataGrid.SelectionChanged -= new SelectionChangedEventHandler(OnSelectionChanged);
      dataGrid.LostFocus -= new RoutedEventHandler(OnSelectionChanged);
    }
  }

  /// <summary>
  /// The parameter is typed EventArgs so that one method fits both the SelectionChanged and
  /// LostFocus delegates.
  /// </summary>
  private static void OnSelectionChanged(object sender, EventArgs e)
  {
    DataGrid dataGrid = (DataGrid)sender;
    for (int index = 0; index < dataGrid.Items.Count; ++index)
    {
      // Rows without a generated container, such as virtualized off-screen rows, give null and are
      // skipped, so their errors are not counted.
      DependencyObject container = dataGrid.ItemContainerGenerator.ContainerFromIndex(index);
      if (container != null && Validation.GetHasError(container))
      {
        SetIsValid(dataGrid, false);
        return;
      }
    }
    SetIsValid(dataGrid, true);
  }

  public static void SetIsValidationAttached(DataGrid obj, bool value)
  {
    obj.SetValue(IsValidationAttachedProperty, (object)value);
  }

  private static void SetIsValid(DataGrid element, bool value)
  {
    element.SetValue(IsValidProperty, (object)value);
  }

  public static bool GetIsValid(DataGrid obj, bool value)
  {
    return Convert.ToBoolean(obj.GetValue(IsValidProperty));
  }
}
