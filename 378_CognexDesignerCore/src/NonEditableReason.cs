namespace Cognex.Designer.Core
{
  /// <summary>
  /// Why a property marked with <see cref="EditableAttribute"/> may not be edited (part 214 names this value; the enum
  /// is not in the sources).
  /// </summary>
  public enum NonEditableReason
  {
    ChangePropertyValueAndItemConfigureable
  }
}
