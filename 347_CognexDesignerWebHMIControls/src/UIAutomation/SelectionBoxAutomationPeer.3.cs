/*
 * Exposes a web selection box to UI Automation as a value control, where Value is SelectedValue
 * fetched from the page root by the element's GUID on each read.
 */
using System.Windows;
using System.Windows.Automation.Provider;

namespace Cognex.Designer.WebHMI.Controls.UIAutomation
{
    public class SelectionBoxAutomationPeer : WebElementAutomationPeerBase, IValueProvider
    {
        public SelectionBoxAutomationPeer(WebPage page, IWebPageAutomationRoot root, CjsSelectionBoxProxy webElement) : base(page, root, webElement)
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
            // Status is the untyped result of a script call naming the GUID and SelectedValue,
            // returned exactly as ExecuteWithResult gives it.
            return _root.ExecuteWithResult("GetControlProperty(\"" + _webElement.GUID + "\"" + ", \"SelectedValue\")");
        }
    }
}
