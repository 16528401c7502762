/*
 * Edits long values in a LongUpDown. After the base attach, options set the minimum and maximum
 * (both or neither) and an optional increment. They are converted with the invariant culture, so a
 * string such as "1000" parses the same under any locale.
 */
namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    using System;
    using System.Globalization;
    using System.Windows;

    using Xceed.Wpf.Toolkit;
    using Xceed.Wpf.Toolkit.Primitives;

    [ExportTypeEditor("", typeof(long))]
    internal class LongEditor : TypeEditor<LongUpDown>
    {
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            if (options != null)
            {
                if (options.Length >= 2)
                {
                    this.Editor.Minimum = Convert.ToInt64(options[0], CultureInfo.InvariantCulture);
                    this.Editor.Maximum = Convert.ToInt64(options[1], CultureInfo.InvariantCulture);
                }

                // A third option sets Increment, and any array long enough to reach it has already
                // set the range above.
                if (options.Length >= 3)
                {
                    this.Editor.Increment = Convert.ToInt64(options[2], CultureInfo.InvariantCulture);
                }
            }
        }

        protected override void SetValueDependencyProperty()
        {
            this.ValueProperty = UpDownBase<long?>.ValueProperty;
        }
    }
}
