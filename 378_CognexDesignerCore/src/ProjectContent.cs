using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.Designer.Core.Properties;

namespace Cognex.Designer.Core
{
  using Resources = Cognex.Designer.Core.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
  /// <summary>
  /// Contains content of a parameter file or project file.
  /// </summary>
  [DataContract(Name = "ProjectContent")]
  public class ProjectContent
  {
    /// <summary>
    /// Constructor for the ProjectContent object.
    /// </summary>
    public ProjectContent()
    {
      // DataContractSerializer does not run this constructor on load, so SubContents comes only
      // from the data. Content is never initialized here and is null until set.
      this.SubContents = new List<ProjectContent>();
    }

    /// <summary>
    /// Gets or sets the path that this content should be saved to.
    /// </summary>
    [DataMember]
    public string ContentPath { get; set; }

    /// <summary>
    /// Gets or sets the type of content this contains.
    /// </summary>
    [DataMember]
    public string ContentTypeId { get; set; }

    /// <summary>
    /// Gets or sets the dictionary of key value pairs that make up this content.
    /// </summary>
    [DataMember]
    public Dictionary<string, object> Content { get; set; }

    /// <summary>
    /// Gets or sets the list of child project content.
    /// </summary>
    [DataMember]
    public List<ProjectContent> SubContents { get; private set; }

    /// <summary>
    /// Overridden ToString method used to produce a string.
    /// </summary>
    /// <returns>Overridden string.</returns>
    public override string ToString()
    {
      // Falls back to the type name when either value is null, empty or whitespace, so the format
      // string always gets both arguments.
      if (string.IsNullOrWhiteSpace(ContentTypeId) || string.IsNullOrWhiteSpace(ContentPath))
      {
        return base.ToString();
      }

      return string.Format(Resources.ID_PROJECTCONTENT_TOSTRING, ContentTypeId, ContentPath);
    }
  }
}
