/*
 * Edits DateTime values with the toolkit DateTimePicker, whose Value property is the dependency
 * property the base editor binds to.
 */
using System;
using Xceed.Wpf.Toolkit;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("datetime", typeof(DateTime))]
    public class DateTimeEditor : TypeEditor<DateTimePicker>
    {
        protected override void SetValueDependencyProperty()
        {
            ValueProperty = DateTimePicker.ValueProperty;
        }
    }
}
