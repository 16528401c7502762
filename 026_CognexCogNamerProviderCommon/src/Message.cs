/*
 * Envelope pairing a type name with a typed payload, built and encoded by
 * Communication.ConvertToMessage.
 */
namespace Cognex.CogNamerProvider.Common
{
    public class Message<TPayload>
    {
        public string MessageType { get; set; }
        public TPayload Payload { get; set; }
    }
}
