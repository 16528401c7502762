/*
 * Hosts a DoubleUpDown as the editor for double, float and decimal properties, configures it from
 * the options array, and binds its nullable double Value two-way to a source property. Attach
 * reads the options by count: a single element is a format string, while two or more give minimum
 * and maximum, then increment, then an update-trigger name. BindTo uses the trigger that Attach
 * stored, so Attach must run first for that option to apply. Button clicks re-parse the typed text
 * into Value.
 */
using Cognex.Designer.Controls;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Xceed.Wpf.Toolkit;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
  [ExportTypeEditor("double", new Type[] { typeof(double), typeof(float), typeof(decimal) })]
  internal class DoubleEditor : TypeEditor<DoubleUpDown>
  {
    // Default format applied in SetControlProperties unless a single option replaces it.
    private string format = "0.00";
    private UpdateSourceTrigger trigger = UpdateSourceTrigger.PropertyChanged;

    public override void Attach(object initialValue, Type expectedDataType, object[] options)
    {
      base.Attach(initialValue, expectedDataType, options);
      Editor.ClipValueToMinMax = true;
      (this.Editor).UpdateValueOnEnterKey = true;
      // Passing true means the handler still runs when the control's own buttons have already
      // marked the click handled.
      Editor.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(this.DoubleEditorEvenhandler), true);
      if (options == null)
        return;
      // With two or more options the first is the minimum instead, so the format stays "0.00".
      if (options.Length == 1)
      {
        format = (string)options[0];
        Editor.FormatString = format;
      }
      if (options.Length >= 2)
      {
        // Invariant culture makes {"0", "10", "0.5"} give range 0 to 10, step 0.5, in any locale.
        Editor.Minimum = Convert.ToDouble(options[0], CultureInfo.InvariantCulture);
        Editor.Maximum = Convert.ToDouble(options[1], CultureInfo.InvariantCulture);
      }
      if (options.Length >= 3)
        Editor.Increment = Convert.ToDouble(options[2], CultureInfo.InvariantCulture);
      // The name must match an UpdateSourceTrigger member such as "LostFocus", or Enum.Parse
      // throws.
      if (options.Length >= 4)
        trigger = (UpdateSourceTrigger)Enum.Parse(typeof(UpdateSourceTrigger), (string)options[3]);
    }

    public override void BindTo(object source, string path)
    {
      Binding binding = new Binding(path);
      binding.Source = source;
      binding.Mode = System.Windows.Data.BindingMode.TwoWay;
      binding.ValidatesOnExceptions = true;
      binding.ValidatesOnDataErrors = true;
      binding.UpdateSourceTrigger = trigger;
      BindingOperations.SetBinding(Editor, (DependencyProperty)ValueProperty, binding);
    }

    protected override void SetControlProperties()
    {
      base.SetControlProperties();
      Editor.FormatString = format;
    }

    protected override void SetValueDependencyProperty()
    {
      ValueProperty = NumericUpDown<double?>.ValueProperty;
    }
    private void DoubleEditorEvenhandler(object sender, RoutedEventArgs e)
    {
      if (sender is DoubleUpDown upDown)
      {
        string txt = upDown.Text;
        // Text is parsed with the current culture; unparsable text leaves the existing Value
        // unchanged.
        upDown.Value = double.TryParse(txt, out var iSet) ? iSet : upDown.Value;
      }
    }
  }
}
