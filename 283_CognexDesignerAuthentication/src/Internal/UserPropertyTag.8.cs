/*
 * Exposes a user field's value as a read-only, always-connected tag; internal callers replace the
 * stored value or reset it to the field's default, and each change raises a value-change
 * notification.
 */
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using System;

namespace Cognex.Designer.Authentication.Internal {
  partial class UserPropertyTag : Tag {

    public UserField Field {
      get { return userField; }
    }

    internal void ResetValue() {
      tagValue = userField.DefaultValue;

      RaiseValueChange(tagValue);
    }

    internal void UpdateValue(object value) {
      tagValue = value;

      RaiseValueChange(tagValue);
    }

    protected override Type GetDataType() {
      return userField.Type;
    }

    protected override bool GetIsConnected() {
      return true;
    }

    protected override bool GetIsReadOnly() {
      return true;
    }

    protected override object GetTagValue() {
      return tagValue;
    }

    /// <summary>
    /// Writes through the tag interface are discarded, so the value changes only through ResetValue
    /// or UpdateValue.
    /// </summary>
    protected override void SetTagValue(object value) { }
  }
}
