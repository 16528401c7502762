using System;
using System.ComponentModel;
using System.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.ComponentModel.Implementation;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// TelvarenToolResult, used to wrap the result of a lower level operation.
    /// </summary>
    /// <see cref="ITelvarenTaskResult"/>
    [Cognex.Telvaren.Serialization.TelvarenSerializableAttribute]
    [CoverageExclude]
    public class TelvarenTaskResult : TelvarenComponentBase, ITelvarenTaskResult, ITelvarenReferenceCount
    {
        #region local data

        /// <summary>
        /// Reference count used by the explicit AddReference and the public Dispose below; it
        /// starts at zero and has no locking.
        /// </summary>
        private int _referenceCount = 0;

        private long _sequenceNumber;
        private DateTime _timeStamp;
        private TelvarenStatusLevel _statusLevel;
        private string _statusMessage;

        #endregion

        #region constructors
        /// <summary>
        /// Basic constructor. Creates a ToolResult from a bunch of parameters
        /// that are typically produced by a tool that does not have an image
        /// associated with its result such as Create Vector from Edge and Tool
        /// Block.
        /// </summary>
        /// <param name="browseName">Browse name of the task (usually name of the tool output)</param>
        /// <param name="displayName"></param>
        /// <param name="description"></param>
        /// <param name="sequenceNumber">Image sequence number that the task was executed on.</param>
        /// <param name="timeStamp">Timestamp of the results.</param>
        /// <param name="statusLevel"></param>
        /// <param name="statusMessage"></param>
        /// <param name="image">Resultant image (optional)</param>
        /// <remarks>If the image parameter is not null, i.e. there is an resultant image object
        /// for the tool, it is added to the collection of components for this object.</remarks>
        public TelvarenTaskResult(string browseName,
                                string displayName,
                                string description,
                                long sequenceNumber,
                                DateTime timeStamp,
                                TelvarenStatusLevel statusLevel,
                                string statusMessage,
                                ITelvarenImage image) :
                                base(browseName, displayName, description)
        {
            _sequenceNumber = sequenceNumber;
            _timeStamp = timeStamp;
            _statusLevel = statusLevel;
            _statusMessage = statusMessage;

            // The image is optional; when given it becomes one of this result's components rather
            // than a separate field.
            if (image != null)
            {
                Components.Add(image);
            }
        }

        /// <summary>
        /// Initializing constructor for serialization.
        /// </summary>
        /// <remarks>This constructor is required for serialization.</remarks>
        private TelvarenTaskResult()
            : base(null, null, null)
        {
        }
        #endregion

        #region Object Member Overrides

        /// <summary>
        /// Returns the description.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Shows the description, which is null for instances made by the parameterless
            // constructor.
            return Description;
        }

        #endregion

        #region ITelvarenToolResult Members

        /// <summary>
        /// Gets or sets the time stamp.
        /// </summary>
        /// <value>The time stamp.</value>
        public DateTime Timestamp
        {
            get
            {
                return _timeStamp;
            }
            private set
            {
                _timeStamp = value;
            }
        }

        /// <summary>
        /// Gets or sets the sequence number.
        /// </summary>
        /// <value>The sequence number.</value>
        public long SequenceNumber
        {
            get
            {
                return _sequenceNumber;
            }
            private set
            {
                _sequenceNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the status level.
        /// </summary>
        /// <value>The status level.</value>
        public TelvarenStatusLevel StatusLevel
        {
            get
            {
                return _statusLevel;
            }
            private set
            {
                _statusLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets the status message.
        /// </summary>
        /// <value>The status message.</value>
        public string StatusMessage
        {
            get
            {
                return _statusMessage;
            }
            private set
            {
                _statusMessage = value;
            }
        }

        #endregion

        #region ITelvarenReferenceCount Members

        int ITelvarenReferenceCount.AddReference()
        {
            // Plain increment with no locking, so counting is only consistent on one thread.
            return (_referenceCount = _referenceCount + 1);
        }

        /// <summary>
        /// Dispose - Decrement Reference Counter and call Dispose(bool) if 
        /// reference counter reaches 0.
        /// </summary>
        public void Dispose()
        {
            // Each Dispose releases one reference; the count is not clamped, so extra calls make
            // it negative.
            _referenceCount--;

            // Any Dispose that leaves the count at or below zero runs Dispose(true), so it can run
            // more than once.
            if (_referenceCount < 1)
            {
                // protect our Dispose routine
                Dispose(true);
            }
        }

        #endregion

    }
}
