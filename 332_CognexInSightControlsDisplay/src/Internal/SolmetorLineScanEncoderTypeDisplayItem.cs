using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal {
    /// <summary>
    /// An encapsulation of SolmetorLineScanEncoderTypes for use as a SolmetorDisplayItem
    /// </summary>
    public class SolmetorLineScanEncoderTypeDisplayItem : SolmetorDisplayItem<SolmetorLineScanEncoderType> {
        /// <summary>
        /// Initializes a new instance of the <see cref="SolmetorLineScanEncoderTypeDisplayItem"/> class.
        /// </summary>
        /// <param name="type">The SolmetorLineScanEncoderType.</param>
        /// <param name="text">The associated display text.</param>
        public SolmetorLineScanEncoderTypeDisplayItem(SolmetorLineScanEncoderType type, string text) {
            this.Type = type;
            this.Text = text;
        }
    }
}
