/*
 * Exposes a user field's value as a connected, read-only tag whose value changes only through
 * ResetValue or UpdateValue, each raising a change notification.
 */
using System;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.Authentication.Internal
{
    class UserPropertyTag : Tag
    {
        private object _value;

        public UserField Field { get; }

        internal void ResetValue()
        {
            // Falls back to the field's default value.
            this._value = this.Field.DefaultValue;
            this.RaiseValueChange(this._value);
        }

        internal void UpdateValue(object value)
        {
            this._value = value;
            this.RaiseValueChange(this._value);
        }

        protected override Type GetDataType() => this.Field.Type;

        protected override bool GetIsConnected() => true;

        protected override bool GetIsReadOnly() => true;

        protected override object GetTagValue()
        {
            return this._value;
        }

        /// <summary>
        /// Writes through the tag are ignored, so the value changes only through the internal
        /// methods.
        /// </summary>
        protected override void SetTagValue(object value) { }
    }
}
