using Cognex.Telvaren.Serialization;
using System;

namespace Cognex.Telvaren.Remoting.Implementation {
    /// <summary>
    /// A message containing a "call" command with a list of arguments.
    /// </summary>
    [TelvarenSerializable]
    public class TelvarenCommandMessage : TelvarenTransportMessage {
        /// <summary>
        /// Argument constructor.
        /// </summary>
        /// <param name="requestId">The unique identifier created by the sender to identify the call sent.</param>
        /// <param name="command">The name of the command to call.</param>
        /// <param name="arguments">Serializable arguments to pass in to the command to call.</param>
        public TelvarenCommandMessage(int requestId, String command, params object[] arguments)
            : base(requestId) {
            // The arguments array is stored as passed. With no arguments, params supplies an empty
            // array.
            _command = command;
            _arguments = arguments;
        }

        /// <summary>
        /// Serialization constructor hidden from public use.
        /// </summary>
        private TelvarenCommandMessage() { }

        /// <summary>
        /// The private setters exist so the serializer can fill the fields through the hidden
        /// parameterless constructor.
        /// </summary>
        private String _command;
        /// <summary>
        /// The name of the command to call.
        /// </summary>
        public String Command {
            get { return _command; }
            private set { _command = value; }
        }

        private object[] _arguments;
        /// <summary>
        /// Serializable arguments to pass in to the command to call.
        /// </summary>
        public object[] Arguments {
            get { return _arguments; }
            private set { _arguments = value; }
        }
    }
}
