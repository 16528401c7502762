using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.VisionPro;
using System;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
    /// <summary>
    /// The RecordTag class is the instance for internal view of a record tag. It is
    /// used internally only. It is not visible to the user directly.
    /// </summary>
    internal class RecordTag : Tag
    {
        /// <summary>
        /// Read only flag.
        /// </summary>
        private readonly bool _readOnly;
        private ICogRecord _value;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="owner">Owner of this component.</param>
        public RecordTag(IApplicationComponent owner)
            : base(owner)
        {
            // This flag is never changed after construction, and GetIsConnected returns it, so the
            // tag always reports itself as connected.
            _readOnly = true;
        }

        /// <summary>
        /// Hook to update the record results.
        /// </summary>
        /// <param name="newValue">New record value.</param>
        public void UpdateRecordValue(ICogRecord newValue)
        {
            _value = newValue;
            // Observers are notified on every update, even when the same record instance is passed
            // in again.
            RaiseValueChange(_value);
        }

        /// <summary>
        /// GetDataType returns the type of the tag value.
        /// </summary>
        protected override Type GetDataType()
        {
            return typeof(ICogRecord);
        }

        /// <summary>
        /// GetIsConnected returns the connection state of the tag.
        /// </summary>
        protected override bool GetIsConnected()
        {
            return _readOnly;
        }

        /// <summary>
        /// GetIsReadOnly returns whether the tag is readonly or not.
        /// </summary>
        protected override bool GetIsReadOnly()
        {
            return true;
        }

        /// <summary>
        /// GetTagValue returns the current value of the tag.
        /// </summary>
        protected override object GetTagValue()
        {
            return _value;
        }

        /// <summary>
        /// SetTagValue sets the current value of the tag.
        /// </summary>
        /// <param name="value">New value of the tag.</param>
        protected override void SetTagValue(object value)
        {
            // Writes are always rejected, because the record only changes through
            // UpdateRecordValue.
            throw new System.Data.ReadOnlyException(RRToolBlock.RecordTagReadOnlyError);
        }
    }
}
