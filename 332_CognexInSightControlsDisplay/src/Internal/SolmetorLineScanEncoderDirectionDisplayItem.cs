using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal {
    /// <summary> Encapsulates the line scan encoder directions for use as a SolmetorDisplayItem. </summary>
    public class SolmetorLineScanEncoderDirectionDisplayItem : SolmetorDisplayItem<SolmetorLineScanEncoderDirection> {

        /// <summary> Initialize a new instance of the SolmetorLineScanEncoderDirection class. </summary>
        /// <param name="type"> The SolmetorLineScanEncoderDirection. </param>
        /// <param name="text"> The associated display text. </param>
        public SolmetorLineScanEncoderDirectionDisplayItem(SolmetorLineScanEncoderDirection type, string text) {
            this.Type = type;
            this.Text = text;
        }
    }
}
