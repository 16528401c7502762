using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media;

namespace Cognex.Designer.InSight.IDE
{
  public class ColorPicker : UserControl, IComponentConnector
  {
    private Color _selectedColor;
    private bool _supportsTransparent;
    private EventHandler SelectedColorChangedEventHandler;
    internal ListBox DefaultPicker;
    private bool _contentLoaded;

    public ColorPicker()
    {
      this._selectedColor = Colors.Transparent;
      this.InitializeComponent();
      this.DefaultPicker.SelectionChanged += new SelectionChangedEventHandler(this.DefaultPicker_SelectionChanged);
    }

    public Color SelectedColor
    {
      get
      {
        return this._selectedColor;
      }
      set
      {
        if (this._selectedColor == value)
          return;
        this._selectedColor = value;
        EventHandler selectedColorChanged = this.SelectedColorChangedEventHandler;
        if (selectedColorChanged == null)
          return;
        selectedColorChanged((object) this, EventArgs.Empty);
      }
    }

    public bool SupportsTransparent
    {
      get
      {
        return this._supportsTransparent;
      }
      set
      {
        this._supportsTransparent = value;
        this.InitializePicker();
      }
    }

    private void InitializePicker()
    {
      if (this.DefaultPicker.Items != null)
        this.DefaultPicker.Items.Clear();
      List<Tuple<string, Color, float>> selectableColors = new CustomColors().SelectableColors;
      selectableColors.Sort((first, second) => first.Item3.CompareTo(second.Item3));
      foreach (Tuple<string, Color, float> tuple in selectableColors)
      {
        if (this._supportsTransparent || tuple.Item2 != Colors.Transparent)
          this.DefaultPicker.Items.Add((object) tuple);
      }
    }

    private void DefaultPicker_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (this.DefaultPicker.SelectedValue is Tuple<string, Color, float>)
        this.SelectedColor = ((Tuple<string, Color, float>) this.DefaultPicker.SelectedValue).Item2;
      FrameworkElement frameworkElement = (FrameworkElement) this;
      do
      {
        if (frameworkElement.Parent != null)
          frameworkElement = (FrameworkElement) frameworkElement.Parent;
        else
          break;
      }
      while (!(frameworkElement is ContextMenu));
      if (!(frameworkElement is ContextMenu))
        return;
      ((ContextMenu) frameworkElement).IsOpen = false;
    }

    public event EventHandler SelectedColorChanged
    {
      add
      {
        EventHandler comparand1 = this.SelectedColorChangedEventHandler;
        EventHandler comparand2;
        do
        {
          comparand2 = comparand1;
          EventHandler eventHandler = (EventHandler) Delegate.Combine((Delegate) comparand2, (Delegate) value);
          comparand1 = Interlocked.CompareExchange<EventHandler>(ref this.SelectedColorChangedEventHandler, eventHandler, comparand2);
        }
        while (comparand1 != comparand2);
      }
      remove
      {
        EventHandler comparand1 = this.SelectedColorChangedEventHandler;
        EventHandler comparand2;
        do
        {
          comparand2 = comparand1;
          EventHandler eventHandler = (EventHandler) Delegate.Remove((Delegate) comparand2, (Delegate) value);
          comparand1 = Interlocked.CompareExchange<EventHandler>(ref this.SelectedColorChangedEventHandler, eventHandler, comparand2);
        }
        while (comparand1 != comparand2);
      }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public void InitializeComponent()
    {
      if (this._contentLoaded)
        return;
      this._contentLoaded = true;
      Application.LoadComponent((object) this, new Uri("/Cognex.Designer.InSight.IDE;component/inspectchoice/colorpicker.xaml", UriKind.Relative));
    }

    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void IComponentConnector.Connect(int connectionId, object target)
    {
      if (connectionId == 1)
      {
        this.DefaultPicker = (ListBox) target;
      }
      else
      {
        this._contentLoaded = true;
      }
    }
  }
}
