/*
 * Exposes a web page numeric entry to UI Automation as a range control. Value, minimum, maximum
 * and step are each read from the page through the automation root by the element's GUID on every
 * property access.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Automation.Provider;

namespace Cognex.Designer.WebHMI.Controls.UIAutomation
{
    public class NumericEntryAutomationPeer : WebElementAutomationPeerBase, IRangeValueProvider
    {
        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Used explicitly in notification")]
        public NumericEntryAutomationPeer(WebPage page, IWebPageAutomationRoot root, CjsNumericEntryProxy webElement) : base(page, root, webElement)
        {
        }

        public double Value => _root.GetControlProperty<double>(_webElement.GUID, "WebHMI.NumericEntry.Value");

        public bool IsReadOnly => false;

        public double Maximum => _root.GetControlProperty<double>(_webElement.GUID, "WebHMI.NumericEntry.Max");

        public double Minimum => _root.GetControlProperty<double>(_webElement.GUID, "WebHMI.NumericEntry.Min");

        /// <summary>
        /// Large and small change both read the same step property, so a client sees one increment
        /// for either: a step of 0.5 gives 0.5 for both.
        /// </summary>
        public double LargeChange => _root.GetControlProperty<double>(_webElement.GUID, "WebHMI.NumericEntry.Step");

        public double SmallChange => _root.GetControlProperty<double>(_webElement.GUID, "WebHMI.NumericEntry.Step");

        /// <summary>
        /// The explicit interface member forwards to the public Value, so both paths return the
        /// same page read.
        /// </summary>
        double IRangeValueProvider.Value => Value;

        public void SetValue(double value)
        {
        }
    }
}
