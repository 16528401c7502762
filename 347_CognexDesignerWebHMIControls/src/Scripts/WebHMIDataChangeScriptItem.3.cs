using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.ServiceLocator;

namespace Cognex.Designer.WebHMI.Controls.Scripts {
  /// <summary>
  /// Data change script item, which is used to override base behavior.
  /// </summary>
  [TypeName("WebHMIDataChangeScriptItem")]
  public class WebHMIDataChangeScriptItem : DataChangeScriptItem {
    /// <summary>
    /// Handle the value changed event by ignoring the event.
    /// </summary>
    /// <param name="sender">Object that raised the event.</param>
    /// <param name="e">Event arguments.</param>
    protected override void OnTagProxyLowPriorityValueChanged(object sender, ValueChangedEventArgs e) {
      // If the server is in edit mode, handle the event as expected.
      if (Locator.Current == null) {
        // The base handling runs only while no service locator is current; otherwise low-priority
        // value changes are dropped without any action.
        base.OnTagProxyLowPriorityValueChanged(sender, e);
      }
    }
  }
}
