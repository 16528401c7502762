namespace Cognex.Designer.Core
{
  /// <summary>
  /// When an HMI control's property may be edited (the form of EditableAttribute that the HMI controls
  /// of parts 347 and 350 give; no part held it).
  /// </summary>
  public enum EditableMode
  {
    /// <summary>Editable wherever the control is edited.</summary>
    Always,
    /// <summary>Editable on the control itself.</summary>
    Editable,
    /// <summary>Editable while the control is edited in a template.</summary>
    InTemplate
  }
}
