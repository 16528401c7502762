/*
 * Exposes one configured user field as a read-only tag whose value only the owning user management
 * service sets. The value starts at, and resets to, the field's default. Updates are converted to
 * the field's type before a value change is raised.
 */
using System;
using Cognex.Designer.Authentication.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.Authentication.Internal
{
    internal class UserPropertyTag : Tag
    {
        private object value;
        public UserPropertyTag(UserManagementService owner, UserField field) : base((IApplicationComponent) owner)
        {
            this.Field = field;
            this.value = this.Field.DefaultValue;
        }

        public UserField Field { get; }
        internal void ResetValue() 
        {
            this.value = this.Field.DefaultValue;
            this.RaiseValueChange(this.value);
        }

        internal void UpdateValue(object value)
        {
            // The incoming value is converted to the field's Type, so a database or authenticator
            // value such as the string "3" becomes an int for an int field.
            this.value = ConvertEx.ChangeType(value, this.GetDataType(), (IFormatProvider) null, false);
            this.RaiseValueChange(this.value);
        }

        protected override Type GetDataType() => this.Field.Type;

        protected override bool GetIsConnected() => true;

        protected override bool GetIsReadOnly() => true;

        protected override object GetTagValue() => this.value;

        /// <summary>
        /// Writes through the tag interface are ignored, so the value changes only through
        /// ResetValue and UpdateValue.
        /// </summary>
        protected override void SetTagValue(object value) {
        }
    }
}
