/*
 * Exposes a user field as a read-only tag whose value is kept locally, replaced by UpdateValue or
 * reset to the field's default by ResetValue, each raising a value change.
 */
using Cognex.Designer.Core.Tags.Internal;
using System;

namespace Cognex.Designer.Authentication.Internal
{
  internal class UserPropertyTag : Tag
  {
    private UserField userField;

    private object currentValue;

    public UserField Field => this.userField;

    internal void ResetValue()
    {
      currentValue = this.userField.DefaultValue;
      this.RaiseValueChange(currentValue);
    }

    internal void UpdateValue(object value)
    {
      currentValue = value;

      this.RaiseValueChange(currentValue);
    }

    protected override Type GetDataType()
    {
      return this.userField.Type;
    }

    protected override bool GetIsConnected() => true;

    protected override bool GetIsReadOnly() => true;

    protected override object GetTagValue()
    {
      return currentValue;
    }

    /// <summary>
    /// Writes through the tag are discarded, so only UpdateValue and ResetValue change the value.
    /// </summary>
    protected override void SetTagValue(object value)
    {
    }
  }
}
