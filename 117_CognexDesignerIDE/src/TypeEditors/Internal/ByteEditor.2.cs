/*
 * Registers a spin box editor as the default for byte values, with optional limits taken from the
 * editor options.
 */
namespace Cognex.Designer.IDE.TypeEditors.Internal {

    using System;
    using Cognex.Designer.IDE.Controls.Internal;
    using Xceed.Wpf.Toolkit;
    using System.Globalization;

    [ExportTypeEditor("", typeof(byte))]
    internal class ByteEditor : TypeEditor<ByteUpDown>
    {
        public override void Attach(Object initialValue, Type expectedDataType, Object[] options) {
            base.Attach(initialValue, expectedDataType, options);
            if (options != null) {
                // The minimum and maximum are set only when both are given, so a single option is
                // ignored. A third option sets the step size.
                if (options.Length >= 2) {
                    // Convert.ToByte throws if a value is outside 0 to 255 or, for strings, is not
                    // a number. The invariant culture fixes how strings are parsed.
                    this.Editor.Minimum = Convert.ToByte(options[0], CultureInfo.InvariantCulture);
                    this.Editor.Maximum = Convert.ToByte(options[1], CultureInfo.InvariantCulture);

                    if (options.Length >= 3) {
                        this.Editor.Increment = Convert.ToByte(options[2], CultureInfo.InvariantCulture);
                    }
                }
            }
        }

        protected override void SetValueDependencyProperty() {
            this.ValueProperty = ByteUpDown.ValueProperty;
        }
    }
}
