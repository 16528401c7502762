/*
 * Edits a byte through a ByteUpDown spinner whose Value property carries the value, with an
 * optional range and step read from the options passed to Attach.
 */
using System.Globalization;
using Cognex.Designer.IDE.TypeEditors.Internal;
using Xceed.Wpf.Toolkit;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("", typeof(byte))]
    internal class ByteEditor: TypeEditor<ByteUpDown>
    {
        public override void Attach(object initialValue, System.Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            // Null options or fewer than two entries leave the spinner defaults; two entries set
            // Minimum and Maximum, and a third sets Increment, each converted with Convert.ToByte,
            // which throws for values outside 0 to 255.
            if (options != null)
            {
                if (options.Length >= 2)
                {
                    Editor.Minimum = System.Convert.ToByte(options[0], CultureInfo.InvariantCulture);
                }

                if (options.Length >= 2)
                {
                    Editor.Maximum = System.Convert.ToByte(options[1], CultureInfo.InvariantCulture);
                }

                if (options.Length >= 3)
                {
                    Editor.Increment = System.Convert.ToByte(options[2], CultureInfo.InvariantCulture);
                }
            }
        }

        protected override void SetValueDependencyProperty()
        {
            ValueProperty = ByteUpDown.ValueProperty;
        }
    }
}
