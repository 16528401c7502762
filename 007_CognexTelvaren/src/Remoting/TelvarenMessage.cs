/*
 * Defines the protocol message passed between endpoints and how it travels as binary. A message
 * carries a type, a request id, an optional identifier, optional headers and an optional data
 * object. Encode writes a fixed-size body with the request id and identifier, then headers and
 * data as sub-objects. The decoding constructor reads the same layout back in the same order. The
 * private nested serializers each map one wire type id to that constructor, so the decoded message
 * keeps the type it arrived with. Request ids for new outgoing messages come from a static counter
 * that is shared by all instances.
 */
using System;
using System.Runtime.InteropServices;

using Cognex.Telvaren.Serialization;
using System.Text;

namespace Cognex.Telvaren.Remoting {
    /// <summary>
    /// Encapsulates a messaging protocol message.
    /// </summary>
    [ComVisible(false)]
    public class TelvarenMessage : EventArgs {
        /// <summary>
        /// Holds the last request id handed out; it is shared by every instance and only changed
        /// under the lock in the request constructor.
        /// </summary>
        private static int sRequestId = 0;

        /*** Properties ***/

        public TelvarenCoreTypeId MessageType { get; private set; }
        /// <summary>
        /// True for every message built by the two response constructors, and for a decoded message
        /// whose wire type was kResponse.
        /// </summary>
        public bool IsResponse { get { return MessageType == TelvarenCoreTypeId.kResponse; } }
        public int RequestId { get; protected set; }
        public string Identifier { get; set; }
        public object[] Headers { get; set; }
        public object Data { get; set; }

        /*** Methods ***/

        /// <summary>
        /// Creates a <see cref="TelvarenMessage"/> that is not a response.
        /// </summary>
        /// <param name="messageType">The message type.</param>
        /// <param name="identifier">The message identifier.</param>
        /// <param name="headers">The headers.</param>
        /// <param name="data">The data.</param>
        public TelvarenMessage(TelvarenCoreTypeId messageType, String identifier, Object[] headers, Object data) {
            MessageType = messageType;
            Identifier = identifier;
            Headers = headers;
            Data = data;

            // The lock makes the increment and the read of the shared counter one step, so two
            // threads never get the same id.
            lock (typeof(TelvarenMessage))
            {
                // The counter wraps to 1 instead of overflowing. The first message gets 1, and the
                // message after int.MaxValue gets 1 again, so the ids stay positive and 0 is never
                // issued.
                if (sRequestId == int.MaxValue)
                {
                    sRequestId = 1;
                }
                else
                {
                    sRequestId += 1;
                }

                RequestId = sRequestId;
            }
        }

        /// <summary>
        /// Creates a <see cref="TelvarenMessage"/> that is a response message
        /// </summary>
        /// <param name="requestId">The request ID this message is a response to.</param>
        /// <param name="headers">The headers.</param>
        /// <param name="data">The data.</param>
        public TelvarenMessage(int requestId, Object[] headers, Object data) {
            // Response messages reuse the caller's request id instead of drawing a new one, so the
            // reply can be matched to its request.
            MessageType = TelvarenCoreTypeId.kResponse;
            RequestId = requestId;
            Headers = headers;
            Data = data;
        }

        /// <summary>
        /// Creates a response message that communicates an error back from the server.
        /// </summary>
        /// <param name="requestId">The request ID this message is a response to.</param>
        /// <param name="ex">The exception that occurred on the server side.</param>
        public TelvarenMessage(int requestId, Exception ex) {
            // This form of response is always a failure
            MessageType = TelvarenCoreTypeId.kResponse;
            // Headers stay null, so only the exception is encoded as a sub-object.
            RequestId = requestId;
            Data = ex;
        }

        /// <summary>
        /// Creates a <see cref="TelvarenMessage"/> from an incoming binary stream
        /// </summary>
        /// <param name="messageType">Type of the message.</param>
        /// <param name="decoder">The decoder.</param>
        [CLSCompliant(false)]
        public TelvarenMessage(TelvarenCoreTypeId messageType, TelvarenBinaryDecoder decoder) {
            MessageType = messageType;

            // The request id is read only when at least four bytes remain. With a shorter body it
            // keeps its default of 0.
            if (decoder.DataRemaining >= 4) {
                RequestId = decoder.ReadInt32();
            }

            // Any bytes left after the request id are taken as the identifier. An empty remainder
            // leaves Identifier null, which matches Encode skipping a null or empty identifier.
            if (decoder.DataRemaining > 0) {
                Identifier = decoder.ReadString8();
            }

            // Encode writes the headers before the data, so the first sub-object is either the
            // headers or, when there were none, the data itself. For example, a message sent with
            // Data but null Headers decodes with Headers null and Data set.
            if (decoder.HasSubObjects) {
                var potentialHeaders = decoder.ReadObject();
                if (potentialHeaders is TelvarenMessageHeaders) {
                    Headers = ((TelvarenMessageHeaders) potentialHeaders).Items;

                    // A second sub-object is looked for only after headers were found, because
                    // without headers the data was already the first one.
                    if (decoder.HasSubObjects) {
                        Data = decoder.ReadObject();
                    }
                } else {
                    Data = potentialHeaders;
                }
            }
        }

        public override string ToString()
        {
            // Produces text such as "kGet[5] name" for a Get message with request id 5 and
            // identifier "name".
            return ((TelvarenCoreTypeId)MessageType).ToString() + "[" + RequestId + "] " + Identifier;
        }

        #region Serializer
        /// <summary>
        /// Each of the nine nested serializers below differs only in TypeId. Each passes its own id
        /// into the decoding constructor, so MessageType reflects the wire type.
        /// </summary>
        private class SerializerBinaryMessage : ITelvarenTypeSerializer {

