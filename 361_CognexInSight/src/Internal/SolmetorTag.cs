/*
 * Base for dictionaries stored in a compact byte form: an identifier byte chosen by the subclass,
 * the entries written through SolmetorTagWriter, and a zero byte that ends the list. The
 * byte-array constructor reverses this, reading entries only when the first byte matches
 * Identifier.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    [Serializable]
    [ComVisible(false)]
    public abstract class SolmetorTag : SolmetorDictionary
    {
        internal static readonly TraceSwitch TraceSwitch = new TraceSwitch("SolmetorTag", "Trace Level");

        protected internal abstract byte Identifier { get; }


        protected SolmetorTag()
        {
        }

        protected SolmetorTag(SolmetorTag other)
            : base(other)
        {
        }

        /// <summary>
        /// Identifier is virtual and is read here before the subclass constructor body runs, so it
        /// must not depend on instance fields. Null input, or input of four bytes or fewer, leaves
        /// the tag empty.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected SolmetorTag(byte[] bytes)
            : this()
        {
            if (bytes != null && bytes.Length > 4)
            {
                MemoryStream stream = new MemoryStream(bytes, 0, bytes.Length, false, true);
                int id = stream.ReadByte();
                if (id == Identifier)
                {
                    base.ReadValues(new SolmetorTagReader(stream));
                    if (TraceSwitch.TraceInfo)
                        Trace.WriteLine(this.GetType().Name + " read " + Count + " values from " + bytes.Length + " bytes.");
                }
            }
        }

        protected SolmetorTag(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Returns the stream's whole internal buffer, which can be longer than the data, so only
        /// the first length bytes are valid. An empty dictionary gives null with length 0.
        /// </summary>
        public byte[] GetBytes(out int length)
        {
            if (Count == 0)
            {
                length = 0;
                return null;
            }

            MemoryStream stream = new MemoryStream();
            stream.WriteByte(Identifier);

            SolmetorTagWriter writer = new SolmetorTagWriter(stream);
            ((ISolmetorTagData)this).Write(writer);
            writer.BinaryWriter.Write((byte)0);
            writer.BinaryWriter.Flush();
            // The identifier byte plus the terminator make 2 bytes, so a larger position means at
            // least one entry was actually written.
            if (stream.Position > 2)
            {
                length = (int)stream.Position;
                return stream.GetBuffer();
            }

            length = 0;
            return null;
        }
    }
}
