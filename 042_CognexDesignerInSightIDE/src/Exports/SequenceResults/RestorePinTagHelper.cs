using Cognex.Designer.Remote;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.InSight.IDE.Exports.SequenceResults
{
    /// <summary>
    /// Helper class for restoring pin/tag states.
    /// </summary>
    internal class RestorePinTagHelper
    {
        /// <summary>
        /// Saves and restores pin values used by sequences on the controller.
        /// </summary>
        private readonly PinSaver pinSaver;

        /// <summary>
        /// Saver/restores tag values on the controller.
        /// </summary>
        private readonly TagSaver tagSaver;

        /// <summary>
        /// Helper class for restoring pin/tag states.
        /// </summary>
        /// <param name="sequence">The sequence saving the pin values for.</param>
        /// <param name="resultProvider">The provider for sequence results.</param>
        /// <param name="connection">The associated controller connection.</param>
        public RestorePinTagHelper(Sequence sequence, ISequenceResultsProvider resultProvider, IRemoteConnection connection)
        {
            // The pin saver needs the sequence and its result provider to find the pins, while the
            // tag saver only needs the connection.
            pinSaver = new PinSaver(sequence, resultProvider, connection);
            tagSaver = new TagSaver(connection);
        }

        /// <summary>
        /// Backs up the current pin and tag values on the controller for restoration later.
        /// </summary>
        public void Save()
        {
            // Pins are saved before tags, and Restore keeps the same order.
            pinSaver.Save();
            tagSaver.Save();
        }

        /// <summary>
        /// Restores the backed up pin and tags values on the controller.
        /// </summary>
        public void Restore()
        {
            pinSaver.Restore();
            tagSaver.Restore();
        }

        /// <summary>
        /// Disposes of the pin saver.
        /// </summary>
        public void Dispose()
        {
            // Only the pin saver is disposed; TagSaver is not disposed here. After this call the
            // helper is not used again in the shown runner.
            pinSaver.Dispose();
        }
    }
}
