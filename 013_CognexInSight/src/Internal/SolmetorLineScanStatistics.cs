/*
 * A value type holding line scan acquisition counters read from a binary ISP stream, with value
 * equality over all twelve fields. ReadBinary fills every field in a fixed order and then skips a
 * trailing block, so the field order must match the stream layout. Equals and GetHashCode cover
 * the same twelve fields, so equal values hash equally.
 */
namespace Cognex.InSight.Internal
{
	using System;
    using System.Runtime.InteropServices;

    [Guid ("3E9C5148-53FF-46C4-BFB8-D806FC7E266D")]
    public struct SolmetorLineScanStatistics
    {
        /// <summary>
        /// Fields are nullable, so a default instance has every field null, which tells "never
        /// read" apart from a read zero; ReadBinary gives each a value.
        /// </summary>
        public int? AcqLineCount;
        public int? LineCount;
        public float? AcqEncoderSteps;
        public float? EncoderSteps;
        public int? BufferCount;
        public int? BufferOverrunCount;
        public int? LineOverrunCount;
        public float? AcqTime;
        public int? ExposureConflict;
        public int? EncoderAcqTimeoutCount;
        public int? TimestampUsecUpper;
        public int? TimestampUsecLower;

        /// <summary>
        /// Read from a binary ISP stream
        /// </summary>
        /// <param name="reader"></param>
        internal void ReadBinary(IspReader reader)
        {
            // The reads must stay in this exact order and type (int or float); moving or retyping
            // one shifts every later field.
            AcqLineCount = reader.ReadInt32();
            LineCount = reader.ReadInt32();
            AcqEncoderSteps = reader.ReadSingle();
            EncoderSteps = reader.ReadSingle();
            BufferCount = reader.ReadInt32();
            BufferOverrunCount = reader.ReadInt32();
            LineOverrunCount = reader.ReadInt32();
            AcqTime = reader.ReadSingle();
            ExposureConflict = reader.ReadInt32();
            EncoderAcqTimeoutCount = reader.ReadInt32();
            TimestampUsecUpper = reader.ReadInt32();
            TimestampUsecLower = reader.ReadInt32();
            // Skips the 16 trailing bytes so the reader ends past this record; without it whatever
            // is read next would be misaligned.
            reader.ReadBytes(16);
        }

        /// <summary>
        /// Value equals - necessary for proper struct equality behavior
        /// </summary>
        public bool Equals(SolmetorLineScanStatistics other)
        {
            // Nullable == compares presence and value, so two nulls are equal and null against 0
            // is not; the float fields use Equals, which counts NaN as equal to NaN, unlike ==.
            return AcqLineCount == other.AcqLineCount && LineCount == other.LineCount
                   && AcqEncoderSteps.Equals(other.AcqEncoderSteps) && EncoderSteps.Equals(other.EncoderSteps)
                   && BufferCount == other.BufferCount && BufferOverrunCount == other.BufferOverrunCount
                   && LineOverrunCount == other.LineOverrunCount && AcqTime.Equals(other.AcqTime)
                   && ExposureConflict == other.ExposureConflict && EncoderAcqTimeoutCount == other.EncoderAcqTimeoutCount
                   && TimestampUsecUpper == other.TimestampUsecUpper && TimestampUsecLower == other.TimestampUsecLower;
        }

        /// <summary>
        /// Value equals - necessary for proper struct equality behavior
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null argument gives false; a boxed instance of this struct is compared field by
            // field and any other type gives false.
            if (ReferenceEquals(null, obj)) return false;
            return obj is SolmetorLineScanStatistics && Equals((SolmetorLineScanStatistics)obj);
        }

        /// <summary>
        /// Hash code - necessary for proper struct equality behavior
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-XOR wrap on overflow instead of throwing under
            // checked builds; a null field contributes a hash of 0.
            unchecked
            {
                var hashCode = AcqLineCount.GetHashCode();
                // With hashes a and b for the first two fields this step gives (a * 397) ^ b;
                // multiplying by the odd prime 397 before each XOR makes field position matter, so
                // swapping two values usually changes the result.
                hashCode = (hashCode * 397) ^ LineCount.GetHashCode();
                hashCode = (hashCode * 397) ^ AcqEncoderSteps.GetHashCode();
                hashCode = (hashCode * 397) ^ EncoderSteps.GetHashCode();
                hashCode = (hashCode * 397) ^ BufferCount.GetHashCode();
                hashCode = (hashCode * 397) ^ BufferOverrunCount.GetHashCode();
                hashCode = (hashCode * 397) ^ LineOverrunCount.GetHashCode();
                hashCode = (hashCode * 397) ^ AcqTime.GetHashCode();
                hashCode = (hashCode * 397) ^ ExposureConflict.GetHashCode();
                hashCode = (hashCode * 397) ^ EncoderAcqTimeoutCount.GetHashCode();
                hashCode = (hashCode * 397) ^ TimestampUsecUpper.GetHashCode();
                hashCode = (hashCode * 397) ^ TimestampUsecLower.GetHashCode();
                return hashCode;
            }
        }
    }
}
