/*
 * Registers a "datetime" editor for DateTime values, built on a DateTimePicker whose nullable
 * Value is the bound property.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit;
using Xceed.Wpf.Toolkit.Primitives;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("datetime", typeof(DateTime))]
    public class DateTimeEditor : TypeEditor<DateTimePicker>
    {
        protected override void SetValueDependencyProperty()
        {
            ValueProperty = UpDownBase<DateTime?>.ValueProperty;
        }
    }
}
