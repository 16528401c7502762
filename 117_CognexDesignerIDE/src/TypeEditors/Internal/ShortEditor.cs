/*
 * Edits short values in a ShortUpDown. After the base attach, options set the minimum and maximum
 * only when both are present, and a third option sets the increment.
 */
namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    using System;
    using System.Globalization;
    using System.Windows;

    using Xceed.Wpf.Toolkit;
    using Xceed.Wpf.Toolkit.Primitives;

    [ExportTypeEditor("", typeof(short))]
    internal class ShortEditor : TypeEditor<ShortUpDown>
    {
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            if (options != null)
            {
                if (options.Length >= 2)
                {
                    // Convert.ToInt16 throws OverflowException for values outside -32768 to 32767,
                    // for example an option of 40000.
                    this.Editor.Minimum = Convert.ToInt16(options[0], CultureInfo.InvariantCulture);
                    this.Editor.Maximum = Convert.ToInt16(options[1], CultureInfo.InvariantCulture);
                }

                if (options.Length >= 3)
                {
                    this.Editor.Increment = Convert.ToInt16(options[2], CultureInfo.InvariantCulture);
                }
            }
        }

        protected override void SetValueDependencyProperty()
        {
            this.ValueProperty = UpDownBase<short?>.ValueProperty;
        }
    }
}
