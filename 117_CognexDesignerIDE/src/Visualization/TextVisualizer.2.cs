/*
 * Visualizer that shows its subject as plain text in one reused TextBlock, and reports itself as
 * not complex.
 */
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Visualization
{
    internal class TextVisualizer : Visualizer
    {
        private readonly TextBlock _text;

        protected override bool IsComplexVisualizer()
        {
            return false;
        }

        protected override void OnValueChanged()
        {
            // A null subject shows empty text instead of throwing on ToString.
            if (Subject != null)
                _text.Text = Subject.ToString();
            else
                _text.Text = string.Empty;
            UpdateContent(_text);
        }

        public TextVisualizer()
        {
            _text = new TextBlock();
        }
    }
}
