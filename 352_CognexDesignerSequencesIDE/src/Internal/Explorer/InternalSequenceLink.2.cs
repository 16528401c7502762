/*
 * Copies a SequenceLink's source and destination blocks, pin paths and names into read-only fields
 * when it is built, and exposes them through getters along with the original link. The pin indices
 * are also resolved once here. Each path is looked up in the source block's Outputs or the
 * destination block's Inputs. The stored values do not follow later changes to the link's
 * properties.
 */
using System;

using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Explorer
{
    internal class InternalSequenceLink
    {
        private readonly IBlock _source;
        private readonly IBlock _destination;
        private readonly string _sourcePath;
        private readonly string _destinationPath;
        private readonly string _sourceName;
        private readonly string _destinationName;
        private readonly int _destinationPinIndex;
        private readonly int _sourcePinIndex;
        private readonly SequenceLink _originalLink;

        public InternalSequenceLink(SequenceLink originalLink)
        {
            // Assigned first, because the next line reads originalLink.Source, and a null
            // originalLink throws NullReferenceException there.
            _originalLink = originalLink;
            _source = originalLink.Source;
            _destination = originalLink.Destination;
            _sourcePath = originalLink.SourcePath;
            _destinationPath = originalLink.DestinationPath;
            _sourceName = originalLink.SourceName;
            _destinationName = originalLink.DestinationName;
            // Uses the OriginalLink and DestinationPath properties, which return the fields set
            // above, so these two lines must stay after those assignments or they would index with
            // null.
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

        public string SourcePath
        {
            get { return _sourcePath; }
        }

        public string DestinationPath
        {
            get { return _destinationPath; }
        }

        public string SourceName
        {
            get { return _sourceName; }
        }

        public string DestinationName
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
