/*
 * Shows a byte array as one line of hyphen-separated hex pairs, such as 0A-FF-10, in a single
 * reused TextBlock. OnValueChanged rebuilds the text and passes the label to UpdateContent.
 */
using System;
using System.Linq;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Visualization.Internal
{
    [ExportVisualizer(typeof(byte), typeof(byte[]))]
    internal class ByteArrayVisualizer : Visualizer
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
            byte[] bytes = this.Subject as byte[];
            string label;

            if (bytes != null)
            {
                // Only the first 100 bytes are formatted. A 250-byte array gives 100 pairs
                // followed by the ellipsis added below.
                label = BitConverter.ToString(bytes.Take(100).ToArray());

                if (bytes.Length > 100)
                {
                    label += "...";
                }
            }
            else
            {
                // A null subject, or one that is not a byte array, clears the text so the previous
                // value is not left showing.
                label = string.Empty;
            }

            this.label.Text = label;
            this.UpdateContent(this.label);
        }
        #endregion
    }
}
