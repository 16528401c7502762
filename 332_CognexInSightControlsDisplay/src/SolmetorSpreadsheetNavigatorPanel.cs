/*
 * Dockable tool window that hosts one spreadsheet navigator filling its area. It adds itself to
 * the given container, which must not be null, and forwards its Display property to the navigator.
 * The overrides give the caption text ID, the icon, a NearRight initial docking site and an
 * initially hidden state.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Explorer;

namespace Cognex.InSight.Controls.Display
{
  [ToolboxItem(false)]
  [Browsable(false)]
  public class SolmetorSpreadsheetNavigatorPanel : ToolWindowPanel
  {
    public SolmetorSpreadsheetNavigatorPanel(IContainer container, SolmetorInSightDisplay display)
    {
      if(container == null)
        throw new System.ArgumentNullException(nameof(container));
      container.Add(this);

      navigator = new SolmetorSpreadsheetNavigator(display) {Dock = DockStyle.Fill};
      Controls.Add(navigator);
    }

    public SolmetorInSightDisplay Display
    {
      get { return navigator.Display;}
      set { navigator.Display = value;}
    }

    public override string CaptionTextID
    {
      get {return "SpreadsheetNavigator";}
    }

    public override int Icon
    {
      get {return (int)Cognex.Explorer.PixelMap.Id.SpreadsheetNavigatorToolWindow;}
    }

    public override DockingSite InitialSite
    {
      get {return Cognex.Explorer.DockingSite.NearRight;}
    }

    public override bool InitiallyVisible
    {
      get {return false;}
    }

    private readonly SolmetorSpreadsheetNavigator navigator;
  }
}
