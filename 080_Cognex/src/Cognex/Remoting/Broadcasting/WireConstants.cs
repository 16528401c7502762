/*
 * Holds string constants for a broadcast wire format: the HeaderType values name kinds of recorded
 * event, and the Header values are header names.
 */
namespace Cognex.Remoting.Broadcasting
{
    public static class WireConstants
    {
        public const string HeaderType_HttpStart = "HTTP-START";
        public const string HeaderType_HttpEnd = "HTTP-END";
        public const string HeaderType_CogIncoming = "COG-INCOMING";
        public const string HeaderType_CogOutgoing = "HTTP-OUTGOING";
        public const string HeaderType_ConnectionInfo = "CONNECT-INFO";
        public const string HeaderType_Disconnected = "DISCONNECT-INFO";

        public const string Header_Identity = "X-Identity";
        public const string Header_Type = "X-Type";
        /// <summary>
        /// Ends in a hyphen, so it is a prefix to be followed by more characters rather than a
        /// complete header name.
        /// </summary>
        public const string Header_PayloadPrefix = "X-Data-";
        public const string Header_NeedConnectionInfo = "X-NeedConnectionInfo";
    }
}
