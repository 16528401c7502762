/*
 * Shows simple values such as bool, numbers, string, DateTime and enums as plain text in one
 * TextBlock that is reused on every value change.
 */
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Visualization.Internal
{
    [ExportVisualizer(typeof(bool), typeof(double), typeof(int), typeof(long), typeof(float), typeof(string), typeof(System.DateTime), typeof(System.Enum))]
    internal class TextVisualizer : Visualizer
    {
        private readonly TextBlock _content;

        public TextVisualizer()
        {
            _content = new TextBlock();
        }

        protected override bool IsComplexVisualizer()
        {
            return false;
        }

        protected override void OnValueChanged()
        {
            // A null subject clears the text rather than calling ToString on null.
            if (Subject == null)
            {
                _content.Text = string.Empty;
            }
            else
            {
                _content.Text = Subject.ToString();
            }

            UpdateContent(_content);
        }
    }
}
