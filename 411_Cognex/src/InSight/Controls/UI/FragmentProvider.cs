/*
 * Base classes for UI Automation providers that form a fragment tree. A fragment stores its parent
 * and root, and answers Navigate by returning the parent directly or by calling overridable child
 * and sibling hooks, which return null until a subclass supplies them. The root variant is its own
 * FragmentRoot with no parent, and its defaults give empty or null results for hit testing, focus,
 * bounds and runtime id.
 */
using System.Windows;
using System.Windows.Automation.Provider;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Controls.UI
{
    [ComVisible(true)]
    public abstract class BaseFragmentProvider 
        : BaseSimpleProvider, IRawElementProviderFragment
    {
        /// <summary>
        /// Returned for Parent navigation; null on a root.
        /// </summary>
        protected IRawElementProviderFragment mParent;
        protected IRawElementProviderFragmentRoot mRoot;

        public BaseFragmentProvider(IRawElementProviderFragment parent, IRawElementProviderFragmentRoot root)
            : base()
        {
            mParent = parent;
            mRoot = root;
        }

        public abstract int[] GetRuntimeId();
        public abstract Rect BoundingRectangle { get;  }
        /// <summary>
        /// Null tells UI Automation there are no embedded fragment roots.
        /// </summary>
        public virtual IRawElementProviderSimple[] GetEmbeddedFragmentRoots()
        {
            return null;
        }

        public virtual void SetFocus()
        {
        }

        public IRawElementProviderFragmentRoot FragmentRoot
        {
            get { return mRoot; }
        }

        /// <summary>
        /// Unlisted directions, and hooks that are not overridden, give null, which UI Automation
        /// reads as no element in that direction.
        /// </summary>
        public IRawElementProviderFragment Navigate(NavigateDirection direction)
        {
            switch (direction)
            {
                case NavigateDirection.Parent: return mParent;
                case NavigateDirection.FirstChild: return GetFirstChild();
                case NavigateDirection.LastChild: return GetLastChild();
                case NavigateDirection.NextSibling: return GetNextSibling();
                case NavigateDirection.PreviousSibling: return GetPreviousSibling();
            }
            return null;
        }

        protected virtual IRawElementProviderFragment GetFirstChild()
        {
            return null;
        }

        protected virtual IRawElementProviderFragment GetLastChild()
        {
            return null;
        }

        protected virtual IRawElementProviderFragment GetNextSibling()
        {
            return null;
        }

        protected virtual IRawElementProviderFragment GetPreviousSibling()
        {
            return null;
        }
    }

    [ComVisible(true)]
    public abstract class BaseFragmentRootProvider 
        : BaseFragmentProvider, IRawElementProviderFragmentRoot
    {
        public BaseFragmentRootProvider()
            : base(null, null)
        {
            // C# does not allow this in the base constructor arguments, so the root reference is
            // set here after the base has stored null.
            mRoot = this;
        }

        /// <summary>
        /// Returns the descendent of the last accessed element which contains these screen coordinates.
        /// </summary>
        public virtual IRawElementProviderFragment ElementProviderFromPoint(double x, double y)
        {
            return null;
        }

        /// <summary>
        /// Returns the last accessed element to which the default Automation object  (ie "keyboard focus") has been set.
        /// </summary>
        public virtual IRawElementProviderFragment GetFocus()
        {
            return null;
        }

        public override Rect BoundingRectangle
        {
            get { return Rect.Empty; }
        }

        public override int[] GetRuntimeId()
        {
            return null;
        }
    }
}
