/*
 * Exposes one user field as a read-only, always-connected tag whose stored value is reset to the
 * field's default or replaced by a value converted to the field's type, raising a change each
 * time.
 */
using System;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.Authentication.Internal
{
	internal partial class UserPropertyTag : Tag
	{
		public UserField Field => m_field;

		internal void ResetValue()
		{
			m_value = Field.DefaultValue;
			RaiseValueChange(m_value);
		}

		internal void UpdateValue(object value)
		{
			// The incoming value is converted to the field's type before it is stored, so later
			// reads return that type.
			m_value = ConvertEx.ChangeType(value, GetDataType(), null, false);
			RaiseValueChange(m_value);
		}

		protected override Type GetDataType() => Field.Type;

		protected override bool GetIsConnected() => true;

		protected override bool GetIsReadOnly() => true;

		protected override object GetTagValue() => m_value;

		protected override void SetTagValue(object value)
		{

		}
	}
}
