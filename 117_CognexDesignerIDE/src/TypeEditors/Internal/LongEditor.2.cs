/*
 * Edits long values with a LongUpDown whose range and step come from optional, positional Attach
 * options.
 */
using System;
using System.Globalization;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("", typeof(long))]
    class LongEditor : TypeEditor<Xceed.Wpf.Toolkit.LongUpDown>
    {
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            // Two or more options set Minimum and Maximum, and a third also sets Increment. For
            // example, {"0","100","5"} gives 0 to 100 in steps of 5, while a single option is
            // ignored. Invariant culture makes string parsing independent of the user's locale.
            if (options != null)
            {
                if (options.Length >= 2)
                {
                    Editor.Minimum = Convert.ToInt64(options[0], CultureInfo.InvariantCulture);
                    Editor.Maximum = Convert.ToInt64(options[1], CultureInfo.InvariantCulture);
                }

                if (options.Length >= 3)
                    Editor.Increment = Convert.ToInt64(options[2], CultureInfo.InvariantCulture);
            }
        }
        protected override void SetValueDependencyProperty()
        {
            ValueProperty = Xceed.Wpf.Toolkit.NumericUpDown<long?>.ValueProperty;
        }
    }
}
