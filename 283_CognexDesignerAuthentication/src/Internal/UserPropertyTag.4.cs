/*
 * Exposes one user field as a read-only tag whose data type comes from Field; its stored value
 * changes only through ResetValue or UpdateValue, and each call raises a value-change
 * notification.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.Authentication.Internal
{
    internal class UserPropertyTag : Tag
    {
        private object value;

        public UserField Field { get; }

        protected override Type GetDataType()
        {
            return Field.Type;
        }

        protected override bool GetIsConnected()
        {
            return true;
        }

        protected override bool GetIsReadOnly()
        {
            return true;
        }

        protected override object GetTagValue()
        {
            return value;
        }

        /// <summary>
        /// Writes through the tag are discarded, so the stored value stays whatever the internal
        /// methods last set.
        /// </summary>
        protected override void SetTagValue(object value)
        {            
        }

        internal void ResetValue()
        {
            value = Field.DefaultValue;
            RaiseValueChange(value);
        }

        internal void UpdateValue(object value)
        {
            this.value = value;
            RaiseValueChange(value);
        }
    }
}
