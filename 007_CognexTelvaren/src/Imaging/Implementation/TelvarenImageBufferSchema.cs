/*
 * Writes an image buffer as a fixed sequence and reads that sequence back into a newly created
 * buffer. The sequence is width, height, pixel format as an int, the palette object and an
 * encoding tag, then one byte string holding a 4-byte row stride followed by the pixel rows. Write
 * always tags the data Raw, and Read rejects any other tag. Both sides lock the whole buffer for
 * the pixel transfer and unlock it in a finally block. Decoding copies in one block when the
 * stored stride matches the new buffer's stride, and otherwise row by row.
 */
namespace Cognex.Telvaren.Imaging.Implementation
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    
    
    
    using Cognex.Telvaren.Serialization;
    
    using Cognex.Telvaren.Serialization.Implementation;
    
    using Cognex.Telvaren.Geometry;
    using Cognex.Telvaren.Geometry.Implementation;
    
    using Cognex.Telvaren.Exceptions;
    
    public class TelvarenImageBufferSchema : TelvarenSchema
    {
        
        /// <summary>
        /// The six elements name the fields in the order Write emits them and Read consumes them.
        /// Because the array is supplied here, the base class never has to build the element list
        /// by reflection.
        /// </summary>
        public TelvarenImageBufferSchema() : 
                base(TelvarenNodeId.CreateNew("TelvarenImageBuffer"), 1, typeof(TelvarenImageBufferDib), new TelvarenSchemaElement[] {
                        new TelvarenSchemaElement("Width", typeof(int)),
                        new TelvarenSchemaElement("Height", typeof(int)),
                        new TelvarenSchemaElement("PixelFormat", typeof(TelvarenPixelFormat)),
                        new TelvarenSchemaElement("Palette", typeof(int[])),
                        new TelvarenSchemaElement("Encoding", typeof(TelvarenImageEncoding)),
                        new TelvarenSchemaElement("PixelData", typeof(TelvarenByteString))})
        {
        }
        
        public override void Write(object obj, ITelvarenWriter writer)
        {
            // The cast throws if obj is not an image buffer.
            ITelvarenImageBuffer buffer = ((ITelvarenImageBuffer)(obj));
            writer.WriteInt32(buffer.Size.X);
            writer.WriteInt32(buffer.Size.Y);
            writer.WriteInt32(((int)(buffer.PixelFormat)));
            writer.WriteObject(buffer.Palette);
            // Only Raw is written, so data produced by this method always passes the encoding
            // check in Read.
            writer.WriteInt32(((int)(TelvarenImageEncoding.Raw)));
            // Locks the full buffer area read-only; the finally block unlocks it even if encoding
            // throws.
            ITelvarenImageData imgData = buffer.LockBits(new TelvarenRectangle(TelvarenVector2.Empty, buffer.Size), TelvarenImageLockMode.ReadOnly);
            try
            {
                EncodeRaw(imgData, writer);
            }
            finally
            {
                buffer.UnlockBits(imgData);
            }
        }
        
        public override object Read(ITelvarenReader reader)
        {
            // C# evaluates arguments left to right, so the first value read becomes X, which
            // matches the order Write uses.
            TelvarenVector2 size = new TelvarenVector2(reader.ReadInt32(), reader.ReadInt32());
            TelvarenPixelFormat pixelFormat = ((TelvarenPixelFormat)(reader.ReadInt32()));
            int[] palette = ((int[])(reader.ReadObject()));
            TelvarenImageEncoding encoding = ((TelvarenImageEncoding)(reader.ReadInt32()));
            ITelvarenImageBuffer bitmapBuffer = TelvarenImage.CreateBuffer(size, pixelFormat, palette, false);
            // The new buffer is locked write-only because its pixels are filled entirely from the
            // stream.
            ITelvarenImageData imgData = bitmapBuffer.LockBits(new TelvarenRectangle(TelvarenVector2.Empty, bitmapBuffer.Size), TelvarenImageLockMode.WriteOnly);
            try
            {
                // An unknown encoding throws here. The finally block still unlocks the new buffer,
                // but the buffer is not returned.
                switch (encoding)
                {
                    case TelvarenImageEncoding.Raw:
                        DecodeRaw(imgData, reader);
                        break;
                    default:
                        throw new Cognex.Telvaren.Exceptions.TelvarenSerializationTypeException(("Unsupported image encoding: " + encoding.ToString()));
                }
            }
            finally
            {
                bitmapBuffer.UnlockBits(imgData);
            }
            return ((object)(bitmapBuffer));
        }
        
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="1", Justification="CheckAssemblyPermissions() verifies the argument is not null.")]
        unsafe private static void EncodeRaw(ITelvarenImageData data, ITelvarenWriter writer)
        {
            // The length is the 4-byte stride prefix plus every padded row; for example, stride 12
            // and height 5 give 4 + 60 = 64 bytes.
            ITelvarenByteStringWriter strWriter = writer.WriteByteString(((4 + (data.Stride * data.Height))));
            int stride = data.Stride;
            // The stride is copied from the local variable's memory, so it is stored in the
            // machine's own byte order.
            strWriter.Write(new IntPtr(&stride), 4);
            strWriter.Write(data.Scan0, (data.Stride * data.Height));
        }
        
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="1", Justification="CheckAssemblyPermissions() verifies the argument is not null.")]
        unsafe private static void DecodeRaw(ITelvarenImageData data, ITelvarenReader reader)
        {
            ITelvarenByteStringReader strReader = reader.ReadByteString();
            int stride = 0;
            strReader.Read(new IntPtr(&stride), 4);
            // When the strides match, the row padding can be copied along with the pixels in a
            // single read.
            if ((stride == data.Stride))
            {
                strReader.Read(data.Scan0, (stride * data.Height));
            }
            else
            {
                // Number of bytes a row's pixels need, rounded up to a whole byte; for example, 8
                // bits per pixel and width 10 give (80 + 7) / 8 = 10.
                int bufLineBytes = (((TelvarenImage.BitsPerPixel(data.PixelFormat) * data.Width) + 7) / 8);
                // A stored stride shorter than one row of pixels cannot hold the rows, so the data
                // is rejected.
                if ((stride < bufLineBytes))
                {
                    throw new TelvarenSerializationTypeException(("Invalid image stride: " + stride.ToString()));
                }
                byte* scan = ((byte*)(data.Scan0.ToPointer()));
                // Each pass copies one row, moves the destination by its own stride and skips the
                // stored padding; for example, with stored stride 12 and 10 row bytes it reads 10
                // and skips 2.
                for (int i = data.Height; (i > 0); i = (i - 1))
                {
                    strReader.Read(new IntPtr(scan), bufLineBytes);
                    scan = (scan + data.Stride);
                    strReader.Skip((stride - bufLineBytes));
                }
            }
        }
    }
}
