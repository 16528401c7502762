/*
 * Frames request and reply messages as data-contract XML on a stream. Each message carries a type,
 * a string payload and, for failures, an error tree built from an exception and its inner
 * exceptions. Writers serialize a whole message and write it in one call with no length prefix, so
 * readers accumulate bytes and retry deserializing until the XML parses. Exceptions convert
 * implicitly into error messages.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Collections;
using System.Xml;

namespace InSightAdmin
{
    [DataContract(Namespace = "http://www.cognex.com/insightadmin", Name = "InSightAdminError")]
    class InSightAdminError
    {
        [DataMember]
        public string Message { get; set; }
        [DataMember]
        public string StackTrace { get; set; }
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public Dictionary<object, object> Data { get; set; }
        [DataMember]
        public InSightAdminError InnerError { get; set; }

        /// <summary>
        /// Recurses through InnerException, so the chain becomes nested errors ending in null; Name
        /// holds only the exception type's short name.
        /// </summary>
        public static InSightAdminError FromException(Exception exception)
        {
            if (exception == null)
            {
                return null;
            }

            return new InSightAdminError()
            {
                Message = exception.Message,
                StackTrace = exception.StackTrace,
                Data = CreateData(exception.Data),
                Source = exception.Source,
                Name = exception.GetType().Name,
                InnerError = FromException(exception.InnerException)
            };
        }

        private static Dictionary<object, object> CreateData(IDictionary dict)
        {
            if (dict == null)
            {
                return null;
            }

            // Copies the exception's non-generic dictionary entries into a typed dictionary for
            // serialization.
            var ret = new Dictionary<object, object>();
            foreach (var key in dict.Keys)
            {
                ret[key] = dict[key];
            }
            return ret;
        }
    }

    [DataContract(Namespace = "http://www.cognex.com/insightadmin", Name = "InSightAdminMessage")]
    class InSightAdminMessage
    {
        private static readonly object syncRoot = new object();
        private static readonly DataContractSerializer _serializer = new DataContractSerializer(typeof(InSightAdminMessage));
        private static DataContractSerializer Serializer
        {
            get
            {
                // Every serialize and deserialize call gets the shared serializer through this
                // accessor.
                lock (syncRoot)
                {
                    return _serializer;
                }
            }
        }

        [DataMember]
        public InSightAdminMessageType Type { get; set; }
        [DataMember]
        public string Data { get; set; }
        [DataMember]
        public InSightAdminError Error { get; set; }

        public static InSightAdminMessage Success
        {
            // Returns a new instance on each read, with empty Data rather than null.
            get { return new InSightAdminMessage() { Data = "", Error = null, Type = InSightAdminMessageType.Success }; }
        }

        /// <summary>
        /// Reads one message, continuing until the bytes read so far deserialize as a complete
        /// message or the stream ends. An empty stream yields null.
        /// </summary>
        public static InSightAdminMessage ReadFrom(Stream stream)
        {
            InSightAdminMessage message = null;
            using (var ms = new MemoryStream())
            {
                var chunkBytes = 0;
                var buf = new byte[1024];
                do
                {
                    // Read may return fewer bytes than asked for; only 0 means the stream ended.
                    // Example: a 2500-byte message arriving as 1024, 1024 and 452 bytes fails to
                    // parse after 1024 and 2048 bytes, then parses at 2500.
                    chunkBytes = stream.Read(buf, 0, buf.Length);
                    if (chunkBytes > 0)
                    {
                        ms.Write(buf, 0, chunkBytes);
                        // Parsing restarts from the first byte each time, so a message costs one
                        // parse attempt per chunk received.
                        message = TryDeserialize(ms);
                        if (message != null)
                        {
                            break;
                        }
                    }
                } while (chunkBytes > 0);

                ms.Position = 0;
                // Reached without a message only when the stream ended first. This last try lets
                // the real parse error propagate, while an empty stream returns null.
                if (message == null && ms.Length > 0)
                {
                    message = Serializer.ReadObject(ms) as InSightAdminMessage;
                }
            }
            return message;
        }

        private static InSightAdminMessage TryDeserialize(MemoryStream ms)
        {
            ms.Position = 0;
            try
            {
                return Serializer.ReadObject(ms) as InSightAdminMessage;
            }
            catch (SerializationException)
            {
                return null;
            }
            catch (XmlException)
            {
                return null;
            }
            finally
            {
                // Moving to the end afterwards makes the next Write append instead of overwriting
                // from where the failed read stopped.
                ms.Position = ms.Length;
            }
        }

        /// <summary>
        /// The key the admin utility is started with (its only argument).
        /// </summary>
        public static string Secret
        {
            get { return InSightAdminManager.Key; }
        }

        public static void WriteTo(Stream stream, InSightAdminMessageType type, string data)
        {
            WriteTo(stream, new InSightAdminMessage() { Data = data, Error = null, Type = type });
        }

        public static void WriteTo(Stream stream, InSightAdminMessage message)
        {
            byte[] bytes = null;
            using (var ms = new MemoryStream())
            {
                Serializer.WriteObject(ms, message);
                bytes = ms.ToArray();
            }
            // The whole message goes out in one Write; nothing marks its end except the closing
            // XML.
            stream.Write(bytes, 0, bytes.Length);
        }

        public static implicit operator InSightAdminMessage(Exception exception)
        {
            // A null exception still yields an Error-type message, with a null Error.
            return new InSightAdminMessage() { Data = "", Error = InSightAdminError.FromException(exception), Type = InSightAdminMessageType.Error };
        }
    }
}
