/*
 * Edits float values with a DoubleUpDown control. Attach first limits input to the float range.
 * Its options can then replace those limits: the first two give the minimum and maximum, and a
 * third gives the step. SetControlProperties shows values with four decimals.
 */
using System;
using System.Globalization;
using Xceed.Wpf.Toolkit;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("float", typeof(float))]
    internal class FloatEditor : TypeEditor<DoubleUpDown>
    {
        public override void Attach(object initialValue, System.Type expectedDataType, params object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);       
            // With clipping on, a typed value outside the limits is moved to the nearest limit
            // rather than kept.
            this.Editor.ClipValueToMinMax = true;

            // These default limits keep the double-based control within what a float can hold.
            this.Editor.Minimum = float.MinValue;
            this.Editor.Maximum = float.MaxValue;
           
            if (options != null)
            {
                // Minimum and maximum are read only as a pair, so a single option is ignored.
                // Invariant culture means a string such as "0.5" parses the same under any UI
                // culture.
                if (options.Length >= 2)
                {
                    //This check is to catch bindings set on Min value.
                    this.Editor.Minimum = Convert.ToSingle(options[0], CultureInfo.InvariantCulture);                 

                    //This check is to catch bindings from ExportTypeEditor attribute
                    this.Editor.Maximum = Convert.ToSingle(options[1], CultureInfo.InvariantCulture);
                }
                if (options.Length >= 3)
                {
                    // The step is parsed as a float and then widened, so "0.1" becomes about
                    // 0.10000000149.
                    this.Editor.Increment = (double)Convert.ToSingle(options[2], CultureInfo.InvariantCulture);
                }
            }
        }

        protected override void SetValueDependencyProperty()
        {
            ValueProperty = DoubleUpDown.ValueProperty;
        }

        /// <summary>
        /// Set control properties.
        /// </summary>
        protected override void SetControlProperties()
        {
            base.SetControlProperties();
            // "N4" shows four decimals with group separators, for example 1234.5 as 1,234.5000
            // under an en-US culture.
            this.Editor.FormatString = "N4";
        }
    }
}
