namespace Cognex.Telvaren.Serialization
{
    // The Decode half of the array serializers declared in TelvarenSerializer.cs: an array's
    // object data is its elements back to back, as the encoder writes them (WriteByteArray writes
    // the raw bytes), so the element count is the data remaining over the element size.
    public partial class TelvarenSerializer
    {
        partial class UInt8ArraySerializer
        {
            public unsafe object Decode(TelvarenBinaryDecoder decoder)
            {
                byte[] values = new byte[decoder.DataRemaining];
                fixed (byte* p = values)
                    decoder.ReadData((uint)values.Length, p);
                return values;
            }
        }

        partial class Int16ArraySerializer
        {
            public unsafe object Decode(TelvarenBinaryDecoder decoder)
            {
                short[] values = new short[decoder.DataRemaining / sizeof(short)];
                fixed (short* p = values)
                    decoder.ReadData((uint)(values.Length * sizeof(short)), p);
                return values;
            }
        }

        partial class UInt16ArraySerializer
        {
            public unsafe object Decode(TelvarenBinaryDecoder decoder)
            {
                ushort[] values = new ushort[decoder.DataRemaining / sizeof(ushort)];
                fixed (ushort* p = values)
                    decoder.ReadData((uint)(values.Length * sizeof(ushort)), p);
                return values;
            }
        }

        partial class Int32ArraySerializer
        {
            public unsafe object Decode(TelvarenBinaryDecoder decoder)
            {
                int[] values = new int[decoder.DataRemaining / sizeof(int)];
                fixed (int* p = values)
                    decoder.ReadData((uint)(values.Length * sizeof(int)), p);
                return values;
            }
        }

        partial class UInt32ArraySerializer
        {
            public unsafe object Decode(TelvarenBinaryDecoder decoder)
            {
                uint[] values = new uint[decoder.DataRemaining / sizeof(uint)];
                fixed (uint* p = values)
                    decoder.ReadData((uint)(values.Length * sizeof(uint)), p);
                return values;
            }
        }

        partial class FloatArraySerializer
        {
            public unsafe object Decode(TelvarenBinaryDecoder decoder)
            {
                float[] values = new float[decoder.DataRemaining / sizeof(float)];
                fixed (float* p = values)
                    decoder.ReadData((uint)(values.Length * sizeof(float)), p);
                return values;
            }
        }

        partial class DoubleArraySerializer
        {
            public unsafe object Decode(TelvarenBinaryDecoder decoder)
            {
                double[] values = new double[decoder.DataRemaining / sizeof(double)];
                fixed (double* p = values)
                    decoder.ReadData((uint)(values.Length * sizeof(double)), p);
                return values;
            }
        }
    }
}
