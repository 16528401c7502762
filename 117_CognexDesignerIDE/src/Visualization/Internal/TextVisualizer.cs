/*
 * Shows booleans, numbers, strings, dates and enum values as their ToString text in one TextBlock.
 * The text is cleared when the subject is null.
 */
using System;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Visualization.Internal
{
    /// <summary>
    /// Visualizes value types.
    /// </summary>
    [ExportVisualizer(
    typeof(bool),
    typeof(double),
    typeof(int),
    typeof(long),
    typeof(float),
    typeof(string),
    typeof(DateTime),
    typeof(System.Enum))]
    internal class TextVisualizer : Visualizer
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
            if (this.Subject == null)
            {
                this.label.Text = string.Empty;
            }
            else
            {
                // ToString formats numbers and dates with the current culture, so 1.5 may appear
                // as 1,5.
                this.label.Text = this.Subject.ToString();
            }

            // This runs on both branches, so the host receives the label even when it is empty.
            this.UpdateContent(this.label);
        }
        #endregion
    }
}
