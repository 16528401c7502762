/*
 * Exposes one user field's value as a connected, read-only tag whose value changes only through
 * the internal update and reset methods, each of which stores the value and raises a change.
 */
using System;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.Authentication.Internal
{
	internal partial class UserPropertyTag : Tag
	{
		private readonly UserField field;

		private object value;

		public UserField Field
		{
			get
			{
				return field;
			}
		}

		internal void ResetValue()
		{
			value = Field.DefaultValue;
			RaiseValueChange(value);
		}

		internal void UpdateValue(object value)
		{
			// Converts the incoming value to the field's Type before storing it, so readers see
			// the declared type.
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
