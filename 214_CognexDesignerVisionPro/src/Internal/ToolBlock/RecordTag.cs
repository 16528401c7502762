/*
 * Exposes a vision record as a read-only tag: the owner pushes each new record in through
 * UpdateRecordValue, reads return the last record pushed, and writes throw.
 */
using System;
using System.Data;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
    /// <summary>
    /// Tag that represents ICogRecord interface for ToolBlock succeeded event.
    /// </summary>
    internal class RecordTag : Tag
    {
        /// <summary>
        /// Set to true in the constructor and never changed, so the tag always reports itself
        /// connected.
        /// </summary>
        private readonly bool _isConnected;
        private ICogRecord _value;

        public RecordTag(Cognex.Designer.Core.IApplicationComponent owner) : base(owner)
        {
            _isConnected = true;
        }

        /// <summary>
        /// The record is stored before the change is raised, so a listener that reads the tag
        /// during the notification gets the new record.
        /// </summary>
        public void UpdateRecordValue(ICogRecord newValue)
        {
            _value = newValue;
            RaiseValueChange(newValue);
        }

        #region Tag implementation

        protected override Type GetDataType()
        {
            return typeof(ICogRecord);
        }

        protected override bool GetIsConnected()
        {
            return _isConnected;
        }

        protected override bool GetIsReadOnly()
        {
            return true;
        }

        /// <summary>
        /// Null until UpdateRecordValue has first been called.
        /// </summary>
        protected override object GetTagValue()
        {
            return _value;
        }

        protected override void SetTagValue(object value)
        {
            throw new ReadOnlyException("Can't change ICogRecord.");
        }
        #endregion
    }
}
