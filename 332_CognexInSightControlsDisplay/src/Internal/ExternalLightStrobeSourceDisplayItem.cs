namespace Cognex.InSight.Controls.Display.Internal {
    /// <summary>
    /// An encapsulation of external light strobe sources for use as <see cref="SolmetorDisplayItem"/>.
    /// </summary>
    public class ExternalLightStrobeSourceDisplayItem : SolmetorDisplayItem<ExternalLightStrobeSourceValue> {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalLightStrobeSourceDisplayItem"/> class.
        /// </summary>
        /// <param name="source">The <see cref="ExternalLightStrobeSource"/>.</param>
        /// <param name="text">The associated display text.</param>
        public ExternalLightStrobeSourceDisplayItem(ExternalLightStrobeSourceValue source, string text) {
            this.Type = source;
            this.Text = text;
        }
    }
}
