/*
 * Exposes one web HMI element on a page to UI Automation clients, answering each peer query from
 * the element proxy's type and from the page root. Control type, name and status are chosen by
 * testing the proxy's class in a fixed order. Live values such as Text, Value, Enabled and Visible
 * are read through the root by the element's GUID, with the element name or a fixed default used
 * when a read throws. Bounds come from the root's screen mapping and page scale, and children are
 * div peers built from DOM ids the root reports.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation.Peers;

namespace Cognex.Designer.WebHMI.Controls.UIAutomation
{
    public class WebElementAutomationPeerBase : AutomationPeer
    {
        /// <summary>
        /// Page, root and element are set once at construction and shared by every override; the
        /// root answers all live DOM and screen queries.
        /// </summary>
        protected WebPage _page;
        protected WebElement _webElement;
        protected IWebPageAutomationRoot _root;

        public WebElementAutomationPeerBase(WebPage page, IWebPageAutomationRoot root, WebElement webElement)
        {
            _page = page;
            _root = root;
            _webElement = webElement;
        }

        /// <summary>
        /// Returns this peer only for a pattern whose provider interface it implements, so a
        /// subclass such as a checkbox serves Toggle; any other pattern gets null.
        /// </summary>
        public override object GetPattern(PatternInterface patternInterface)
        {
            switch (patternInterface)
            {
                case PatternInterface.Toggle:
                    return this as System.Windows.Automation.Provider.IToggleProvider;
                case PatternInterface.Value:
                    return this as System.Windows.Automation.Provider.IValueProvider;
                case PatternInterface.RangeValue:
                    return this as System.Windows.Automation.Provider.IRangeValueProvider;
                default:
                    return null;
            }
        }

        protected override string GetAcceleratorKeyCore()
        {
            return "";
        }

        protected override string GetAccessKeyCore()
        {
            return "";
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            // Tests run in this order, so a proxy matching more than one branch gets the first
            // result; text boxes and numeric entries report Text, list and selection boxes report
            // List, and anything unmatched is Custom.
            if (_webElement is CjsButtonProxy)
            {
                return AutomationControlType.Button;
            }
            else if (_webElement is CjsLabelProxy || _webElement is CjsTextBoxProxy)
            {
                return AutomationControlType.Text;
            }
            else if (_webElement is CjsCheckboxProxy)
            {
                return AutomationControlType.CheckBox;
            }
            else if (_webElement is CjsRadioButtonProxy)
            {
                return AutomationControlType.RadioButton;
            }
            else if (_webElement is CjsSelectionBoxProxy || _webElement is CjsListBoxProxy)
            {
                return AutomationControlType.List;
            }
            else if (_webElement is CjsNumericEntryProxy)
            {
                return AutomationControlType.Text;
            }
            else if (_webElement is CjsTableBaseProxy)
            {
                return AutomationControlType.Table;
            }
            else
            {
                return AutomationControlType.Custom;
            }
        }

        protected override string GetAutomationIdCore()
        {
            // The automation id is the element's Name, not its GUID.
            return _webElement.Name;
        }

        protected override Rect GetBoundingRectangleCore()
        {
            Rect rect;
            Point point;
            double scale;
            // Only the origin is mapped through the root; width and height are multiplied by the
            // page scale, so an element 100 by 40 on a page scaled 1.5 yields a 150 by 60
            // rectangle at the mapped point.
            point = _root.PointToScreen(_webElement.X, _webElement.Y);
            scale = _root.GetWebPageScale();
            rect = new Rect(point.X, point.Y, _webElement.Width * scale, _webElement.Height * scale);
            return rect;
        }

        protected override List<AutomationPeer> GetChildrenCore()
        {
            List<AutomationPeer> peers;
            string[] ids;
            peers = new List<AutomationPeer>();

            // Children come from two id lists the root reports, one keyed by the GUID and one by
            // the GUID with SubIds appended; every id becomes an HtmlDivAutomationPeer, first list
            // first.
            ids = _root.GetChildrenHtmlElementDomIds(_webElement.GUID);

            foreach (var item in ids)
            {
                peers.Add(new HtmlDivAutomationPeer(item, _root));
            }

            ids = _root.GetChildrenHtmlElementDomIds(_webElement.GUID + "SubIds");

            foreach (string id in ids)
            {
                peers.Add(new HtmlDivAutomationPeer(id, _root));
            }

            return peers;
        }

        protected override string GetClassNameCore()
        {
            return "DesignerWebElement";
        }

        protected override Point GetClickablePointCore()
        {
            Rect rect;
            rect = GetBoundingRectangleCore();
            // Centre of the bounds: a rectangle at 10,20 sized 100 by 40 gives the point 60,40.
            return new Point(rect.X + rect.Size.Width / 2, rect.Y + rect.Size.Height / 2);
        }

        protected override string GetHelpTextCore()
        {
            return "";
        }

        protected override string GetItemStatusCore()
        {
            // Proxy types not listed, and any exception from a property read or script call, fall
            // back to the element name.
            try
            {
                if (_webElement is CjsButtonProxy)
                {
                    return _root.GetControlProperty<string>(_webElement.GUID, "Text").ToString();
                }
                else if (_webElement is CjsLabelProxy || _webElement is CjsTextBoxProxy)
                {
                    return _root.GetControlProperty<string>(_webElement.GUID, "Text").ToString();
                }
                else if (_webElement is CjsNumericEntryProxy)
                {
                    return _root.GetControlProperty<string>(_webElement.GUID, "Value").ToString();
                }
                else if (_webElement is CjsTableBaseProxy)
                {
                    // For tables the status is the row count of the first tbody, obtained by
                    // running script in the page and cast to string.
                    return (string)_root.ExecuteWithResult("document.getElementById('" + _webElement.GUID + "').getElementsByTagName('tbody')[0].getElementsByTagName('tr').length");
                }

                return _webElement.Name;
            }
            catch
            {
                return _webElement.Name;
            }
        }

        protected override string GetItemTypeCore()
        {
            return "";
        }

        protected override AutomationPeer GetLabeledByCore()
        {
            // The peer names itself as its own label.
            return this;
        }

        protected override string GetNameCore()
        {
            string value;
            try
            {
                // Buttons, labels, radio buttons, check boxes and text boxes take their name from
                // the live Text property; other proxies use the element name, which is also used
                // when the read throws.
                if (_webElement is CjsButtonProxy || _webElement is CjsLabelProxy)
                {
                    value = _root.GetControlProperty<string>(_webElement.GUID, "Text").ToString();
                }
                else if (_webElement is CjsRadioButtonProxy)
                {
                    value = _root.GetControlProperty<string>(_webElement.GUID, "Text").ToString();
                }
                else if (_webElement is CjsCheckboxProxy)
                {
                    value = _root.GetControlProperty<string>(_webElement.GUID, "Text").ToString();
                }
                else if (_webElement is CjsTextBoxProxy)
                {
                    value = _root.GetControlProperty<string>(_webElement.GUID, "Text").ToString();
                }
                else
                {
                    value = _webElement.Name;
                }
            }
            catch
            {
                value = _webElement.Name;
            }
            return value;
        }

        protected override AutomationOrientation GetOrientationCore()
        {
            return AutomationOrientation.Horizontal;
        }

        protected override bool HasKeyboardFocusCore()
        {
            return false;
        }

        protected override bool IsContentElementCore()
        {
            return true;
        }

        protected override bool IsControlElementCore()
        {
            return true;
        }

        protected override bool IsEnabledCore()
        {
            bool result;
            try
            {
                // If the Enabled read throws, the element is reported as enabled.
                result = _root.GetControlProperty<bool>(_webElement.GUID, "Enabled");
            }
            catch
            {
                result = true;
            }

            return result;
        }

        protected override bool IsKeyboardFocusableCore()
        {
            return true;
        }

        protected override bool IsOffscreenCore()
        {
            bool result;
            try
            {
                // Offscreen is the inverse of the Visible property; a failed read reports the
                // element as onscreen.
                result = !_root.GetControlProperty<bool>(_webElement.GUID, "Visible");
            }
            catch
            {
                result = false;
            }
            return result;
        }

        protected override bool IsPasswordCore()
        {
            return false;
        }

        protected override bool IsRequiredForFormCore()
        {
            return false;
        }

        /// <summary>
        /// Focus requests are ignored, although the element reports itself as keyboard focusable.
        /// </summary>
        protected override void SetFocusCore()
        {

        }
    }
}
