/*
 * Exposes a VisionPro record as a read-only tag. UpdateRecordValue stores the record in the record
 * field and raises a value change, and GetTagValue returns that field. Any write throws
 * ReadOnlyException, and the connection state comes from the isConnected field.
 */
using System;
using System.Runtime.CompilerServices;
using System.Data;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
    /// <summary>
    /// Provides tags for Records
    /// </summary>
    internal partial class RecordTag : Tag
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateRecordValue(ICogRecord newValue)
        {
            this.record = newValue;

            // Raised after storing, so a listener that reads GetTagValue during the notification
            // sees this same record.
            this.RaiseValueChange(newValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Type GetDataType()
        {
            return typeof(ICogRecord);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool GetIsConnected()
        {
            return this.isConnected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool GetIsReadOnly()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override object GetTagValue()
        {
            return this.record;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SetTagValue(object value)
        {
            // Writes always fail; GetIsReadOnly returns true so callers can check first.
            throw new ReadOnlyException(SR.RecordTagIsNotWritable);
        }
    }
}
