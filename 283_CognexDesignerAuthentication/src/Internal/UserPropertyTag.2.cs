/*
 * Holds one user field's value as an always-connected, read-only tag typed by that field. Internal
 * callers set it through UpdateValue or restore the field default through ResetValue, and each
 * raises a value change; SetTagValue does nothing.
 */
using System;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.Authentication.Internal
{
    internal class UserPropertyTag : Tag
    {
        private object value;

        public UserField Field { get; }

        internal void ResetValue()
        {
            value = Field.DefaultValue;
            RaiseValueChange(value);
        }

        internal void UpdateValue(object value)
        {
            // Converting to the field's type keeps GetTagValue consistent with GetDataType.
            this.value = ConvertEx.ChangeType(value, GetDataType(), null, false);
            RaiseValueChange(this.value);
        }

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

        protected override void SetTagValue(object value)
        {
        }
    }
}
