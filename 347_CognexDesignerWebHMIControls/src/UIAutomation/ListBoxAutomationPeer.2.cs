/*
 * Exposes a web page list box to UI Automation as a value control. Value reads the selected value
 * through the automation root by the element's GUID, but the item status comes from a separate
 * script call on the page.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Cognex.Designer.WebHMI.Controls;

namespace Cognex.Designer.WebHMI.Controls.UIAutomation
{
    public class ListBoxAutomationPeer : WebElementAutomationPeerBase, IValueProvider
    {
        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Used explicitly in notification")]
        public ListBoxAutomationPeer(WebPage page, IWebPageAutomationRoot root, CjsListBoxProxy webElement) : base(page, root, webElement)
        {
        }

        public string SelectedValue => _root.GetControlProperty<string>(_webElement.GUID, "WebHMI.ListBox.SelectedValue");

        public string Value => SelectedValue;

        public bool IsReadOnly => false;

        public void SetValue(string value)
        {
        }

        protected override string GetItemStatusCore()
        {
            // The GUID is inserted as a single-quoted string argument into the script text, and
            // the script's result is returned unchanged as the status.
            return _root.ExecuteWithResult("WebHMI.ListBox.get_Value('" + _webElement.GUID + "')");
        }
    }
}
