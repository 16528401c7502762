/*
 * A canvas item that tracks a selection flag and binds a fixed set of appearance properties
 * against the element its content presenter produces. Setting IsSelected raises a bubbling
 * Selected or Unselected routed event through overridable hooks, so ancestors can react. During
 * measure the item finds the element under its ContentPresenter and, whenever that element
 * changes, rebinds the property table against it or clears the bindings when there is none.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Implementation.SetupMode.Controls;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
  public class SmartCanvasItem : ContentControl
  {
    /// <summary>
    /// Defaults to false and binds two-way by default; the change callback fires only when the
    /// effective value changes, so setting the same value again raises no event.
    /// </summary>
    public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(SmartCanvasItem), (PropertyMetadata) new FrameworkPropertyMetadata((object) false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault | FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(SmartCanvasItem.OnIsSelectedPropertyChanged)));
    private readonly TabStopContentTypeChecker m_ContentControlTabStopChecker = new TabStopContentTypeChecker();
    public static readonly RoutedEvent SelectedEvent = EventManager.RegisterRoutedEvent("Selected", RoutingStrategy.Bubble, typeof (RoutedEventHandler), typeof (SmartCanvasItem));
    public static readonly RoutedEvent UnselectedEvent = EventManager.RegisterRoutedEvent("Unselected", RoutingStrategy.Bubble, typeof (RoutedEventHandler), typeof (SmartCanvasItem));
    /// <summary>
    /// Shared by all instances and only read: each key is a property of this item bound to the
    /// content with the listed mode. BorderThickness is OneTime, so it is taken once per binding
    /// rather than tracked like the OneWay entries.
    /// </summary>
    private static readonly Dictionary<DependencyProperty, BindingMode> s_Bindings = new Dictionary<DependencyProperty, BindingMode>()
    {
      {
        ContentControl.BackgroundProperty,
        BindingMode.OneWay
      },
      {
        ContentControl.ForegroundProperty,
        BindingMode.OneWay
      },
      {
        ContentControl.BorderBrushProperty,
        BindingMode.OneWay
      },
      {
        ContentControl.BorderThicknessProperty,
        BindingMode.OneTime
      },
      {
        ContentControl.FontSizeProperty,
        BindingMode.OneWay
      },
      {
        ContentControl.FontFamilyProperty,
        BindingMode.OneWay
      },
      {
        ContentControl.FontStretchProperty,
        BindingMode.OneWay
      },
      {
        ContentControl.FontStyleProperty,
        BindingMode.OneWay
      },
      {
        ContentControl.FontWeightProperty,
        BindingMode.OneWay
      },
      {
        ContentControl.VerticalContentAlignmentProperty,
        BindingMode.OneWay
      },
      {
        ContentControl.HorizontalContentAlignmentProperty,
        BindingMode.OneWay
      }
    };
    /// <summary>
    /// Element whose properties are currently bound; comparing against it keeps the bindings from
    /// being rebuilt on every measure pass.
    /// </summary>
    private UIElement m_ConfiguredContent;

    protected override void OnContentChanged(object oldContent, object newContent)
    {
      base.OnContentChanged(oldContent, newContent);
      // The item stops on Tab when it has no content or content of a type the checker supports.
      this.IsTabStop = newContent == null || this.m_ContentControlTabStopChecker.IsSupported(newContent.GetType());
    }

    [Category("Appearance")]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    public bool IsSelected
    {
      get
      {
        return (bool) this.GetValue(SmartCanvasItem.IsSelectedProperty);
      }
      set
      {
        this.SetValue(SmartCanvasItem.IsSelectedProperty, (object) value);
      }
    }

    public event RoutedEventHandler Selected
    {
      add
      {
        this.AddHandler(SmartCanvasItem.SelectedEvent, (Delegate) value);
      }
      remove
      {
        this.RemoveHandler(SmartCanvasItem.SelectedEvent, (Delegate) value);
      }
    }

    public event RoutedEventHandler Unselected
    {
      add
      {
        this.AddHandler(SmartCanvasItem.UnselectedEvent, (Delegate) value);
      }
      remove
      {
        this.RemoveHandler(SmartCanvasItem.UnselectedEvent, (Delegate) value);
      }
    }

    /// <summary>
    /// An override that skips the base call suppresses the Selected event, and likewise for
    /// Unselected below.
    /// </summary>
    protected virtual void OnSelected(RoutedEventArgs e)
    {
      this.RaiseEvent(e);
    }

    protected virtual void OnUnselected(RoutedEventArgs e)
    {
      this.RaiseEvent(e);
    }

    protected override System.Windows.Size MeasureOverride(System.Windows.Size constraint)
    {
      // The presenter is measured and its desired size returned, so the content decides the item's
      // size; without a presenter the base measure is used.
      ContentPresenter child = this.FindVisualChild<ContentPresenter>(1);
      if (child == null)
        return base.MeasureOverride(constraint);
      child.Measure(constraint);
      UIElement visualChild = child.FindVisualChild<UIElement>(1);
      // Rebinds only when the element differs from the last one, including a switch to none; a
      // first pass with no element does nothing since both are null.
      if (this.m_ConfiguredContent != visualChild)
      {
        this.m_ConfiguredContent = visualChild;
        this.ConfigureContent(visualChild);
      }
      return child.DesiredSize;
    }


    protected override System.Windows.Size ArrangeOverride(System.Windows.Size arrangeBounds)
    {
      return base.ArrangeOverride(arrangeBounds);
    }

    /// <summary>
    /// The property is registered only on this class, so d is a SmartCanvasItem; true raises
    /// Selected and false raises Unselected, each with this item as source.
    /// </summary>
    private static void OnIsSelectedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      SmartCanvasItem smartCanvasItem = d as SmartCanvasItem;
      if ((bool) e.NewValue)
        smartCanvasItem.OnSelected(new RoutedEventArgs(SmartCanvasItem.SelectedEvent, (object) smartCanvasItem));
      else
        smartCanvasItem.OnUnselected(new RoutedEventArgs(SmartCanvasItem.UnselectedEvent, (object) smartCanvasItem));
    }

    /// <summary>
    /// Null content removes every binding in the table so none stays tied to a removed element;
    /// otherwise each entry is bound with PropertyChanged as update trigger.
    /// </summary>
    private void ConfigureContent(DependencyObject content)
    {
      if (content == null)
      {
        this.ClearBindings();
        return;
      }
      foreach (System.Collections.Generic.KeyValuePair<DependencyProperty, BindingMode> keyValuePair in SmartCanvasItem.s_Bindings)
        this.SetBinding(keyValuePair.Key, content, keyValuePair.Value, UpdateSourceTrigger.PropertyChanged);
    }

    private void ClearBindings()
    {
      foreach (DependencyProperty property in SmartCanvasItem.s_Bindings.Keys)
        BindingOperations.ClearBinding((DependencyObject) this, property);
    }
  }
}
