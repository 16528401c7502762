/*
 * Holds one settable string identifier, with no validation, in a private field.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ProjectData
{
  public class CameraData
  {
    public string Id
    {
      get { return this.m_id; }
      set { this.m_id = value; }
    }

    private string m_id;
  }
}
