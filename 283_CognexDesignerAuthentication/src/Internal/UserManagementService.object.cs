/*
 * Exposes one user field as a read-only, always-connected tag whose value starts at the field
 * default and changes only through the internal reset and update methods, each of which raises a
 * change.
 */
namespace Cognex.Designer.Authentication.Internal;

using System;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;

internal class UserPropertyTag : Tag {
    private object _value;
    private readonly UserField _field;

    public UserPropertyTag(UserManagementService owner, UserField field) : base(owner) {
        _field = field;
        _value = field.DefaultValue;
    }

    public UserField Field => _field;

    internal void ResetValue() {
        _value = _field.DefaultValue;
        RaiseValueChange(_value);
    }

    internal void UpdateValue(object value) {
        // The incoming value is converted to the field's Type before it is stored and announced.
        _value = ConvertEx.ChangeType(value, GetDataType(), null, false);
        RaiseValueChange(_value);
    }

    protected override Type GetDataType() {
        return Field.Type;
    }

    protected override bool GetIsConnected() {
        return true;
    }

    protected override bool GetIsReadOnly() {
        return true;
    }

    protected override object GetTagValue() {
        return _value;
    }

    /// <summary>
    /// Left empty, with GetIsReadOnly returning true, so writes through the tag base change
    /// nothing.
    /// </summary>
    protected override void SetTagValue(object value) {
    }
}
