/*
 * A read-only tag holds an ICogRecord that is pushed in from outside. UpdateRecordValue stores the
 * record and raises the value-change notification, and the Tag base class reads the record back
 * through GetTagValue. Any attempt to write the tag throws ReadOnlyException.
 */
using System;
using System.Data;
using Cognex.VisionPro;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
    internal class RecordTag : Tag
    {
        #region Private Fields

        private ICogRecord _Value;
        private bool _IsConnected;

        #endregion Private Fields

        #region Public Functions

        public void UpdateRecordValue(ICogRecord newValue)
        {
            // The record is stored before the change is raised, so handlers that read the tag
            // value see the new record.
            this._Value = newValue;
            RaiseValueChange(newValue);
        }
        #endregion Public Functions

        #region Protected Functions

        protected override Type GetDataType()
        {
            return typeof(ICogRecord);
        }

        protected override bool GetIsConnected()
        {
            return _IsConnected;
        }

        protected override bool GetIsReadOnly()
        {
            return true;
        }

        protected override object GetTagValue()
        {
            return _Value;
        }

        protected override void SetTagValue(object value)
        {
            throw new ReadOnlyException("Cannot write to ImageRecorder.RecordTag");
        }
        #endregion Protected Functions
    }
}
