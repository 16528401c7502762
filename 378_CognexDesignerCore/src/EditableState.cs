namespace Cognex.Designer.Core
{
  /// <summary>
  /// When a property marked with <see cref="EditableAttribute"/> can be edited (parts 266 and 347 name these states;
  /// the enum is not in the sources). Each state lets the property be edited.
  /// </summary>
  public enum EditableState
  {
    On,
    Always,
    EditableAndVisible
  }
}
