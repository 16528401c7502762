/*
 * Exposes a web radio button to UI Automation through the toggle pattern, with both ToggleState
 * and the item status derived from Checked, which is fetched from the page root by the element's
 * GUID.
 */
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Provider;

namespace Cognex.Designer.WebHMI.Controls.UIAutomation
{
    public class RadioButtonAutomationPeer : WebElementAutomationPeerBase, IToggleProvider
    {
        public RadioButtonAutomationPeer(WebPage page, IWebPageAutomationRoot root, CjsRadioButtonProxy webElement) : base(page, root, webElement)
        {
        }

        public bool Checked => _root.GetControlProperty<bool>(_webElement.GUID, "Checked");

        public ToggleState ToggleState
        {
            get
            {
                // True maps to On and false to Off; the indeterminate state is never reported.
                return Checked ? ToggleState.On : ToggleState.Off;
            }
        }

        public void Toggle()
        {
            //Do nothing. The behavior of the natural peer is undefined
        }

        protected override string GetItemStatusCore()
        {
            return Checked.ToString();
        }
    }
}
