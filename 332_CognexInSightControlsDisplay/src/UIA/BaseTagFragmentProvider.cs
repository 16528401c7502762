/*
 * Exposes the small tag markers inside a grid-control cell as editable UI Automation elements that
 * answer the Value pattern. Each tag is built by GridControlFragmentProvider with its slot in that
 * parent's TagProviders array. That index drives sibling navigation and the runtime id, while the
 * display and the cell location are read through the parent. Subclasses supply the element name,
 * the marker's screen rectangle, and reading and writing the value through the abstract hooks.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Provider;

using Cognex.InSight.Controls.UI;
using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.UIA
{
    [ComVisible(true)]
    [Guid("9B2E4E50-C479-4858-AEF5-B87D0852F6B6")]
    internal abstract class BaseTagFragmentProvider : BaseFragmentProvider, IValueProvider
    {
        #region Locals
        /// <summary>
        /// The grid-control cell that owns this tag. The display, the location and the sibling
        /// array all come from it, and the base constructor call already reads its FragmentRoot, so
        /// it cannot be null.
        /// </summary>
        private readonly GridControlFragmentProvider mParentProvider;
        /// <summary>
        /// Slot of this tag in the parent's TagProviders array, used for sibling lookups and as the
        /// last part of the runtime id.
        /// </summary>
        private readonly int mIndex;
        #endregion

        #region Properties
        protected SolmetorInSightDisplay Display
        {
            get { return mParentProvider.Display; }
        }
        protected SolmetorCellLocation Location
        {
            get { return mParentProvider.Location; }
        }
        protected int Index
        {
            get { return mIndex; }
        }
        #endregion

        #region ctor
        public BaseTagFragmentProvider(int index, GridControlFragmentProvider parent)
            : base(parent, parent.FragmentRoot)
        {
            mParentProvider = parent;
            mIndex = index;

            // GetName is virtual and is called here before the subclass constructor body runs. The
            // overrides can still read Location because mParentProvider is assigned just above.
            // The one name is reused for the localized control type, the automation id and the
            // help text.
            string name = this.GetName();
            this.SetStaticProperty(AutomationElementIdentifiers.ControlTypeProperty.Id, ControlType.Edit.Id);
            this.SetStaticProperty(AutomationElementIdentifiers.LocalizedControlTypeProperty.Id, name);
            this.SetStaticProperty(30107, name);
            this.SetStaticProperty(AutomationElementIdentifiers.AutomationIdProperty.Id, name);
            this.SetStaticProperty(AutomationElementIdentifiers.IsKeyboardFocusableProperty.Id, true);
            this.SetStaticProperty(AutomationElementIdentifiers.IsControlElementProperty.Id, true);
            this.SetStaticProperty(AutomationElementIdentifiers.IsContentElementProperty.Id, true);
            this.SetStaticProperty(AutomationElementIdentifiers.HelpTextProperty.Id, name);
        }
        #endregion

        #region IRawElementProviderSimple
        public override ProviderOptions ProviderOptions
        {
            get { return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading; }
        }
        public override object GetPatternProvider(int patternId)
        {
            // Only the Value pattern is answered by the tag itself; any other pattern id falls
            // through to the base provider.
            if (patternId == ValuePatternIdentifiers.Pattern.Id)
            {
                return this;
            }
            return base.GetPatternProvider(patternId);
        }

        public override int[] GetRuntimeId()
        {
            // AppendRuntimeId asks UI Automation to prefix the host's id. The location hash
            // followed by the index keeps the tags of one cell apart, for example 0, 1 and 2 for
            // the same location.
            int[] value = { AutomationInteropProvider.AppendRuntimeId, this.Location.GetHashCode(), mIndex };
            return value;
        }
        #endregion

        #region IRawElementProviderFragment
        public override Rect BoundingRectangle
        {
            get
            {
                // Subclasses return a rectangle already in screen coordinates; here it is only
                // converted from the System.Drawing type to the WPF Rect.
                Rectangle bounds = this.InternalGetBoundingRectangle();
                return new Rect(bounds.Left, bounds.Top, bounds.Width, bounds.Height);
            }
        }
        protected override IRawElementProviderFragment GetNextSibling()
        {
            var siblings = mParentProvider.TagProviders;
            // With three tags, index 2 gives next 3, which is not below the length 3, so the last
            // tag has no next sibling.
            int next = mIndex + 1;
            return next < siblings.Length ? siblings[next] : null;
        }
        protected override IRawElementProviderFragment GetPreviousSibling()
        {
            var siblings = mParentProvider.TagProviders;
            int previous = mIndex - 1;
            // Index 0 gives previous -1, so the first tag has no previous sibling.
            return previous > -1 ? siblings[previous] : null;
        }
        #endregion

        #region IValueProvider
        public bool IsReadOnly
        {
            // Tags always report themselves as writable; what a write does is left to the
            // subclass's InternalSetValue.
            get { return false; }
        }
        public void SetValue(string value)
        {
            this.InternalSetValue(value);
        }
        public string Value
        {
            get { return this.InternalGetValue(); }
        }
        #endregion

        #region Sub-classes
        /// <summary>
        /// Hooks each tag kind implements: the screen rectangle of its marker, and reading or
        /// writing its text.
        /// </summary>
        protected abstract Rectangle InternalGetBoundingRectangle();
        protected abstract string InternalGetValue();
        protected abstract void InternalSetValue(string value);
        #endregion
    }
}
