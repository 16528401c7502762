/*
 * Exposes a web page selection box to UI Automation as a value control. Value is the selected
 * value read through the automation root by the element's GUID, while the item status comes from
 * running a script call on the page.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Automation;
using System.Windows.Automation.Provider;

namespace Cognex.Designer.WebHMI.Controls.UIAutomation
{
    public class SelectionBoxAutomationPeer : WebElementAutomationPeerBase, IValueProvider
    {
        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Used explicitly in notification")]
        public SelectionBoxAutomationPeer(WebPage page, IWebPageAutomationRoot root, CjsSelectionBoxProxy webElement) : base(page, root, webElement)
        {
        }

        public string SelectedValue => _root.GetControlProperty<string>(_webElement.GUID, "WebHMI.SelectionBox.SelectedValue");

        public string Value => SelectedValue;

        public bool IsReadOnly => false;

        public void SetValue(string value)
        {
        }

        protected override string GetItemStatusCore()
        {
            // The GUID is inserted as a single-quoted script argument, and the script's result
            // becomes the status text.
            return _root.ExecuteWithResult("WebHMI.SelectionBox.get_Value('" + _webElement.GUID + "')");
        }
    }
}
