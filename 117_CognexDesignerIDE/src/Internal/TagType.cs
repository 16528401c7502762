/*
 * Pairs a display name with a data type name as two independent strings that can be set freely.
 */
namespace Cognex.Designer.IDE.Internal
{
  /// <summary>
  /// Class TagType.
  /// </summary>
  public class TagType
  {
    #region Constructors and Destructors

    public TagType()
    {
    }

    #endregion Constructors and Destructors

    #region Public Properties

    public string DisplayName { get; set; }

    public string DataTypeName { get; set; }

    #endregion Public Properties
  }
}
