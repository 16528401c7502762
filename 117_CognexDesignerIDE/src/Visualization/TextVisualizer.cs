/*
 * Acts as the fallback visualizer, showing a subject's ToString in a single reused TextBlock.
 * Visualizer's Subject setter calls OnValueChanged, which refreshes that text.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Visualization
{
    internal class TextVisualizer : Visualizer
    {
        private readonly TextBlock textBlock;

        public TextVisualizer()
        {
            this.textBlock = new TextBlock();
        }

        protected override bool IsComplexVisualizer()
        {
            return false;
        }

        protected override void OnValueChanged()
        {
            if (Subject != null)
            {
                this.textBlock.Text = this.Subject.ToString();
            }
            else
            {
                // A null subject shows an empty block rather than leaving the previous text in
                // place.
                this.textBlock.Text = string.Empty;
            }

            // The same TextBlock is passed every time, so after the first call UpdateContent sees
            // the same reference and changes nothing. The new text still shows because it is
            // written into that existing block.
            this.UpdateContent(this.textBlock);
        }
    }
}
