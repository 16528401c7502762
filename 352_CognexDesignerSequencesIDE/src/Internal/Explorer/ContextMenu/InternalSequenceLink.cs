/*
 * Holds one sequence link's source and destination blocks, pin paths, names and pin indexes, all
 * read from the link once at construction. These values are exposed through read-only properties
 * next to the wrapped link itself.
 */
using System;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE;


namespace Cognex.Designer.Sequences.IDE.Internal.Explorer.ContextMenu

{
    internal class InternalSequenceLink
    {
        /// <summary>
        /// Every field is readonly and set only in the constructor, so later changes to the link's
        /// endpoints are not reflected here.
        /// </summary>
        private readonly IBlock _source;
        private readonly IBlock _destination;
        private readonly String _sourcePath;
        private readonly String _destinationPath;
        private readonly String _sourceName;
        private readonly String _destinationName;
        /// <summary>
        /// This field and the next hold the pin positions in the destination's Inputs and the
        /// source's Outputs.
        /// </summary>
        private readonly int _destinationPinIndex;
        private readonly int _sourcePinIndex;
        private readonly SequenceLink _originalLink;

        public InternalSequenceLink(SequenceLink originalLink)
        {
            // This is assigned first because the index lookups below read the blocks through
            // OriginalLink.
            _originalLink = originalLink;

            _source = originalLink.Source;
            _destination = originalLink.Destination;
            _sourcePath = originalLink.SourcePath;
            _destinationPath = originalLink.DestinationPath;
            _sourceName = originalLink.SourceName;
            _destinationName = originalLink.DestinationName;

            // DestinationPath must name an entry in the destination block's Inputs and SourcePath
            // one in the source block's Outputs, since both lookups run here during construction.
            _destinationPinIndex = OriginalLink.Destination.Inputs[DestinationPath].Index;
            _sourcePinIndex = OriginalLink.Source.Outputs[SourcePath].Index;
        }

        public IBlock Source
        {
            get { return _source; }
        }

        public IBlock Destination
        {
            get { return _destination; }
        }

        public String SourcePath
        {
            get { return _sourcePath; }
        }

        public String DestinationPath
        {
            get { return _destinationPath; }
        }

        public String SourceName
        {
            get { return _sourceName; }
        }

        public String DestinationName
        {
            get { return _destinationName; }
        }

        public int DestinationPinIndex
        {
            get { return _destinationPinIndex; }
        }

        public int SourcePinIndex
        {
            get { return _sourcePinIndex; }
        }

        public SequenceLink OriginalLink
        {
            get { return _originalLink; }
        }
    }
}
