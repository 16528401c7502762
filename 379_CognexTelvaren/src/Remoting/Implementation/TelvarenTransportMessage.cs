using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Remoting.Implementation
{
    /// <summary>
    /// Common base class for transport messages.
    /// </summary>
    [TelvarenSerializable]
    public abstract class TelvarenTransportMessage : ITelvarenTransportMessage
    {
        #region Member Data

        /// <summary>
        /// The setter is private. Set the request id through the constructor; the serializer may
        /// also fill it directly.
        /// </summary>
        private int _requestId;

        #endregion //Member Data

        #region ITelvarenTransportMessage Members

        /// <summary>
        /// Gets the RequestId of the message.
        /// </summary>
        public int RequestId
        {
            get { return _requestId; }
            private set { _requestId = value; }
        }

        #endregion //ITelvarenTransportMessage Members

        #region Public operations
        /// <summary>
        /// Constructor for TelvarenTransportMessage
        /// </summary>
        protected TelvarenTransportMessage() { }

        /// <summary>
        /// Full constructor for TelvarenTransportMessage.
        /// </summary>
        /// <param name="requestId">The RequestId of the message.</param>
        public TelvarenTransportMessage(int requestId)
        {
            _requestId = requestId;
        }
        #endregion //Public Operations

    } //TelvarenTransportMessage

} //namespace Cognex.Telvaren.Remoting.Implementation
