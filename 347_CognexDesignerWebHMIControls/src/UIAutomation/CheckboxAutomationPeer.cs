/*
 * Exposes a web checkbox to UI Automation as a toggle, reading its Checked property from the page
 * through the automation root by element GUID.
 */
using System.Windows.Automation.Provider;
using static System.Windows.Automation.ToggleState;

namespace Cognex.Designer.WebHMI.Controls.UIAutomation {
    public class CheckboxAutomationPeer : WebElementAutomationPeerBase, IToggleProvider {
        public CheckboxAutomationPeer(WebPage page, IWebPageAutomationRoot root, CjsCheckboxProxy webElement)
            : base(page, root, webElement) { }

        public bool Checked => _root.GetControlProperty<bool>(_webElement.GUID, "Checked");

        /// <summary>
        /// Checked true maps to On and false maps to Off, so Indeterminate is never reported.
        /// </summary>
        public System.Windows.Automation.ToggleState ToggleState => Checked ? On : Off;

        public void Toggle() {
        }

        protected override string GetItemStatusCore() {
            return Checked.ToString();
        }
    }
}
