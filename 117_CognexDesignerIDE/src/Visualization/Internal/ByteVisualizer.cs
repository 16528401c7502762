/*
 * Shows a single byte in hex and in decimal, for example 0x1F (31), in a TextBlock that is reused
 * on every value change.
 */
using System;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Visualization.Internal
{
    [ExportVisualizer(typeof(byte))]
    internal class ByteVisualizer : Visualizer
    {
        #region Data Members

        private readonly TextBlock label = new TextBlock();

        #endregion
        #region Protected Methods

        protected override bool IsComplexVisualizer()
        {
            return false;
        }

        protected override void OnValueChanged()
        {
            byte value;
            String formattedValue;

            if (this.Subject != null)
            {
                // This unboxing cast needs the subject to be exactly a boxed byte. Any other
                // non-null type throws InvalidCastException.
                value = (byte)this.Subject;
                // BitConverter on a one-element array gives the two hex digits without a
                // separator, and the {1} slot prints the decimal value.
                formattedValue = string.Format("0x{0} ({1})", BitConverter.ToString(new byte[] { value }), value);

                this.label.Text = formattedValue;
                this.UpdateContent(this.label);
            }
            else
            {
                // A null subject clears the label but still hands it to UpdateContent.
                this.label.Text = String.Empty;
                this.UpdateContent(this.label);
            }
        }
        #endregion
    }
}
