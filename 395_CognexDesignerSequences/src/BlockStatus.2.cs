/*
 * Holds the outcome of one block's run: its name, result status, error message and exception,
 * input and output pin values, processing time, a free-form data dictionary, and the statuses of
 * nested child blocks. Setters are internal or private, so code outside the assembly can only read
 * a status. Serialization is opt-in through the data contract, so only members marked DataMember
 * are written. Exception has no such mark and is therefore left out of serialized output. Child
 * statuses are appended through AddChildStatus under a lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Sequences
{
    /// <summary>
    ///  Passed to <see cref="Sequence.PostResult"/> to relay results and information all the way up the
    ///  block stack.
    /// </summary>
    [DataContractAttribute(Name = "BlockStatus")]
    public class BlockStatus
    {
		#region Construction

        /// <summary>
        /// Lets Json.NET create instances through this non-public constructor, while outside code
        /// cannot call it directly.
        /// </summary>
        [JsonConstructor]
        protected BlockStatus()
        { }

		#endregion

		#region Protected/Private Members

        /// <summary>
        /// Used only by AddChildStatus, so concurrent adds to the child list are serialized.
        /// </summary>
        private readonly Object _lock = new Object();

        private List<BlockStatus> _childStatuses = new List<BlockStatus>();

        private string _blockName;

        private Dictionary<string, Object> _data;

        private string _errorMessage;

        private Exception _exception;

        private PinResultCollection _inputPinResult;

        private PinResultCollection _outputPinResult;

        private double _processingTime;

        private BlockResultStatus _result;
		#endregion

		#region Public Members

        [DataMember]
        public string BlockName
        {
            get { return _blockName; }
            internal set { _blockName = value; }
        }

        [DataMember]
        public IEnumerable<BlockStatus> Children
        {
            get { return _childStatuses; }
            // Copies into a new List so that a deserialized sequence becomes a mutable list
            // AddChildStatus can append to.
            private set { _childStatuses = value.ToList(); }
        }

        [DataMember]
        public Dictionary<string, Object> Data
        {
            get { return _data; }
            private set { _data = value; }
        }

        [DataMember]
        public string ErrorMessage
        {
            get { return _errorMessage; }
            internal set { _errorMessage = value; }
        }

        public Exception Exception
        {
            get { return _exception; }
            internal set { _exception = value; }
        }

        [DataMember]
        public PinResultCollection InputPinResults
        {
            get { return _inputPinResult; }
            internal set { _inputPinResult = value; }
        }

        [DataMember]
        public PinResultCollection OutputPinResults
        {
            get { return _outputPinResult; }
            internal set { _outputPinResult = value; }
        }

        [DataMember]
        public double ProcessingTime
        {
            get { return _processingTime; }
            internal set { _processingTime = value; }
        }

        [DataMember]
        public BlockResultStatus Result
        {
            get { return _result; }
            internal set { _result = value; }
        }

        /// <summary>
        /// Appends in call order; duplicates are kept.
        /// </summary>
        internal void AddChildStatus(BlockStatus blockResult)
        {
            lock (_lock)
                _childStatuses.Add(blockResult);
        }
		#endregion
	}
}
