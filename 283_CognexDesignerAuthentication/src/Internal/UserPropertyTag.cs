using System;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.Authentication.Internal
{
    /// <summary>
    /// A <see cref="UserPropertyTag"/> is a <see cref="Tag"/> connected to one <see cref="UserField"/>.
    /// </summary>
    internal partial class UserPropertyTag : Tag
    {
        /// <summary>
        /// Stays null until ResetValue or UpdateValue runs.
        /// </summary>
        private object _value;

        /// <summary>The <see cref="UserField"/> that this <see cref="UserPropertyTag"/> is connected to and that holds the property data.</summary>
        public UserField Field { get; }

        /// <summary>Resets the tag's value to its default.</summary>
        internal void ResetValue()
        {
            // Field.DefaultValue is stored without conversion, so it must already match
            // Field.Type.
            _value = Field.DefaultValue;

            // Listeners receive the same object that GetTagValue returns until the next reset or
            // update.
            RaiseValueChange(_value);
        }

        /// <summary>Updates the tag's value.</summary>
        /// <param name="value">The new value of the tag.</param>
        internal void UpdateValue(object value)
        {
            // Convert to a valid value.
            _value = ConvertEx.ChangeType(value, GetDataType(), null, false);

            // The value passes through ConvertEx.ChangeType with Field.Type first, so readers
            // always see the field's type and never the caller's raw object; a failed conversion
            // throws before _value or listeners change.
            RaiseValueChange(_value);
        }

        /// <inheritdoc/>
        protected override Type GetDataType()
        {
            return Field.Type;
        }

        /// <inheritdoc/>
        // All users will be connected.
        protected override bool GetIsConnected()
        {
            return true;
        }

        /// <inheritdoc/>
        // This is a ReadOnly tag since the value can't be changed by the designer.
        protected override bool GetIsReadOnly()
        {
            return true;
        }

        /// <inheritdoc/>
        protected override object GetTagValue()
        {
            return _value;
        }

        /// <inheritdoc/>
        // Since the tag is ReadOnly, this function won't get called.
        protected override void SetTagValue(object value)
        {
        }
    }
}
