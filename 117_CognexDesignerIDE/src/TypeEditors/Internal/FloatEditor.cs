namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    using System;
    using System.Globalization;
    using System.Windows;

    using Xceed.Wpf.Toolkit;
    using Xceed.Wpf.Toolkit.Primitives;

    /// <summary>
    /// Registered for float while the control edits a double?, so the range below keeps typed
    /// values within what a float can hold.
    /// </summary>
    [ExportTypeEditor("float", typeof(float))]
    internal class FloatEditor : TypeEditor<DoubleUpDown>
    {
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            // Turn on clip to min/max.  We restrict the range below, and
            // don't want values to fail to paste due to this restriction.
            this.Editor.ClipValueToMinMax = true;

            // Apply defaults
            this.Editor.Minimum = float.MinValue;
            // With clipping on, an entry beyond the float range is clamped to these limits instead
            // of being rejected.
            this.Editor.Maximum = float.MaxValue;

            // If options include a min, max, set the range
            if (options != null)
            {
                // Min and max are applied only as a pair, so a single option is ignored. Invariant
                // culture makes "0.5" parse the same in every locale.
                if (options.Length >= 2)
                {
                    this.Editor.Minimum = Convert.ToSingle(options[0], CultureInfo.InvariantCulture);
                    this.Editor.Maximum = Convert.ToSingle(options[1], CultureInfo.InvariantCulture);
                }

                if (options.Length >= 3)
                {
                    this.Editor.Increment = Convert.ToSingle(options[2], CultureInfo.InvariantCulture);
                }
            }
        }

        protected override void SetValueDependencyProperty()
        {
            this.ValueProperty = UpDownBase<double?>.ValueProperty;
        }

        protected override void SetControlProperties()
        {
            base.SetControlProperties();
            // The format is the shared prefix plus the culture's decimal digit count. For example,
            // a count of 2 appends "2".
            this.Editor.FormatString = ValueEntry.MinValuePrecisionFormat + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalDigits;
        }
    }
}
