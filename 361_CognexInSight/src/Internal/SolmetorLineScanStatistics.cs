/*
 * Holds one snapshot of line-scan counters decoded from a device reply, and compares snapshots by
 * value. ReadBinary fills all twelve fields in a fixed order from 48 bytes and then skips 16 more,
 * consuming a 64-byte block. A default instance has every field null, which is what
 * SolmetorLineScanManager.Statistics returns before any reply arrives. Equals and GetHashCode
 * cover the same twelve fields, so equal snapshots hash alike.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Core;

namespace Cognex.InSight.Internal
{
    [Guid("3E9C5148-53FF-46C4-BFB8-D806FC7E266D")]
    public struct SolmetorLineScanStatistics
    {
        /// <summary>
        /// Nullable so an unread snapshot can be told apart from one whose counters are zero;
        /// ReadBinary sets every field.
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
        /// <summary>
        /// The timestamp is stored as two separate 32-bit halves exactly as read; nothing here
        /// combines them.
        /// </summary>
        public int? TimestampUsecUpper;
        public int? TimestampUsecLower;

        internal void ReadBinary(IspReader reader)
        {
            // The order of these reads is the wire layout: reordering or adding a read shifts
            // every later value and everything the reader consumes afterwards.
            this.AcqLineCount = new int?(reader.ReadInt32());
            this.LineCount = new int?(reader.ReadInt32());
            this.AcqEncoderSteps = new float?(reader.ReadSingle());
            this.EncoderSteps = new float?(reader.ReadSingle());
            this.BufferCount = new int?(reader.ReadInt32());
            this.BufferOverrunCount = new int?(reader.ReadInt32());
            this.LineOverrunCount = new int?(reader.ReadInt32());
            this.AcqTime = new float?(reader.ReadSingle());
            this.ExposureConflict = new int?(reader.ReadInt32());
            this.EncoderAcqTimeoutCount = new int?(reader.ReadInt32());
            this.TimestampUsecUpper = new int?(reader.ReadInt32());
            this.TimestampUsecLower = new int?(reader.ReadInt32());
            // The trailing 16 bytes are skipped so the reader ends at the end of the block.
            reader.ReadBytes(16);
        }

        public bool Equals(SolmetorLineScanStatistics other)
        {
            // Nullable == is true when both sides are null or both hold equal values, so two
            // default snapshots are equal. The float fields use Equals instead, which also treats
            // NaN as equal to NaN, unlike ==.
            if (this.AcqLineCount == other.AcqLineCount && this.LineCount == other.LineCount && (this.AcqEncoderSteps.Equals((object)other.AcqEncoderSteps) && this.EncoderSteps.Equals((object)other.EncoderSteps)) && (this.BufferCount == other.BufferCount && this.BufferOverrunCount == other.BufferOverrunCount && (this.LineOverrunCount == other.LineOverrunCount && this.AcqTime.Equals((object)other.AcqTime))) && (this.ExposureConflict == other.ExposureConflict && this.EncoderAcqTimeoutCount == other.EncoderAcqTimeoutCount))
            {
                int? nullable = this.TimestampUsecUpper;
                int? other1 = other.TimestampUsecUpper;
                // The same null-aware test written out by hand: the values are compared through
                // GetValueOrDefault and HasValue must also match, so null and 0 are not equal.
                if ((nullable.GetValueOrDefault() != other1.GetValueOrDefault() ? 0 : (nullable.HasValue == other1.HasValue ? 1 : 0)) != 0)
                {
                    other1 = this.TimestampUsecLower;
                    nullable = other.TimestampUsecLower;
                    return other1.GetValueOrDefault() == nullable.GetValueOrDefault() && other1.HasValue == nullable.HasValue;
                }
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // Only a boxed SolmetorLineScanStatistics can match; any other type gives false.
            return obj is SolmetorLineScanStatistics && this.Equals((SolmetorLineScanStatistics)obj);
        }

        public override int GetHashCode()
        {
            // Each step multiplies by 397 and XORs in the next field's hash, so field order
            // affects the result; a null field contributes 0.
            int hashCode = this.AcqLineCount.GetHashCode();
            hashCode = hashCode * 397 ^ this.LineCount.GetHashCode();
            hashCode = hashCode * 397 ^ this.AcqEncoderSteps.GetHashCode();
            hashCode = hashCode * 397 ^ this.EncoderSteps.GetHashCode();
            hashCode = hashCode * 397 ^ this.BufferCount.GetHashCode();
            hashCode = hashCode * 397 ^ this.BufferOverrunCount.GetHashCode();
            hashCode = hashCode * 397 ^ this.LineOverrunCount.GetHashCode();
            hashCode = hashCode * 397 ^ this.AcqTime.GetHashCode();
            hashCode = hashCode * 397 ^ this.ExposureConflict.GetHashCode();
            hashCode = hashCode * 397 ^ this.EncoderAcqTimeoutCount.GetHashCode();
            hashCode = hashCode * 397 ^ this.TimestampUsecUpper.GetHashCode();
            hashCode = hashCode * 397 ^ this.TimestampUsecLower.GetHashCode();
            return hashCode;
        }
    }
}
