using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Remoting.Implementation {
    /// <summary>
    /// A message that will be flowing between different clients on the platform.
    /// </summary>
    [TelvarenSerializable]
    public abstract class TelvarenTransportMessage : ITelvarenTransportMessage {

        /// <summary>
        /// The private setter exists so serialization can set the id when a message is built
        /// through the protected constructor.
        /// </summary>
        private int _requestId;
        public int RequestId
        {
            get { return _requestId; }
            private set { _requestId = value; }
        }

        /// <summary>
        /// Serialization constructor hidden from public use.
        /// </summary>
        protected TelvarenTransportMessage() { }

        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="requestId">The unique identifier associated with the call.</param>
        public TelvarenTransportMessage(int requestId) {
            // The id is supplied by the caller. This class does not generate or check it for
            // uniqueness.
            _requestId = requestId;
        }
    }
}
