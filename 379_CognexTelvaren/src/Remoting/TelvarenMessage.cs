/*
 * Defines the message object exchanged by the remoting layer and its binary wire form: a type id,
 * a request id, an optional identifier string, and optional headers and data written as nested
 * sub-objects. Request constructors draw a fresh id from a process-wide counter, while the
 * response constructors echo the id of the request they answer. Encode writes the fixed part and
 * then the sub-objects, and the decoding constructor reads them back in the same order. The
 * private serializer classes route each message type id to that constructor.
 * TelvarenMessageHeaders wraps the header array so the decoder can tell headers from data.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Collections.Generic;

using Cognex.Telvaren.Exceptions;

using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Remoting
{
    [ComVisible (false)]
    public class TelvarenMessage : EventArgs
    {

        #region Serializers
        /// <summary>
        /// Each of these nested serializers differs only in its type id: all report TelvarenMessage
        /// as their managed type and pass their own id to the decoding constructor, so MessageType
        /// survives a round trip.
        /// </summary>
        private class SerializerBinaryMessage : ITelvarenTypeSerializer
        {
            #region ITelvarenTypeSerializer Members

            public int TypeId
            {
                get { return (int) TelvarenCoreTypeId.ServiceBinaryMessage; }
            }

            public Type ManagedType
            {
                get { return typeof (TelvarenMessage); }
            }

            public object Decode (TelvarenBinaryDecoder decoder)
            {
                return new TelvarenMessage (TelvarenCoreTypeId.ServiceBinaryMessage, decoder);
            }

            #endregion
        }

        private class SerializerGet : ITelvarenTypeSerializer
        {
            #region ITelvarenTypeSerializer Members

            public int TypeId
            {
                get { return (int) TelvarenCoreTypeId.ServiceGetMessage; }
            }

            public Type ManagedType
            {
                get { return typeof (TelvarenMessage); }
            }

            public object Decode (TelvarenBinaryDecoder decoder)
            {
                return new TelvarenMessage (TelvarenCoreTypeId.ServiceGetMessage, decoder);
            }

            #endregion

        }

        private class SerializerPut : ITelvarenTypeSerializer
        {
            #region ITelvarenTypeSerializer Members

            public int TypeId
            {
                get { return (int) TelvarenCoreTypeId.ServicePutMessage; }
            }

            public Type ManagedType
            {
                get { return typeof (TelvarenMessage); }
            }

            public object Decode (TelvarenBinaryDecoder decoder)
            {
                return new TelvarenMessage (TelvarenCoreTypeId.ServicePutMessage, decoder);
            }

            #endregion
        }

        private class SerializerPost : ITelvarenTypeSerializer
        {
            #region ITelvarenTypeSerializer Members

            public int TypeId
            {
                get { return (int) TelvarenCoreTypeId.ServicePostMessage; }
            }

            public Type ManagedType
            {
                get { return typeof (TelvarenMessage); }
            }

            public object Decode (TelvarenBinaryDecoder decoder)
            {
                return new TelvarenMessage (TelvarenCoreTypeId.ServicePostMessage, decoder);
            }

            #endregion
        }

        private class SerializerDelete : ITelvarenTypeSerializer
        {
            #region ITelvarenTypeSerializer Members

            public int TypeId
            {
                get { return (int) TelvarenCoreTypeId.ServiceDeleteMessage; }
            }

            public Type ManagedType
            {
                get { return typeof (TelvarenMessage); }
            }

            public object Decode (TelvarenBinaryDecoder decoder)
            {
                return new TelvarenMessage (TelvarenCoreTypeId.ServiceDeleteMessage, decoder);
            }

            #endregion
        }

        private class SerializerListen : ITelvarenTypeSerializer
        {
            #region ITelvarenTypeSerializer Members

            public int TypeId
            {
                get { return (int) TelvarenCoreTypeId.ServiceListenMessage; }
            }

            public Type ManagedType
            {
                get { return typeof (TelvarenMessage); }
            }

            public object Decode (TelvarenBinaryDecoder decoder)
            {
                return new TelvarenMessage (TelvarenCoreTypeId.ServiceListenMessage, decoder);
            }

            #endregion
        }

        private class SerializerUnlisten : ITelvarenTypeSerializer
        {
            #region ITelvarenTypeSerializer Members

            public int TypeId
            {
                get { return (int) TelvarenCoreTypeId.ServiceUnlistenMessage; }
            }

            public Type ManagedType
            {
                get { return typeof (TelvarenMessage); }
            }

            public object Decode (TelvarenBinaryDecoder decoder)
            {
                return new TelvarenMessage (TelvarenCoreTypeId.ServiceUnlistenMessage, decoder);
            }

            #endregion
        }

        private class SerializerEvent : ITelvarenTypeSerializer
        {
            #region ITelvarenTypeSerializer Members

            public int TypeId
            {
                get { return (int) TelvarenCoreTypeId.ServiceEventMessage; }
            }

            public Type ManagedType
            {
                get { return typeof (TelvarenMessage); }
            }

            public object Decode (TelvarenBinaryDecoder decoder)
            {
                return new TelvarenMessage (TelvarenCoreTypeId.ServiceEventMessage, decoder);
            }

            #endregion
        }

        private class SerializerResponse : ITelvarenTypeSerializer
        {
            #region ITelvarenTypeSerializer Members

            public int TypeId
            {
                get { return (int) TelvarenCoreTypeId.ServiceResponse; }
            }

            public Type ManagedType
            {
                get { return typeof (TelvarenMessage); }
            }

            public object Decode (TelvarenBinaryDecoder decoder)
            {
                // Responses decode through the same constructor, so a decoded response has
                // MessageType ServiceResponse and IsResponse is true.
                return new TelvarenMessage (TelvarenCoreTypeId.ServiceResponse, decoder);
            }

            #endregion
        }
        #endregion

        // next available requestid for a new message
        static int sRequestId;

        /// <summary>
        /// Message type
        /// </summary>
        public TelvarenCoreTypeId MessageType { get; private set; }

        /// <summary>
        /// True only for ServiceResponse, which both response constructors set; every request type
        /// gives false.
        /// </summary>
        public bool IsResponse
        {
            get { return MessageType == TelvarenCoreTypeId.ServiceResponse; }

        }

        /// <summary>
        /// Request id is an id assigned by the requestor, echoed by the responder
        /// </summary>
        public int RequestId { get; protected set; }

        /// <summary>
        /// Identifier is used for REST style accesses.  The REST Url for an api consists of e.g.:
        /// http://<hostname>:<port>/Telvaren/<servicename>/<identifier>/<api>?query-param1=val1&query-param2=val2
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Message can be given an arbitrary list of ojbects as headers
        /// </summary>
        public object[] Headers { get; set; }

        /// <summary>
        /// Message can contain an arbitrary managed object
        /// </summary>
        public object Data { get; set; }


        /// <summary>
        /// Allocate a request message with the next available request id
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="identifier"></param>
        /// <param name="headers"></param>
        /// <param name="data"></param>
        public TelvarenMessage (TelvarenCoreTypeId messageType, string identifier, object[] headers, object data)
        {
            MessageType = messageType;
            Identifier = identifier;
            Headers = headers;
            Data = data;
            // The counter is static and shared by all threads, so the increment and the copy into
            // RequestId happen under one lock; reading sRequestId after leaving the lock could
            // pick up another thread's id.
            lock (typeof (TelvarenMessage))
            {
                // Ids run from 1 to Int32.MaxValue and never become zero or negative: the first
                // message gets 1, and after 2147483647 the next is 1 again rather than
                // overflowing, so ids repeat only after about two billion requests.
                if (sRequestId == Int32.MaxValue)
                {
                    sRequestId = 1;
                }
                else
                {
                    sRequestId++;
                }
                RequestId = sRequestId;
            }
        }

        /// <summary>
        /// Create a response message
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="headers"></param>
        /// <param name="data"></param>
        public TelvarenMessage (TelvarenCoreTypeId messageType, string identifier) : this (messageType, identifier, null, null) { }

        /// <summary>
        /// Builds a reply. It does not touch the shared counter but takes the id of the request
        /// being answered, and it leaves Identifier null.
        /// </summary>
        public TelvarenMessage (int requestId, object[] headers, object data)
        {
            MessageType = TelvarenCoreTypeId.ServiceResponse;
            RequestId = requestId;
            Headers = headers;
            Data = data;
        }

        /// <summary>
        /// create an exception response
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="ex"></param>
        public TelvarenMessage (int requestId, Exception ex)
        {
            // Error reply: the exception is stored as Data and Headers stays null, so Encode
            // writes it as the message's only sub-object.
            MessageType = TelvarenCoreTypeId.ServiceResponse;
            RequestId = requestId;
            Data = ex;
        }

        /// <summary>
        /// Decode the message from a binary buffer, protected constructor used
        /// to de-serialize
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="decoder"></param>
        [CLSCompliant (false)]
        public TelvarenMessage (TelvarenCoreTypeId messageType, TelvarenBinaryDecoder decoder)
        {
            MessageType = messageType;

            // Each field is read only if the body still holds bytes for it. A body shorter than 4
            // bytes leaves RequestId at 0, and one that ends after the id leaves Identifier null.
            // Encode omits an empty Identifier, so it decodes as null.
            if (decoder.DataRemaining >= 4)
            {
                RequestId = decoder.ReadInt32 ();
            }

            if (decoder.DataRemaining > 0)
            {
                Identifier = decoder.ReadString8 ();
            }
            // Sub-objects follow in the order Encode writes them: an optional
            // TelvarenMessageHeaders, then the data object. If the first sub-object is anything
            // else, it is taken as Data and nothing more is read, so a message with data but no
            // headers decodes correctly.
            if (decoder.HasSubObjects)
            {
                object next = decoder.ReadObject ();
                if (next is TelvarenMessageHeaders)
                {
                    Headers = ((TelvarenMessageHeaders)next).Items;
                    // Data after the headers is optional, so a headers-only message leaves Data
                    // null.
                    if (decoder.HasSubObjects)
                    {
                        Data = decoder.ReadObject ();
                    }

                }
                else
                {
                    Data = next;
                }
            }
        }

        public override string ToString ()
        {
            // For example, a get message with request id 5 and identifier "cam1" prints as
            // ServiceGetMessage[5] cam1. The identifier part is empty when Identifier is null.
            return MessageType.ToString () + "[" + RequestId + "] " + Identifier;
        }

        [CLSCompliant (false)]
        public unsafe void Encode (TelvarenBinaryEncoder encoder)
        {
            // Compute object size and write telvaren object header
            uint length = 4; // messagetype
            // Stays null when Identifier is null or empty; the identifier bytes are then neither
            // counted in the length nor written.
            byte[] identityUtf8Bytes = null;

            if (!String.IsNullOrEmpty (Identifier))
            {
                identityUtf8Bytes = Encoding.UTF8.GetBytes (Identifier);
                // For example, Identifier "ab" gives 2 UTF-8 bytes and a length of 4 + 2 + 1 = 7.
                length += (uint)identityUtf8Bytes.Length + 1; // utf8 bytes + null terminator
            }

            // This flag in the object header tells the decoder whether sub-objects follow, so it
            // must be true whenever Headers or Data is written below.
            bool hasSubObjects = Headers != null || Data != null;

            TelvarenObjectInfo header = new TelvarenObjectInfo ((int)MessageType, length, hasSubObjects);

            // Must be paired with EndWriteObject on the same header after the body and all
            // sub-objects have been written.
            encoder.BeginWriteObject (header);

            // Copied into a local so its address can be taken for WriteData.
            int requestId = RequestId;
            encoder.WriteData (4u, &requestId);
            if (identityUtf8Bytes != null)
            {
                // A non-empty string always yields at least one UTF-8 byte, so taking element 0 is
                // valid; the array stays pinned only for the WriteData call.
                fixed (byte* pBuf = &identityUtf8Bytes[0])
                {
                    encoder.WriteData ((uint)identityUtf8Bytes.Length, pBuf);
                }
            }

            // Headers must be written before Data, because the decoder takes a leading
            // TelvarenMessageHeaders as headers and anything else as data.
            if (Headers != null)
            {
                // Wrapping the array gives it the headers type id on the wire, and each header
                // item is then written as its own sub-object.
                new TelvarenMessageHeaders (Headers).Encode (encoder);
            }

            if (Data != null)
            {
                encoder.WriteObject (Data);
            }

            encoder.EndWriteObject (header);

        }

    }
    /// <summary>
    /// Wraps a header array so it is encoded as one sub-object with its own type id, which lets the
    /// message decoder tell headers apart from data.
    /// </summary>
    [ComVisible (false), CLSCompliant (false)]
    public class TelvarenMessageHeaders : ITelvarenBinaryEncodable
    {
        /// <summary>
        /// Holds the array reference passed in, not a copy, so later changes to that array show up
        /// in Items and in what Encode writes.
        /// </summary>
        readonly object[] mItems;

        public object[] Items
        {
            get { return mItems; }
        }

        public TelvarenMessageHeaders (params object[] items)
        {
            mItems = items;
        }

        /// <summary>
        /// Collects sub-objects until the decoder reports none left, producing a new array of the
        /// decoded header values.
        /// </summary>
        public TelvarenMessageHeaders (TelvarenBinaryDecoder decoder)
        {
            List<object> lst = new List<object> ();
            while (decoder.HasSubObjects)
            {
                lst.Add (decoder.ReadObject ());
            }

            mItems = lst.ToArray ();
        }

        #region ITelvarenBinaryEncodable Members


        public void Encode (TelvarenBinaryEncoder encoder)
        {
            // The length is 0 because the headers object has no body of its own; all content is in
            // sub-objects, and the flag is set even when the array is empty.
            TelvarenObjectInfo info = new TelvarenObjectInfo ((int)TelvarenCoreTypeId.ServiceMessageHeaders, 0, true);

            encoder.BeginWriteObject (info);
            // Items must not be null here, because foreach over a null array throws
            // NullReferenceException; TelvarenMessage.Encode wraps Headers only when it is
            // non-null.
            foreach (object header in mItems)
            {
                encoder.WriteObject (header);
            }

            encoder.EndWriteObject (info);
        }

        #endregion

        /// <summary>
        /// Maps the headers type id to the decoding constructor, so a headers sub-object inside a
        /// message decodes to TelvarenMessageHeaders and its Items become that message's Headers.
        /// </summary>
        private class Serializer : ITelvarenTypeSerializer
        {
            #region ITelvarenTypeSerializer Members

            public int TypeId
            {
                get { return (int)TelvarenCoreTypeId.ServiceMessageHeaders; }
            }

            public Type ManagedType
            {
                get { return typeof (TelvarenMessageHeaders); }
            }

            public object Decode (TelvarenBinaryDecoder decoder)
            {
                return new TelvarenMessageHeaders (decoder);
            }

            #endregion
        }
    }
}
