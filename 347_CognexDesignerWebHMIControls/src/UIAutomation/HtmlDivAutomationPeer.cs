/*
 * Represents an HTML element in the page's DOM as a UI Automation peer, identified by its DOM id
 * and backed by the page automation root for geometry and child ids. GetChildrenCore builds one
 * new peer of this same type for each child id, so the automation tree mirrors the DOM level by
 * level, and it records the concatenated child ids. Bounding-rectangle and item-status queries
 * recompute that concatenation and invalidate the peer when it differs, so the automation
 * framework fetches the children again.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation.Peers;

namespace Cognex.Designer.WebHMI.Controls.UIAutomation
{
    public class HtmlDivAutomationPeer : AutomationPeer
    {
        private IWebPageAutomationRoot _root;
        private string _id;
        /// <summary>
        /// Concatenation of child DOM ids as last seen by GetChildrenCore. It starts empty, so if
        /// an element already has children before the first GetChildrenCore call, the first
        /// _UpdateChildren invalidates the peer.
        /// </summary>
        string _childrenUid = string.Empty;
        public HtmlDivAutomationPeer(string id, IWebPageAutomationRoot root)
        {
            _id = id;
            _root = root;
        }

        /// <summary>
        /// This peer implements no pattern interfaces, so no pattern provider is returned.
        /// </summary>
        public override object GetPattern(PatternInterface patternInterface)
        {
            return null;
        }

        protected override string GetAcceleratorKeyCore()
        {
            return string.Empty;
        }

        protected override string GetAccessKeyCore()
        {
            return string.Empty;
        }
        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Custom;
        }

        protected override string GetAutomationIdCore()
        {
            return _id;
        }

        protected override Rect GetBoundingRectangleCore()
        {
            _UpdateChildren();
            return _root.GetDivClientRect(_id);
        }

        protected override List<AutomationPeer> GetChildrenCore()
        {
            // Reset before rebuilding so the recorded value matches exactly the ids returned by
            // this call.
            _childrenUid = string.Empty;
            List<AutomationPeer> children = new List<AutomationPeer>();
            string[] childrenDomIds = _root.GetChildrenHtmlElementDomIds(_id);
            for (int i = 0; i < childrenDomIds.Length; ++i)
            {
                string childrenDomId = childrenDomIds[i];
                children.Add(new HtmlDivAutomationPeer(childrenDomId, _root));
                _childrenUid += childrenDomId;
            }
            return children;
        }

        protected override string GetClassNameCore()
        {
            return string.Empty;
        }

        protected override Point GetClickablePointCore()
        {
            Rect bounds = GetBoundingRectangleCore();
            // Centre of the bounds: X=10, Y=20, width 100 and height 40 give (60, 40). Going
            // through GetBoundingRectangleCore also runs the child check.
            return new Point(bounds.X + (bounds.Size.Width / 2), bounds.Y + (bounds.Size.Height / 2));
        }

        protected override string GetHelpTextCore()
        {
            return string.Empty;
        }

        protected override string GetItemStatusCore()
        {
            _UpdateChildren();
            return _id;
        }

        protected override string GetItemTypeCore()
        {
            return "Custom";
        }

        protected override AutomationPeer GetLabeledByCore()
        {
            // The element serves as its own label, matching a name that is simply its id.
            return this;
        }

        protected override string GetNameCore()
        {
            return _id;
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

        protected override void SetFocusCore()
        {
            // do nothing
        }

        private void _UpdateChildren()
        {
            string uid = string.Empty;
            string[] childrenDomIds = _root.GetChildrenHtmlElementDomIds(_id);
            for (int i = 0; i < childrenDomIds.Length; ++i)
            {
                string childrenDomId = childrenDomIds[i];
                uid += childrenDomId;
            }
            // Children "a" and "b" are recorded as "ab"; if "c" is added, the new value "abc"
            // differs and the peer is invalidated. With no children both values stay empty and
            // nothing happens.
            if (uid != _childrenUid)
            {
                InvalidatePeer();
            }
        }
    }
}
