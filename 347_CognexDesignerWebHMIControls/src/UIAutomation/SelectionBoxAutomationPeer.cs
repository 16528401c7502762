/*
 * Exposes a web selection box to UI Automation as a value provider whose value is SelectedValue,
 * read from the page by element GUID.
 */
using System.Windows.Automation.Provider;

namespace Cognex.Designer.WebHMI.Controls.UIAutomation {
    public class SelectionBoxAutomationPeer : WebElementAutomationPeerBase, IValueProvider {
        public SelectionBoxAutomationPeer(WebPage page, IWebPageAutomationRoot root, CjsSelectionBoxProxy webElement)
            : base(page, root, webElement) { }

        public string SelectedValue => (string)_root.GetControlProperty<string>(_webElement.GUID, "SelectedValue");

        public string Value => SelectedValue;

        public bool IsReadOnly => false;

        public void SetValue(string value) {
        }

        protected override string GetItemStatusCore() {
            // The status is the data field of the jQuery data stored under 'cjsSelectBox' on the
            // element whose id is the GUID.
            return _root.ExecuteWithResult("$(\"#" + _webElement.GUID + "\").data('cjsSelectBox').data");
        }
    }
}
