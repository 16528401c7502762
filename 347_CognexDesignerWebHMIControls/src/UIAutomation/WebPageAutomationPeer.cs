/*
 * Provides the UI Automation peer for a whole web page, fetching the page from the root on every
 * query so each answer reflects whichever page is current. Children are built by walking the
 * page's WebElement components and wrapping each in a type-specific peer or the base peer, and the
 * number built is kept in _childrenCount. Bounds queries compare that stored number with the
 * current count of control proxies and invalidate the peer when they differ. With no page, bounds
 * are empty, the name is null and the children list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;

namespace Cognex.Designer.WebHMI.Controls.UIAutomation
{
    public class WebPageAutomationPeer : AutomationPeer
    {
        private IWebPageAutomationRoot _root;
        /// <summary>
        /// The value -1 means children have never been built, so the first bounds query always
        /// invalidates; afterwards it holds the number of peers from the last GetChildrenCore.
        /// </summary>
        private int _childrenCount = -1;

        public WebPageAutomationPeer(IWebPageAutomationRoot root)
        {
            _root = root;
        }

        public override object GetPattern(PatternInterface patternInterface)
        {
            // This peer implements no pattern interfaces.
            return null;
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
            return AutomationControlType.Custom;
        }

        protected override string GetAutomationIdCore()
        {
            string phrase = "WebPage";
            // The id is WebPage followed by the page's short name; with no page or no handle the
            // null-conditional yields null and Concat returns just WebPage.
            return string.Concat(phrase, _root.GetWebPage()?.Handle?.ShortName);
        }

        protected override Rect GetBoundingRectangleCore()
        {
            Rect rect;
            Point point;
            WebPage webpage;
            double scale;

            webpage = _root.GetWebPage();
            // With no page loaded there is nothing to measure, so an empty rectangle is returned.
            if (webpage == null)
            {
                return new Rect(0, 0, 0, 0);
            }
            // Bounds queries double as a change check: when the number of control proxies differs
            // from the last child count, the peer is invalidated so clients refetch children.
            if (_childrenCount != webpage.ChildComponents.OfType<CjsControlBaseProxy>().Count())
            {
                WebPageAutomationPeer peer;
                peer = this;
                peer.InvalidatePeer();
                point = _root.PointToScreen(0, 0);
                scale = _root.GetWebPageScale();
            }
            else
            {
                point = _root.PointToScreen(0, 0);
                scale = _root.GetWebPageScale();
            }

            // The origin is the page's 0,0 mapped to screen, and the size is the page width and
            // height times the scale; for example, 800 by 600 at scale 0.5 gives 400 by 300.
            rect = new Rect(point.X, point.Y, webpage.Width * scale, webpage.Height * scale);
            return rect;
        }

        protected override List<AutomationPeer> GetChildrenCore()
        {
            List<AutomationPeer> peers;
            WebPage webpage;

            peers = new List<AutomationPeer>();

            webpage = _root.GetWebPage();
            if (webpage != null)
            {
                foreach (WebElement webelement in webpage.ChildComponents.OfType<WebElement>())
                {
                    // Type tests run in order and each match moves on to the next element; any
                    // element without a dedicated peer gets WebElementAutomationPeerBase.
                    if (webelement is CjsCheckboxProxy)
                    {
                        peers.Add(new CheckboxAutomationPeer(webpage, _root, webelement as CjsCheckboxProxy));
                        continue;
                    }
                    else if (webelement is CjsRadioButtonProxy)
                    {
                        peers.Add(new RadioButtonAutomationPeer(webpage, _root, webelement as CjsRadioButtonProxy));
                        continue;
                    }
                    else if (webelement is CjsListBoxProxy)
                    {
                        peers.Add(new ListBoxAutomationPeer(webpage, _root, webelement as CjsListBoxProxy));
                        continue;
                    }
                    else if (webelement is CjsSelectionBoxProxy)
                    {
                        peers.Add(new SelectionBoxAutomationPeer(webpage, _root, webelement as CjsSelectionBoxProxy));
                        continue;
                    }
                    else if (webelement is CjsNumericEntryProxy)
                    {
                        peers.Add(new NumericEntryAutomationPeer(webpage, _root, webelement as CjsNumericEntryProxy));
                        continue;
                    }
                    peers.Add(new WebElementAutomationPeerBase(webpage, _root, webelement));
                }
            }

            // Recorded even when no page is loaded, in which case it is zero.
            _childrenCount = peers.Count();

            return peers;
        }

        protected override string GetClassNameCore()
        {
            return "WebPageAutomationPeer";
        }

        protected override Point GetClickablePointCore()
        {
            Rect rect;
            rect = GetBoundingRectangleCore();
            // Centre of the page bounds, or 0,0 when no page is loaded.
            return new Point(rect.X + rect.Size.Width / 2, rect.Y + rect.Size.Height / 2);
        }

        protected override string GetHelpTextCore()
        {
            return "";
        }

        protected override string GetItemStatusCore()
        {
            return "";
        }

        protected override string GetItemTypeCore()
        {
            return "";
        }

        protected override AutomationPeer GetLabeledByCore()
        {
            return this;
        }

        protected override string GetNameCore()
        {
            WebPage webpage;
            webpage = _root.GetWebPage();
            if (webpage == null)
            {
                return null;
            }
            return webpage.Handle?.ShortName;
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
            return true;
        }

        protected override bool IsKeyboardFocusableCore()
        {
            return true;
        }

        protected override bool IsOffscreenCore()
        {
            return false;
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
        /// Focus requests are ignored, although the page reports itself as keyboard focusable.
        /// </summary>
        protected override void SetFocusCore()
        {

        }
    }
}
