using Cognex.Designer.Core.Project;
using System.Runtime.Serialization;

namespace Cognex.Designer.Remote
{
  /// <summary>
  /// Contains a <c>SharedResourceReference</c> object
  /// </summary>
  [DataContract(Name = "SharedResourceReference")]
  public class SharedResourceReference : LargeObject
  {
    /// <summary>
    /// ResourcePath is the only member this class adds to the data contract inherited from
    /// LargeObject.
    /// </summary>
    private string _resourcePath;

    #region Properties
    /// <summary>
    /// Gets and sets the resource path
    /// </summary>
    [DataMember]
    public string ResourcePath
    {
      get
      {
        return _resourcePath;
      }
      set
      {
        _resourcePath = value;
      }
    }
    #endregion
  }
}
