namespace Cognex.Telvaren.ComponentModel.Implementation
{
    using System;

    using Cognex.Telvaren.Imaging;
    using Cognex.Telvaren.Serialization;

    /// <summary>
    /// Implementation of a tool result.
    /// </summary>
    [CoverageExclude]
    [TelvarenSerializable]
    public class TelvarenTaskResult : TelvarenComponentBase, ITelvarenTaskResult
    {
        /// <summary>
        /// Creates a new TelvarenResult based on the parameters
        /// </summary>
        /// <param name="browseName">The browse name of the result.</param>
        /// <param name="displayName">The display name of the result.</param>
        /// <param name="description">The description of the result.</param>
        /// <param name="sequenceNumber">The sequence number of the data.</param>
        /// <param name="timeStamp">The time when the data was acquired.</param>
        /// <param name="statusLevel">The status of the result.</param>
        /// <param name="statusMessage">The status message for the result.</param>
        /// <param name="image">The image associated with the result, possibly null.</param>
        public TelvarenTaskResult(string browseName, string displayName, string description, long sequenceNumber, DateTime timeStamp, TelvarenStatusLevel statusLevel, string statusMessage, ITelvarenImage image)
            : base(browseName, displayName, description)
        {
            // The fields are set directly; the private setters below exist for deserialization.
            _sequenceNumber = sequenceNumber;
            _timeStamp = timeStamp;
            _statusLevel = statusLevel;
            _statusMessage = statusMessage;

            // The image is optional
            if (image != null)
            {
                // The image is held as a child component, so it takes part in the component tree
                // and its cleanup, and a result may hold no image at all.
                Components.Add(image);
            }
        }

        /// <summary>
        /// Hidden constructor for deserialization
        /// </summary>
        private TelvarenTaskResult()
            : base(null, null, null)
        {
        }

        /// <summary>
        /// Just returns the Description
        /// </summary>
        /// <returns>The description</returns>
        public override string ToString()
        {
            return Description;
        }

        /// <summary>
        /// Gets the time when the data was acquired.
        /// </summary>
        public DateTime Timestamp
        {
            get { return _timeStamp; }

            private set { _timeStamp = value; }
        }

        /// <summary>
        /// Gets the sequence number of the data, which is an integer number that identifies the data likely globally.
        /// </summary>
        public long SequenceNumber
        {
            get { return _sequenceNumber; }

            private set { _sequenceNumber = value; }
        }

        /// <summary>
        /// Gets the status of the result.
        /// </summary>
        public TelvarenStatusLevel StatusLevel
        {
            get { return _statusLevel; }

            private set { _statusLevel = value; }
        }

        /// <summary>
        /// Gets the status message for the result.
        /// </summary>
        public string StatusMessage
        {
            get { return _statusMessage; }

            private set { _statusMessage = value; }
        }

        /// <summary>
        /// Reference counting starts at zero, so after one AddReference a single Dispose brings the
        /// count to zero and releases the result.
        /// </summary>
        int ITelvarenReferenceCount.AddReference()
        {
            return ++_referenceCount;
        }

        /// <summary>
        /// Release the reference to this result
        /// </summary>
        public void Dispose()
        {
            // Each Dispose drops one reference; resources are released when the count falls below
            // one. A Dispose with no prior AddReference goes to -1 and disposes at once.
            _referenceCount--;
            if (_referenceCount < 1)
            {
                Dispose(true);
            }
        }

        /// <summary>
        /// The reference count on the result
        /// </summary>
        private int _referenceCount;

        private long _sequenceNumber;
        private DateTime _timeStamp;
        private TelvarenStatusLevel _statusLevel;
        private string _statusMessage;
    }
}
