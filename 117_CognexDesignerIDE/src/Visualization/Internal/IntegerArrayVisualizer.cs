/*
 * Shows an int array as a comma-separated list of at most 100 elements. An ellipsis is added when
 * there are more, and the same TextBlock is refreshed on each value change.
 */
using System.Linq;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Visualization.Internal
{
    /// <summary>
    /// Visualizes an integer array.
    /// </summary>
    [ExportVisualizer(typeof(int[]))]
    internal class IntegerArrayVisualizer : Visualizer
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
            var array = this.Subject as int[];
            string label;

            if (array != null)
            {
                // For {1, 2, 3} this gives "1, 2, 3". For a 101-element array the ellipsis follows
                // the 100th number directly, with no separator.
                label = string.Join(", ", array.Take(100));

                if (array.Length > 100)
                {
                    label += "...";
                }
            }
            else
            {
                // A null subject, or one that is not an int array, gives an empty label.
                label = string.Empty;
            }

            this.label.Text = label;
            this.UpdateContent(this.label);
        }
        #endregion
    }
}
