/*
 * Carries a named command and its argument array as a serializable message; the request id goes to
 * the base class, and Command and Arguments can be set only inside this class.
 */
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Remoting.Implementation
{
    [TelvarenSerializable]
    public class TelvarenCommandMessage : TelvarenTransportMessage
    {
        private string _command;
        public string Command
        {
            get { return _command; }
            private set { _command = value; }
        }
        private object[] _arguments;
        public object[] Arguments
        {
            get { return _arguments; }
            private set { _arguments = value; }
        }

        public TelvarenCommandMessage (int requestId, string command, params object[] arguments)
            : base (requestId)
        {
            _command = command;
            _arguments = arguments;
        }

        /// <summary>
        /// TelvarenSchema.Read creates instances through a parameterless constructor and also
        /// accepts non-public ones.
        /// </summary>
        private TelvarenCommandMessage ()
        {
        }
    }
}
