/*
 * Exposes a web checkbox to UI Automation as a toggle control whose state is read from the page
 * root by the element's GUID; ToggleState and the item status both derive from Checked.
 */
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace Cognex.Designer.WebHMI.Controls.UIAutomation
{
    public class CheckboxAutomationPeer : WebElementAutomationPeerBase, IToggleProvider
    {
        public CheckboxAutomationPeer(WebPage page, IWebPageAutomationRoot root, CjsCheckboxProxy webElement) : base(page, root, webElement)
        {
        }

        /// <summary>
        /// Not cached: each read queries the root afresh, so ToggleState and GetItemStatusCore each
        /// cause a new query.
        /// </summary>
        public bool Checked => _root.GetControlProperty<bool>(_webElement.GUID, "Checked");

        public ToggleState ToggleState
        {
            get
            {
                return Checked ? ToggleState.On : ToggleState.Off;
            }
        }

        public void Toggle()
        {
            //Do nothing. The behavior of the natural peer is undefined
        }

        protected override string GetItemStatusCore()
        {
            // Status text is the bool's string form, "True" or "False".
            return Checked.ToString();
        }
    }
}
