/*
 * Exposes one user field as a tag that always reports itself connected and read-only, takes its
 * data type from the field, and returns the stored value. The value changes only through the
 * internal ResetValue and UpdateValue, and each of them stores the new value and then raises a
 * value-change notification.
 */
namespace Cognex.Designer.Authentication.Internal
{
    using System;
    using System.Runtime.CompilerServices;

    using Cognex.Designer.Core.Tags.Internal;

    internal partial class UserPropertyTag : Tag
    {
        public UserField Field { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ResetValue()
        {
            this.value = this.Field.DefaultValue;
            this.RaiseValueChange(this.value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UpdateValue(object value)
        {
            this.value = value;
            this.RaiseValueChange(this.value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Type GetDataType() => this.Field.Type;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool GetIsConnected() => true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool GetIsReadOnly() => true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override object GetTagValue() => this.value;

        /// <summary>
        /// Writes through the tag API are ignored, so the value stays what UpdateValue or
        /// ResetValue last set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SetTagValue(object value)
        {
        }
    }
}
