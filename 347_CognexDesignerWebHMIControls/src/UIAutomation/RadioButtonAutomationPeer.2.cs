/*
 * Exposes a web page radio button to UI Automation as a toggle control. Its checked state is read
 * through the automation root by the element's GUID, using the same property key string as the
 * checkbox peer.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Automation;
using System.Windows.Automation.Provider;

namespace Cognex.Designer.WebHMI.Controls.UIAutomation
{
    public class RadioButtonAutomationPeer : WebElementAutomationPeerBase, IToggleProvider
    {
        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Used explicitly in notification")]
        public RadioButtonAutomationPeer(WebPage page, IWebPageAutomationRoot root, CjsRadioButtonProxy webElement) : base(page, root, webElement)
        {
        }

        public bool Checked => _root.GetControlProperty<bool>(_webElement.GUID, "WebHMI.CheckBox.Checked");

        public ToggleState ToggleState
        {
            get
            {
                if (Checked)
                {
                    return ToggleState.On;
                }

                return ToggleState.Off;
            }
        }

        public void Toggle()
        {
        }

        /// <summary>
        /// The status is the bool's string form, "True" or "False", taken from the same read that
        /// decides ToggleState.
        /// </summary>
        protected override string GetItemStatusCore()
        {
            return Checked.ToString();
        }
    }
}
