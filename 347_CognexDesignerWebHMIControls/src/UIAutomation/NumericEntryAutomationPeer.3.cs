/*
 * Exposes a web numeric entry to UI Automation as a range-value control; the value, bounds and
 * step are each read from the page root by the element's GUID on every access, with nothing
 * cached.
 */
using System.Windows.Automation.Provider;

namespace Cognex.Designer.WebHMI.Controls.UIAutomation
{
    public class NumericEntryAutomationPeer : WebElementAutomationPeerBase, IRangeValueProvider
    {
        public NumericEntryAutomationPeer(WebPage page, IWebPageAutomationRoot root, CjsNumericEntryProxy webElement) : base(page, root, webElement)
        {
        }

        public double Value => _root.GetControlProperty<double>(_webElement.GUID, "Value");

        public bool IsReadOnly => false;

        public double Maximum => _root.GetControlProperty<double>(_webElement.GUID, "Max");

        public double Minimum => _root.GetControlProperty<double>(_webElement.GUID, "Min");

        /// <summary>
        /// LargeChange and SmallChange both map to the same ArrowStep property, so clients see one
        /// step size.
        /// </summary>
        public double LargeChange => _root.GetControlProperty<double>(_webElement.GUID, "ArrowStep");

        public double SmallChange => _root.GetControlProperty<double>(_webElement.GUID, "ArrowStep");

        double IRangeValueProvider.Value => Value;

        public void SetValue(double value)
        {
            // Do nothing
        }
    }
}
