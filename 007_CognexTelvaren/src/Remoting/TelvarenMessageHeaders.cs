/*
 * Carries a message's header values as one kMessagingHeaders object that holds each value as a
 * sub-object. Encode writes the object with an empty body and writes the items in order. The
 * decoding constructor reads sub-objects until none remain, and the nested serializer maps the
 * type id to that constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Remoting {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class TelvarenMessageHeaders : ITelvarenBinaryEncodable {
        private readonly Object[] mItems;

        public Object[] Items { get { return mItems; } }

        public TelvarenMessageHeaders(params Object[] items) {
            mItems = items;
        }

        public TelvarenMessageHeaders(TelvarenBinaryDecoder decoder) {
            List<Object> items = new List<Object>();

            // Reading stops when the decoder reports no more sub-objects, so an empty header set
            // decodes as an empty array rather than null.
            while (decoder.HasSubObjects) {
                items.Add(decoder.ReadObject());
            }

            mItems = items.ToArray();
        }

        public void Encode(TelvarenBinaryEncoder encoder) {
            // decoding information.
            TelvarenObjectInfo info = new TelvarenObjectInfo((int) TelvarenCoreTypeId.kMessagingHeaders, 0, true);

            // Send the header.
            encoder.BeginWriteObject(info);

            foreach (Object item in mItems) {
                encoder.WriteObject(item);
            }

            // Conclude the send.
            encoder.EndWriteObject(info);
        }

        #region Serializer
        private class Serializer : ITelvarenTypeSerializer {
            public int TypeId {
                get { return (int) TelvarenCoreTypeId.kMessagingHeaders; }
            }

            public Type ManagedType {
                get { return typeof(TelvarenMessageHeaders); }
            }

            public object Decode(TelvarenBinaryDecoder decoder) {
                return new TelvarenMessageHeaders(decoder);
            }
        }
        #endregion
    }
}
