namespace Cognex.InSight.Controls.Display.Internal
{
    using System;

    /// <summary>
    /// Represents an ExternalLightPolarity value and Text
    /// </summary>
    public class ExternalLightPolarityDisplayItem : SolmetorDisplayItem<ExternalLightPolarityValue>
    {
        /// <summary>
        /// Create an instance of ExternalLightPolarityDisplayItem
        /// </summary>
        /// <param name="polarity">ExternalLightPolarityValue</param>
        /// <param name="text">string</param>
        public ExternalLightPolarityDisplayItem(ExternalLightPolarityValue polarity, string text)
        {
            // Stores the polarity as the item's value; the text is what a list shows, so two items
            // may share a value with different labels.
            this.Type = polarity;
            this.Text = text;
        }
    }
}
