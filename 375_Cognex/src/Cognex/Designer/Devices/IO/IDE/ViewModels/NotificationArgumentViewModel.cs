using System;
using System.Linq.Expressions;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.Helpers;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.IDE.ViewModels;

/// <summary>
/// Wraps managing information about a notification argument
/// </summary>
public class NotificationArgumentViewModel : ThreadAwareNotificationObject {
  /// <summary>
  /// Creates an instance of <see cref="NotificationArgumentViewModel"/>
  /// </summary>
  public NotificationArgumentViewModel(NotificationArgumentSetup model) {
    // Byte arrays can never be edited in place and must be fed by an event. Every other type
    // starts out editable.
    this.locallyEditable = model.ArgumentType != typeof(byte[]);
    this.name = model.ArgumentName;
    this.dataType = model.ArgumentType;
    this.showAsPin = model.ShowAsPin;
    this.currentValue = model.Value;
    this.typeName = StringExtensions.StripNameSpaces(model.ArgumentType.ToString());
    // Only bool gets a dedicated editor ID. All other types get an empty ID.
    this.typeEditorID = model.ArgumentType == typeof(bool) ? "BlockEditorBoolean" : string.Empty;
  }

  /// <summary>
  /// Creates an instance of <see cref="NotificationArgumentViewModel"/>.
  /// </summary>
  /// <param name="pin"><see cref="Pin"/> to create the <see cref="NotificationArgumentViewModel"/> from.</param>
  public NotificationArgumentViewModel(Pin pin) {
    locallyEditable = pin.Type != typeof(byte[]);
    name = pin.Name;
    dataType = pin.Type;
    // An argument built from a pin is always shown as a pin and starts from the type's default
    // value, because there is no stored value.
    showAsPin = true;
    currentValue = pin.Type.GetDefault();
    typeName = StringExtensions.StripNameSpaces(pin.Type.ToString());
    typeEditorID = pin.Type == typeof(bool) ? "BlockEditorBoolean" : string.Empty;
  }

  /// <summary>
  /// The ID of this ArgumentViewModel's TypeEditor.
  /// </summary>
  public string TypeEditorID {
    get => typeEditorID;
    set {
      // Like the other setters here, this returns early on an unchanged value so that no
      // notification is raised.
      if(typeEditorID == value) {
        return;
      }

      typeEditorID = value;
      OnPropertyChanged(() => TypeEditorID);
    }
  }

  /// <summary>
  /// The name of the Argument as shown in the UI for configuration.
  /// </summary>
  public string Name {
    get => name;
    set {
      if(name == value) {
        return;
      }

      name = value;
      OnPropertyChanged(() => Name);
    }
  }

  /// <summary>
  /// The Type Name for the notification argument for display purposes.
  /// </summary>
  public string TypeName {
    get => typeName;
    set {
      if(typeName == value) {
        return;
      }

      typeName = value;
      OnPropertyChanged(() => TypeName);
    }
  }

  /// <summary>
  /// The <see cref="Type"/> of data for this notification argument.
  /// </summary>
  public Type DataType {
    get => dataType;
    set {
      if(dataType == value) {
        return;
      }

      dataType = value;
      // Value is reset to the new type's default before DataType is announced, so the old value is
      // never left paired with another type.
      Value = DataType.GetDefault();
      OnPropertyChanged(() => DataType);
    }
  }

  /// <summary>
  /// Flag to indicate whether the argument should be expressed as a <see cref="Pin"/>.
  /// </summary>
  public bool ShowAsPin {
    get => showAsPin;
    set {
      if(showAsPin == value) {
        return;
      }

      showAsPin = value;
      OnPropertyChanged((Expression<Func<object>>)(() => ShowAsPin));
    }
  }

  /// <summary>
  /// The value of the notification argument for IO purposes.
  /// </summary>
  public object? Value {
    get => currentValue;
    set {
      // == on object compares references, so a fresh boxed value equal to the current one, such as
      // a second boxed 5, still counts as a change.
      if(currentValue == value) {
        return;
      }

      currentValue = value;
      OnPropertyChanged(() => Value);
    }
  }

  /// <summary>
  /// Flag to indicate whether the value can be locally edited or must be fed via an event.
  /// </summary>
  public bool LocallyEditable {
    get => locallyEditable;
    set {
      if(locallyEditable == value) {
        return;
      }

      locallyEditable = value;
      OnPropertyChanged(() => (bool)LocallyEditable);
    }
  }

  private bool locallyEditable;
  private string name;
  private string typeName;
  private bool showAsPin;
  private Type dataType;
  private string typeEditorID;

  private object? currentValue;
}
