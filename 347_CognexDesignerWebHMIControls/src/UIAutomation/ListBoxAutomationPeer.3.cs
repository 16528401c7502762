/*
 * Exposes a web list box to UI Automation as a value control whose value is the control's
 * SelectedValue, read from the page root by GUID on each access.
 */
using System.Windows.Automation.Provider;

namespace Cognex.Designer.WebHMI.Controls.UIAutomation
{
    public class ListBoxAutomationPeer : WebElementAutomationPeerBase, IValueProvider
    {
        public ListBoxAutomationPeer(WebPage page, IWebPageAutomationRoot root, CjsListBoxProxy webElement) : base(page, root, webElement)
        {
        }

        public string SelectedValue => _root.GetControlProperty<string>(_webElement.GUID, "SelectedValue");

        public string Value => SelectedValue;

        public bool IsReadOnly => false;

        public void SetValue(string value)
        {
            //Do nothing. The behavior of the natural peer is undefined
        }

        protected override string GetItemStatusCore()
        {
            // Builds a GetControlProperty script call quoting the GUID and returns the root's
            // result text directly, rather than going through the typed SelectedValue property.
            return _root.ExecuteWithResult("GetControlProperty(\"" + _webElement.GUID + "\", \"SelectedValue\")");
        }
    }
}