            public int TypeId {
                get { return (int) TelvarenCoreTypeId.kBinary; }
            }

            public Type ManagedType {
                get { return typeof(TelvarenMessage); }
            }

            public object Decode(TelvarenBinaryDecoder decoder) {
                return new TelvarenMessage((TelvarenCoreTypeId) TypeId, decoder);
            }
        }

        private class SerializerGet : ITelvarenTypeSerializer {

            public int TypeId {
                get { return (int) TelvarenCoreTypeId.kGet; }
            }

            public Type ManagedType {
                get { return typeof(TelvarenMessage); }
            }

            public object Decode(TelvarenBinaryDecoder decoder) {
                return new TelvarenMessage((TelvarenCoreTypeId) TypeId, decoder);
            }
        }

        private class SerializerPut : ITelvarenTypeSerializer {

            public int TypeId {
                get { return (int) TelvarenCoreTypeId.kPut; }
            }

            public Type ManagedType {
                get { return typeof(TelvarenMessage); }
            }

            public object Decode(TelvarenBinaryDecoder decoder) {
                return new TelvarenMessage((TelvarenCoreTypeId) TypeId, decoder);
            }
        }

        private class SerializerPost : ITelvarenTypeSerializer {

            public int TypeId {
                get { return (int) TelvarenCoreTypeId.kPost; }
            }

            public Type ManagedType {
                get { return typeof(TelvarenMessage); }
            }

            public object Decode(TelvarenBinaryDecoder decoder) {
                return new TelvarenMessage((TelvarenCoreTypeId) TypeId, decoder);
            }
        }

        private class SerializerDelete : ITelvarenTypeSerializer {

            public int TypeId {
                get { return (int) TelvarenCoreTypeId.kDelete; }
            }

            public Type ManagedType {
                get { return typeof(TelvarenMessage); }
            }

            public object Decode(TelvarenBinaryDecoder decoder) {
                return new TelvarenMessage((TelvarenCoreTypeId) TypeId, decoder);
            }
        }

        private class SerializerListen : ITelvarenTypeSerializer {

            public int TypeId {
                get { return (int) TelvarenCoreTypeId.kListen; }
            }

            public Type ManagedType {
                get { return typeof(TelvarenMessage); }
            }

            public object Decode(TelvarenBinaryDecoder decoder) {
                return new TelvarenMessage((TelvarenCoreTypeId) TypeId, decoder);
            }
        }

        private class SerializerUnlisten : ITelvarenTypeSerializer {

            public int TypeId {
                get { return (int) TelvarenCoreTypeId.kUnlisten; }
            }

            public Type ManagedType {
                get { return typeof(TelvarenMessage); }
            }

            public object Decode(TelvarenBinaryDecoder decoder) {
                return new TelvarenMessage((TelvarenCoreTypeId) TypeId, decoder);
            }
        }

        private class SerializerEvent : ITelvarenTypeSerializer {

            public int TypeId {
                get { return (int) TelvarenCoreTypeId.kEvent; }
            }

            public Type ManagedType {
                get { return typeof(TelvarenMessage); }
            }

            public object Decode(TelvarenBinaryDecoder decoder) {
                return new TelvarenMessage((TelvarenCoreTypeId) TypeId, decoder);
            }
        }

        private class SerializerResponse : ITelvarenTypeSerializer {

            public int TypeId {
                get { return (int) TelvarenCoreTypeId.kResponse; }
            }

            public Type ManagedType {
                get { return typeof(TelvarenMessage); }
            }

            public object Decode(TelvarenBinaryDecoder decoder) {
                return new TelvarenMessage((TelvarenCoreTypeId) TypeId, decoder);
            }
        }
        #endregion

        /// <summary>
        /// Writes the message in the layout the decoding constructor reads. The body holds the
        /// request id and then the identifier bytes. Headers and data follow as sub-objects, each
        /// only when it is non-null.
        /// </summary>
        [CLSCompliant(false)]
        public unsafe void Encode(TelvarenBinaryEncoder encoder) {
            // First we pre-figure the data size
            uint bodySize = 4;
            byte[] identifierBytes = null;

            if (!String.IsNullOrEmpty(this.Identifier)) {
                identifierBytes = Encoding.UTF8.GetBytes(this.Identifier);
                // For example, Identifier "abc" encodes to 3 bytes, so bodySize is 4 + 3 + 1 = 8.
                bodySize += (uint) (identifierBytes.Length + 1); // includes 1 for the zero term.
            }

            // The sub-object flag is set when either part is present, which is what the decoder
            // tests before reading any object.
            var hasSubObjects = (this.Headers != null) || (this.Data != null);

            // decoding information.
            TelvarenObjectInfo info = new TelvarenObjectInfo((int) this.MessageType, bodySize, hasSubObjects);

            // Send the header.
            encoder.BeginWriteObject(info);

            // First we send the message id
            {
                // Copying the id into a local gives WriteData a stack address to read the four
                // bytes from.
                int requestId = this.RequestId;
                encoder.WriteData(4, &requestId);
            }

            // Then we send the identifier


            if (identifierBytes != null) {
                // we intentionally ignore the +1
                fixed (byte* p = identifierBytes) {
                    encoder.WriteData((uint) identifierBytes.Length, p);
                }
            }

            // Next we send the optional headers
            if (this.Headers != null) {
                // The headers are wrapped so they are written with the kMessagingHeaders type id,
                // which lets the decoder tell them apart from a data object.
                TelvarenMessageHeaders headers = new TelvarenMessageHeaders(this.Headers);
                headers.Encode(encoder);
            }

            // Finall we send the optional body
            if (this.Data != null) {
                encoder.WriteObject(this.Data);
            }

            // Conclude the send.
            encoder.EndWriteObject(info);
        }
    }
}
