/*
 * Exposes a web radio button to UI Automation as a toggle, reading Checked from the page by
 * element GUID on every access.
 */
using System.Windows.Automation.Provider;
using static System.Windows.Automation.ToggleState;

namespace Cognex.Designer.WebHMI.Controls.UIAutomation {
    public class RadioButtonAutomationPeer : WebElementAutomationPeerBase, IToggleProvider {
        public RadioButtonAutomationPeer(WebPage page, IWebPageAutomationRoot root, CjsRadioButtonProxy webElement)
            : base(page, root, webElement) { }

        public bool Checked => _root.GetControlProperty<bool>(_webElement.GUID, "Checked");

        public System.Windows.Automation.ToggleState ToggleState => Checked ? On : Off;

        public void Toggle() {
        }

        protected override string GetItemStatusCore() {
            // The status text is the bool's string form, "True" or "False".
            return Checked.ToString();
        }
    }
}
