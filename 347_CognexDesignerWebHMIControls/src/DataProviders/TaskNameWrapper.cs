/*
 * Defines the task name wrapper and a converter that maps it to and from strings. To string goes
 * through the wrapper's ToString, giving the connected component's short name or an empty string;
 * from a string builds a new wrapper addressed at that name.
 */
using System;
using System.ComponentModel;
using System.Globalization;


namespace Cognex.Designer.WebHMI.Controls.DataProviders
{
    [TypeConverter(typeof(TaskNameWrapperConverter))]
    public class TaskNameWrapper : ApplicationComponentNameWrapper<TaskNameWrapper>
    {
        public TaskNameWrapper(string componentName) : base(componentName)
        {
        }
    }

    public class TaskNameWrapperConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var v = value as TaskNameWrapper;
            if (value is TaskNameWrapper)
            {
                return v.ToString();
            }

            // Any value that is not a task name wrapper, including null, converts to null.
            return null;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return new TaskNameWrapper(value as string);
        }
    }
}
