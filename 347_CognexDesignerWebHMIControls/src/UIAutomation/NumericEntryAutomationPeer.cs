/*
 * Exposes a web numeric entry to UI Automation as a range value, where each property is a fresh
 * page read keyed by the element GUID.
 */
using System.Windows.Automation.Provider;

namespace Cognex.Designer.WebHMI.Controls.UIAutomation {
    public class NumericEntryAutomationPeer : WebElementAutomationPeerBase, IRangeValueProvider {
        public NumericEntryAutomationPeer(WebPage page, IWebPageAutomationRoot root, CjsNumericEntryProxy webElement)
            : base(page, root, webElement) { }

        public double Value => _root.GetControlProperty<double>(_webElement.GUID, "Value");

        public bool IsReadOnly => false;

        /// <summary>
        /// The bounds come from the corrected maximum and minimum properties rather than the raw
        /// ones.
        /// </summary>
        public double Maximum => _root.GetControlProperty<double>(_webElement.GUID, "CorrectedMaximum");

        public double Minimum => _root.GetControlProperty<double>(_webElement.GUID, "CorrectedMinimum");

        public double LargeChange => _root.GetControlProperty<double>(_webElement.GUID, "LargeChange");

        /// <summary>
        /// This explicit implementation routes the interface's Value to the public Value property.
        /// </summary>
        double IRangeValueProvider.Value => Value;

        public double SmallChange => _root.GetControlProperty<double>(_webElement.GUID, "LargeChange");

        public void SetValue(double value) {
        }
    }
}
