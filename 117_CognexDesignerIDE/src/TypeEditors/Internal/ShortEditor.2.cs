/*
 * Edits short values with a ShortUpDown control. Attach sets no limits of its own, so the
 * control's defaults apply unless the options supply a minimum and maximum as the first two
 * entries. A third option sets the step.
 */
using System;
using System.Globalization;
using Cognex.Designer.UI.Utils;
using Xceed.Wpf.Toolkit;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("", typeof(short))]
    internal class ShortEditor : TypeEditor<ShortUpDown>
    {
        public override void Attach(object initialValue, System.Type expectedDataType, params object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            if (options != null)
            {
                // A single option is ignored. An option outside the short range, such as 40000,
                // makes Convert.ToInt16 throw an OverflowException.
                if (options.Length >= 2)
                {
                    //This check is to catch bindings set on Min value.
                    this.Editor.Minimum = Convert.ToInt16(options[0], CultureInfo.InvariantCulture);

                    //This check is to catch bindings from ExportTypeEditor attribute
                    this.Editor.Maximum = Convert.ToInt16(options[1], CultureInfo.InvariantCulture);
                }

                if (options.Length >= 3)
                {
                    // The step is parsed in the same way, so an option that is not an integer in
                    // the short range throws.
                    this.Editor.Increment = Convert.ToInt16(options[2], CultureInfo.InvariantCulture);
                }
            }
        }

        protected override void SetValueDependencyProperty()
        {
            ValueProperty = ShortUpDown.ValueProperty;
        }
    }
}
