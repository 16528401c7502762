using System;

namespace Cognex.InSight.Mocking
{
    /// <summary>
    /// The recorder of a web-socket session. Saved sessions and exported messages name the message
    /// type as text ("Get", "post", "event", ...); ResolveType reads it back.
    /// </summary>
    internal class CogSocketRecorder
    {
        /// <summary>
        /// The message type a saved or exported name stands for, case-insensitive; a name that is
        /// no message type throws.
        /// </summary>
        public static MessageTypes ResolveType(string type)
        {
            MessageTypes result;
            if (type == null || !Enum.TryParse(type.Trim(), true, out result) || !Enum.IsDefined(typeof(MessageTypes), result))
                throw new ArgumentException("Unknown message type: " + type);
            return result;
        }
    }
}
