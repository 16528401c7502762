namespace MivaNix.LineMax.Implementation
{
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using System;

    /// <summary>
    /// This class provides the tool for the LineMax search algorithm.
    /// </summary>
    public abstract class LineMaxToolBase : MivaNix.Implementation.ToolBase
    {
        /// <summary>
        /// This is the flag that indicates whether RunParams has changed in the change event.
        /// </summary>
        public const long SfRunParams = 128;

        /// <summary>
        /// This is the flag that indicates whether CurrentRecordEnable has changed in the change event.
        /// </summary>
        public const long SfCurrentRecordEnable = 256;

        /// <summary>
        /// This is the flag that indicates whether LastRunRecordEnable has changed in the change event.
        /// </summary>
        public const long SfLastRunRecordEnable = 512;

        /// <summary>
        /// This is the flag that indicates whether LastRunRecordDiagEnable has changed in the change event.
        /// </summary>
        public const long SfLastRunRecordDiagEnable = 1024;

        /// <summary>
        /// This is the flag that indicates whether Results has changed in the change event.
        /// </summary>
        public const long SfResults = 2048;

        /// <summary>
        /// This property returns the handle for the underlying object type "LineMaxToolBase".
        /// </summary>
        public abstract override IInteropHandle Handle { get; }

        /// <summary>
        /// This property controls which items are stored in the current record.
        /// </summary>
        public abstract LineMaxCurrentRecordConstants CurrentRecordEnable
        {
            // Changes here are reported with SfCurrentRecordEnable (256). That value equals
            // LineMaxOperatorBase.SfCoverageThreshold, so a flag must be read against the type of
            // the sender.
            get;
            // The enum is a flag set: InputImage | Region gives 3, and All sets every bit.
            set;
        }

        /// <summary>
        /// This property controls which diagnostic items are stored in the last run record.
        /// </summary>
        public abstract LineMaxLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            // Diagnostic items are chosen apart from LastRunRecordEnable and have their own flag,
            // 1024.
            get;
            set;
        }

        /// <summary>
        /// This property controls which items are stored in the last run record.
        /// </summary>
        public abstract LineMaxLastRunRecordConstants LastRunRecordEnable
        {
            get;
            set;
        }

        /// <summary>
        /// This property returns the results of the last run.
        /// </summary>
        public abstract LineMaxResults Results { get; }

        #region object

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // A null handle means the native tool is gone, so hashing throws
            // ObjectDisposedException.
            if (Handle == null) {
                throw new ObjectDisposedException(nameof(Handle));
            }
            return Handle.Address.GetHashCode();
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (!(obj is LineMaxToolBase other)) {
                return false;
            }
            // Equality compares hashes of the native handle address, so any disposed operand makes
            // this throw.
            return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
        }

        /// <inheritdoc />
        public static bool operator ==(LineMaxToolBase a, LineMaxToolBase b)
        {
            // The cast to object avoids re-entering this operator; two nulls compare equal.
            if ((object)a == null) {
                return (object)b == null;
            }
            return a.Equals(b);
        }

        /// <inheritdoc />
        public static bool operator !=(LineMaxToolBase a, LineMaxToolBase b) => !(a == b);

        #endregion

    }
}
