/*
 * Adds two free-text strings, a category and a comment, to a tag address, each kept in a plain
 * field without checks.
 */
namespace Cognex.Designer.VisionPro.Internal.Devices
{
  internal class CameraTagDetail : Cognex.Designer.Core.Tags.TagAddress
  {
    private string category;
    private string comment;

    public string Category
    {
      get
      {
        return this.category;
      }
      set
      {
        this.category = value;
      }
    }

    public string Comment
    {
      get
      {
        return this.comment;
      }
      set
      {
        this.comment = value;
      }
    }
  }
}
