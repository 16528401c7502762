/*
 * Exposes one user field as a read-only, always-connected tag typed by the field's Type; its value
 * starts at the field default and changes only through ResetValue and UpdateValue, each raising a
 * value-change notification.
 */
using System;

using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.Authentication.Internal
{
	class UserPropertyTag : Tag
	{
		object _value;
		readonly UserField _field;

		public UserPropertyTag(UserManagementService owner, UserField field)
			: base(owner)
		{
			_field = field;
			_value = Field.DefaultValue;
		}

		public UserField Field => _field;

		internal void ResetValue() {
			_value = Field.DefaultValue;
			RaiseValueChange(_value);
		}

		internal void UpdateValue(object value) {
			_value = value.ChangeType(GetDataType(), null, false);
			RaiseValueChange(_value);
		}

		protected override Type GetDataType() => Field.Type;

		protected override bool GetIsConnected() => true;

		protected override bool GetIsReadOnly() => true;

		protected override object GetTagValue() => _value;

		/// <summary>
		/// Writes through the tag interface are discarded, matching the read-only flag.
		/// </summary>
		protected override void SetTagValue(object value) { }
	}
}
