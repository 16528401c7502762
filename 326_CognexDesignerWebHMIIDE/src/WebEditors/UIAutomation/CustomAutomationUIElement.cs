/*
 * Hosts editor content in a ContentControl whose automation peer is a WebRootAutomationPeer, built
 * from the adapter, socket server and page ID, when the FakeBrowser.UIAutomationEnabled app
 * setting parses as true. A missing or non-boolean setting means the default peer is used.
 */
using System.Configuration;
using Cognex.Designer.Remote.Interfaces;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace Cognex.Designer.WebHMI.IDE.WebEditors.UIAutomation
{
  public class CustomAutomationUIElement : ContentControl
  {
    public IWebEditorAdapter Adapter { get; set; }

    public ICogSocketServer Server { get; set; }

    public string PageID { get; set; }

    protected override AutomationPeer OnCreateAutomationPeer()
    {
      if ( bool.TryParse( ConfigurationManager.AppSettings["FakeBrowser.UIAutomationEnabled"], out var uiAutomationEnabled ) && uiAutomationEnabled )
      {
        return new WebRootAutomationPeer( Adapter, Server, PageID, this );
      }

      return base.OnCreateAutomationPeer();
    }
  }
}
