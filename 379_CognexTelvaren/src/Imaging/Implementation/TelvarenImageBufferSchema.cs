/*
 * Serializes an image buffer as width, height, pixel format, palette, an encoding code and a raw
 * pixel byte string, in that order. Write locks the whole buffer for reading and stores its memory
 * as a stride prefix followed by the rows. Read consumes the fields in the same order, creates a
 * buffer through TelvarenImage.CreateBuffer, locks it for writing and fills it, so both methods
 * must keep the field order in step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Resources;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Serialization.Implementation;

namespace Cognex.Telvaren.Imaging.Implementation
{
    public class TelvarenImageBufferSchema : TelvarenSchema
    {
        /// <summary>
        /// Registers version 1 of the node for TelvarenImageBufferDib with its six named fields.
        /// </summary>
        public TelvarenImageBufferSchema ()
            : base (TelvarenNodeId.CreateNew ("TelvarenImageBuffer"), 1, typeof(TelvarenImageBufferDib),
                  new TelvarenSchemaElement ("Width", typeof(int)),
                  new TelvarenSchemaElement ("Height", typeof(int)),
                  new TelvarenSchemaElement ("PixelFormat", typeof(TelvarenPixelFormat)),
                  new TelvarenSchemaElement ("Palette", typeof(int[])),
                  new TelvarenSchemaElement ("Encoding", typeof(TelvarenImageEncoding)),
                  new TelvarenSchemaElement ("PixelData", typeof(TelvarenByteString)))
        {
        }

        public override void Write (object obj, ITelvarenWriter writer)
        {
            var buffer = (ITelvarenImageBuffer) obj;
            writer.WriteInt32 (buffer.Size.X);
            writer.WriteInt32 (buffer.Size.Y);
            writer.WriteInt32 ((int) buffer.PixelFormat);
            writer.WriteObject (buffer.Palette);
            // The encoding is always written as the integer 0, and the pixel bytes that follow are
            // in EncodeRaw's layout.
            writer.WriteInt32 (0);

            // Locking the full buffer gives a pointer and stride for the whole image; UnlockBits
            // runs in finally even if encoding throws.
            var data = buffer.LockBits (new TelvarenRectangle (TelvarenVector2.Empty, buffer.Size), TelvarenImageLockMode.Read);
            try
            {
                EncodeRaw (data, writer);
            }
            finally
            {
                buffer.UnlockBits (data);
            }
        }

        public override object Read (ITelvarenReader reader)
        {
            var size = new TelvarenVector2 (reader.ReadInt32 (), reader.ReadInt32 ());
            var pixelFormat = (TelvarenPixelFormat) reader.ReadInt32 ();
            var palette = (int[]) reader.ReadObject ();
            var encoding = (TelvarenImageEncoding) reader.ReadInt32 ();

            // Created with the stored palette, so palette and format checks in the buffer
            // constructor apply to stored data as well.
            var buffer = TelvarenImage.CreateBuffer (size, pixelFormat, palette, false);
            var data = buffer.LockBits (new TelvarenRectangle (TelvarenVector2.Empty, buffer.Size), TelvarenImageLockMode.Write);
            try
            {
                switch (encoding)
                {
                    case TelvarenImageEncoding.Raw:
                        DecodeRaw (data, reader);
                        break;

                    default:
                        throw new TelvarenSerializationTypeException ("Unsupported image encoding: " + encoding);
                }
            }
            finally
            {
                buffer.UnlockBits (data);
            }

            return buffer;
        }

        unsafe static void EncodeRaw (ITelvarenImageData data, ITelvarenWriter writer)
        {
            // Layout is a 4-byte stride followed by stride * height bytes, including any row
            // padding, e.g. 10 rows of stride 32 give 4 + 320 bytes.
            var rs = writer.WriteByteString (4 + data.Stride * data.Height);
            var stride = data.Stride;
            // The stride is copied from memory in the machine's native byte order.
            rs.Write ((IntPtr) (&stride), 4);
            rs.Write (data.Scan0, data.Stride * data.Height);
        }

        unsafe static void DecodeRaw (ITelvarenImageData data, ITelvarenReader reader)
        {
            var ws = reader.ReadByteString ();
            var stride = 0;
            ws.Read ((IntPtr) (&stride), 4);
            // A matching stride lets the whole pixel block be read in one call.
            if (stride == data.Stride)
            {
                ws.Read (data.Scan0, stride * data.Height);
            }
            else
            {
                // Otherwise only the meaningful bytes of each row are copied, e.g. width 10 at 24
                // bits gives (240 + 7) / 8 = 30; a stored stride of 40 into a buffer stride of 32
                // reads 30, moves the destination by 32 and skips 10.
                var dstride = ((TelvarenImage.BitsPerPixel (data.PixelFormat) * data.Width) + 7) / 8;
                // Stored rows shorter than the row data, or a destination row too small to hold
                // it, are rejected.
                if (stride < dstride || dstride > data.Stride)
                    throw new TelvarenSerializationTypeException ("Invalid image stride: " + stride);
                var p = (byte*) data.Scan0;
                for (var i = data.Height; i > 0; --i)
                {
                    ws.Read ((IntPtr) p, dstride);
                    p += data.Stride;
                    ws.Skip (stride - dstride);
                }
            }
        }
    }
}
