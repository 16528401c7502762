using System;
using System.Text;

using Convert = System.Convert;
using JsonConvert = Newtonsoft.Json.JsonConvert;

namespace Cognex.CogNamerProvider.Common
{
    public class Communication
    {
        private StringBuilder messageBuffer = new StringBuilder();

        #region MessageProcessor

        // An unfortunate issue in the Simple Communication approach for a Message Alerting System
        // is that many of the Sighting+ Message|Event types are sent asynchronously to each other.

        // We implement a wrapping the payload with character delimiters to be able to inform the
        // receiving side what we understand to be a "complete" message, to implement a Message Response.
        //
        // This implementation is not indifferent to external faults within the execution environment.
        // Should a sender fault such that a partial message is emitted: the receiver will enter an
        // infinite asynchronous read state waiting for the end-of-message sentinel.
        //

        /// Precondition: this.messageBuffer is initialized
        /// 
        public TInputMessage ProcessMessageCharacter<TInputMessage>(int characterValue)
        {
            // Convert the binary data to data object.
            char input = Convert.ToChar(characterValue);
            // A start marker always discards any partly built message, so a new start marker
            // resets the buffer; Base64 text never contains '(' or ')', so markers cannot appear
            // inside a payload.
            if (input == Communication.StartOfMessage)
            {
                // If we determine the start of the message, restart the buffer.
                messageBuffer.Clear();
                messageBuffer.Append(input);
                return default(TInputMessage);
            }
            else if (messageBuffer.Length > 0)
            {
                // Only when we are building the message buffer, capture data.
                messageBuffer.Append(input);

                // The end marker is appended before decoding because Decode strips exactly one
                // character from each end; e.g. "(eyJ9)" of length 6 yields the 4 characters
                // "eyJ9".
                if (input == Communication.EndOfMessage)
                {
                    // Invalid Base64 or JSON throws here, and the buffer is then left holding the
                    // bad text until the next start marker clears it.
                    TInputMessage payload = Communication.Decode<TInputMessage>(messageBuffer.ToString());
                    messageBuffer.Clear();
                    return payload;
                }
            }

            // Characters outside a message are dropped, and every call that does not complete a
            // message returns default, null for reference types.
            return default(TInputMessage);
        }

        private static char StartOfMessage { get; } = '(';
        private static char EndOfMessage { get; } = ')';

        /// <summary>
        /// Wraps the data in a Message envelope, so the receiver should decode with Message of the
        /// same payload type.
        /// </summary>
        public string ConvertToMessage<TOutputMessage>(string messageType, TOutputMessage data)
        {
            return Communication.Encode<Message<TOutputMessage>>(new Message<TOutputMessage>()
            {
                MessageType = messageType,
                Payload = data
            });
        }

        // We presume that the Data transmitted by the Undefined Imaging Device contains a special START character.
        // We presume that the Data transmitted by the Undefined Imaging Device contains a special END character.
        //
        private static string Encode<TOutputMessage>(TOutputMessage data)
        {
            string text = JsonConvert.SerializeObject(data);
            string encodedText = Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
            // Markers go around the Base64 text, not the JSON, so braces or parentheses in the
            // JSON never end a message early.
            return $"{Communication.StartOfMessage}{encodedText}{Communication.EndOfMessage}";
        }

        private static TInputMessage Decode<TInputMessage>(string messageText)
        {
            // Assumes the text holds both markers; a string shorter than two characters would
            // throw.
            string encodedText = messageText.Substring(1, messageText.Length - 2);
            byte[] data = Convert.FromBase64String(encodedText);
            string text = Encoding.UTF8.GetString(data);
            return JsonConvert.DeserializeObject<TInputMessage>(text);
        }

        #endregion

        /// <summary>
        /// Encodes without the Message envelope, so the receiver must decode the bare type.
        /// </summary>
        public string ConvertObject<TOutputMessage>(TOutputMessage data)
        {
            return Communication.Encode<TOutputMessage>(data);
        }

    } // End class
} 
