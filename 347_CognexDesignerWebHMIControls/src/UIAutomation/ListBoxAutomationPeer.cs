/*
 * Exposes a web list box to UI Automation as a value provider whose value is the control's
 * SelectedValue, read from the page by element GUID.
 */
using System.Windows.Automation.Provider;

namespace Cognex.Designer.WebHMI.Controls.UIAutomation {
    public class ListBoxAutomationPeer : WebElementAutomationPeerBase, IValueProvider {
        public ListBoxAutomationPeer(WebPage page, IWebPageAutomationRoot root, CjsListBoxProxy webElement)
            : base(page, root, webElement) { }

        public string SelectedValue => (string)_root.GetControlProperty<string>(_webElement.GUID, "SelectedValue");

        public string Value => SelectedValue;

        public bool IsReadOnly => false;

        public void SetValue(string value) {
        }

        protected override string GetItemStatusCore() {
            // Evaluates a jQuery expression that selects the element whose id is the GUID and
            // returns its DataSource as the status text.
            return (string)_root.ExecuteWithResult("$(\"#" + _webElement.GUID + "\").DataSource");
        }
    }
}
