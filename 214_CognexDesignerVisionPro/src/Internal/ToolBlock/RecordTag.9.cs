using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.VisionPro;
using System;
using System.ComponentModel;
using System.Data;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
    internal partial class RecordTag : Tag
    {
        /// <summary>
        /// Result record; tags of this class only change through UpdateRecordValue.
        /// </summary>
        private ICogRecord _record;

        /// <summary>
        /// Null is stored and raised as is.
        /// </summary>
        public void UpdateRecordValue(ICogRecord newValue)
        {
            _record = newValue;
            RaiseValueChange(newValue);
        }


        ///<summary>
        /// Gets the data type for the tag.
        /// </summary>
        protected override Type GetDataType()
        {
            return typeof(ICogRecord);
        }

        ///<summary>
        /// Gets a value indicating whether the tag is connected to any data source.
        /// </summary>
        protected override bool GetIsConnected()
        {
            return _isConnected;
        }

        /// <summary>
        /// Gets a value indicating whether the value of the tag can be changed.
        /// </summary>
        protected override bool GetIsReadOnly()
        {
            // Result records are outputs of a run, so the designer must never write them.
            return true;
        }

        /// <summary>
        /// Gets the current value of the tag.
        /// </summary>
        protected override Object GetTagValue()
        {
            return _record;
        }

        /// <summary>
        /// Sets the value of the tag.
        /// </summary>
        protected override void SetTagValue(Object value)
        {
            // Always throws; GetIsReadOnly returning true should keep callers from reaching here.
            throw new ReadOnlyException("The tag value cannot be set.");
        }
    }
}
