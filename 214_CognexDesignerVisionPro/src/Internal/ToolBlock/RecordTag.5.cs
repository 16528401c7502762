/*
 * Exposes a tool record as a read-only tag: UpdateRecordValue stores the record and notifies
 * listeners, the value getter returns that stored record, and connection status follows the
 * _toolRecordsAvailable flag.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Devices;
using Cognex.Designer.Core.Drawing;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.VisionPro;
using Cognex.VisionPro.ToolBlock;
using System;
using System.ComponentModel;
using System.Data;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
    internal partial class RecordTag : Tag
    {
        public void UpdateRecordValue(ICogRecord newValue)
        {
            this._ToolRecord = newValue;
            // The record is stored before the change is raised, so handlers reading the tag value
            // see the new record.
            base.RaiseValueChange(newValue);
        }

        protected override Type GetDataType()
        {
            return typeof(ICogRecord);
        }

        protected override bool GetIsConnected()
        {
            // Connection depends on this flag, not on whether a record is stored, so a connected
            // tag may still return null.
            return this._toolRecordsAvailable;
        }

        protected override bool GetIsReadOnly()
        {
            return true;
        }

        protected override object GetTagValue()
        {
            return this._ToolRecord;
        }

        protected override void SetTagValue(object value)
        {
            // Every write is rejected, matching GetIsReadOnly returning true.
            throw new ReadOnlyException("Cannot set a read only value");
        }
    }
}
