using System;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.Authentication.Internal
{
    /// <summary>
    ///    Represents a <see cref="Tag"/> that contains a value of a <see cref="UserField"/>
    /// </summary>
    internal class UserPropertyTag : Tag
    {
        /// <summary>
        /// Never assigned in the shown code, so Field and GetDataType depend on it being set
        /// elsewhere before use.
        /// </summary>
        private UserField field;
        private object value;

        /// <summary>
        ///    Gets the <see cref="UserField"/> represented by the tag
        /// </summary>
        public UserField Field
        {
            get { return field; }
        }

        /// <summary>
        ///    Reloads a value from a <see cref="UserField"/>
        /// </summary>
        internal void ResetValue()
        {
            value = Field.DefaultValue;
            // Listeners are notified even when the default equals the current value.
            RaiseValueChange(value);
        }

        /// <summary>
        ///    Sets a value of the user field
        /// </summary>
        internal void UpdateValue(object value)
        {
            // The incoming value is converted to the field's type so GetTagValue always returns
            // the type GetDataType reports.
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

        /// <summary>
        /// Intentionally empty because the tag reports itself read-only; values change only through
        /// ResetValue and UpdateValue.
        /// </summary>
        protected override void SetTagValue(object value)
        {
        }
    }
}
