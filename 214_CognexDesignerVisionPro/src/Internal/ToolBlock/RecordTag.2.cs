using Cognex.Designer.Core.Tags.Internal;
using Cognex.Diagnostics.Logging;
using System;
using System.ComponentModel;
using System.Data;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
    /// <summary>
    /// This tag provides access to a VisionPro ToolBlock subrecord.
    /// </summary>
    internal class RecordTag : Tag
    {
        /// <summary>
        /// Update the value of the record tag.
        /// </summary>
        /// <param name="newValue">The new record value.</param>
        public void UpdateRecordValue(Cognex.VisionPro.ICogRecord newValue)
        {
            // The record is stored before the change is raised, so a handler that reads the tag
            // gets the new record.
            record = newValue;

            // Null is accepted and raised like any other record.
            RaiseValueChange(newValue);
        }

        /// <summary>
        /// Gets the data type of the tag.
        /// </summary>
        /// <returns>The data type of the tag.</returns>
        protected override Type GetDataType()
        {
            return typeof(Cognex.VisionPro.ICogRecord);
        }

        /// <summary>
        /// Gets a value indicating whether the tag is connected.
        /// </summary>
        protected override bool GetIsConnected()
        {
           // Nothing in this class sets this field, so it reports false unless assigned elsewhere.
           return isConnected;
        }

        /// <summary>
        /// This tag is always read only.
        /// </summary>
        protected override bool GetIsReadOnly()
        {
            return true;
        }

        /// <summary>
        /// Gets the value of the tag.
        /// </summary>
        /// <returns>The value of the tag.</returns>
        protected override object GetTagValue()
        {
            return record;
        }

        /// <summary>
        /// Sets the value of the tag.
        /// </summary>
        /// <param name="value">The new value of the tag.</param>
        protected override void SetTagValue(object value)
        {
            // Records arrive only through UpdateRecordValue; any write through the tag throws.
            throw new ReadOnlyException("RecordTag is readonly");
        }

        private Cognex.VisionPro.ICogRecord record;
        private bool isConnected;
    }
}
