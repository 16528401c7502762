/*
 * Wraps a SequenceLink by capturing its source and destination blocks, paths and names once in the
 * constructor and resolving each endpoint's pin index there, so every property afterwards returns
 * those captured values rather than reading the link again.
 */
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Explorer
{
    internal class InternalSequenceLink
    {
        private readonly int _destinationPinIndex;

        private readonly IBlock _destinationValue;
        private readonly string _destinationValuePath;
        private readonly string _destinationValueName;

        private readonly int _sourcePinIndex;

        private readonly IBlock _sourceValue;
        private readonly string _sourceValuePath;
        private readonly string _sourceValueName;

        /// <summary>
        /// Kept so callers can still reach the wrapped link through OriginalLink.
        /// </summary>
        private readonly SequenceLink _originalLink;

        public InternalSequenceLink(SequenceLink originalLink)
        {
            _originalLink = originalLink;
            _sourceValue = originalLink.Source;
            _destinationValue = originalLink.Destination;
            _sourceValuePath = originalLink.SourcePath;
            _destinationValuePath = originalLink.DestinationPath;
            _sourceValueName = originalLink.SourceName;
            _destinationValueName = originalLink.DestinationName;

            // The destination path is looked up among the destination block's inputs, while the
            // source path is looked up among the source block's outputs.
            _destinationPinIndex = _originalLink.Destination.Inputs[_destinationValuePath].Index;
            _sourcePinIndex = _originalLink.Source.Outputs[_sourceValuePath].Index;
        }

        public IBlock Source => _sourceValue;
        public IBlock Destination => _destinationValue;

        public string SourcePath => _sourceValuePath;
        public string DestinationPath => _destinationValuePath;

        public string SourceName => _sourceValueName;

        public string DestinationName => _destinationValueName;

        /// <summary>
        /// Fixed at construction, so it does not follow later changes to the block's inputs.
        /// </summary>
        public int DestinationPinIndex => _destinationPinIndex;

        public int SourcePinIndex => _sourcePinIndex;


        public SequenceLink OriginalLink => _originalLink;
    }
}
