/*
 * Builds the graphics branch of the display's UI Automation tree.
 * SolmetorInSightDisplayGraphicsContainer is a child of the root provider that sits before the
 * spreadsheet container. It copies the display's interactive graphics into a list when constructed
 * and creates a SolmetorEditableDisplayGraphicProvider for a list index on demand. Each graphic
 * provider exposes the graphic's edit handles as its children and finds its siblings by asking the
 * container for the neighbouring index, so bounds checks live in the factory methods. Navigation
 * builds new provider objects each time, and runtime ids come from hash codes rather than object
 * identity.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.UIA;
using static System.Linq.Enumerable;
using Point = System.Drawing.Point;
using PointF = System.Drawing.PointF;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// Implements the relevant graphics grandchild elements for the child container fragment of the UIAutomation tree representation.
    /// </summary>
    internal class SolmetorEditableDisplayGraphicProvider : BaseFragmentProvider
    {
        /// <summary>
        /// Custom property id under which the constructor publishes this provider's type name.
        /// </summary>
        private const int ControlTypeNamePropertyId = 30107;

        private readonly SolmetorInSightDisplayContainer mContainer;
        private readonly SolmetorInSightDisplayProvider mRootProvider;
        private readonly SolmetorInSightDisplayGraphicsContainer mParentProvider;
        private readonly string mName;
        private readonly int mIndex;
        /// <summary>
        /// May be null; the element is then named with a "Null" prefix, has an empty bounding
        /// rectangle and is left out of the control and content views.
        /// </summary>
        internal readonly ISolmetorEditableDisplayGraphic Graphic;
        internal SolmetorEditHandleFragmentProvider InvokedHandle;

        #region Public Properties     
                    
        public override ProviderOptions ProviderOptions
        {
            get { return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading; }
        }
        #endregion
        #region Constructors     
        internal SolmetorEditableDisplayGraphicProvider(
            SolmetorInSightDisplayContainer container,
            SolmetorInSightDisplayProvider root,
            SolmetorInSightDisplayGraphicsContainer parent,
            ISolmetorEditableDisplayGraphic graphic,
            Int32 index)
            :
                base(parent, root)
        {
            mContainer = container;
            mRootProvider = root;
            mParentProvider = parent;
            mIndex = index;
            Graphic = graphic;
            var label = Graphic?.InSightGraphic?.Label;
            // Name examples: index 2 with label "Tool" gives "Graphic2_Tool", an empty label gives
            // "Graphic2", and a null graphic gives "NullGraphic2".
            mName = $"{(Graphic==null? "Null" : string.Empty)}" +
                    $"Graphic{index}" +
                    $"{(string.IsNullOrEmpty(label) ? string.Empty : $"_{label}")}";

            SetStaticProperty(AutomationElementIdentifiers.AutomationIdProperty.Id, mName);
            SetStaticProperty(AutomationElementIdentifiers.ControlTypeProperty.Id, ControlType.Custom);
            SetStaticProperty(AutomationElementIdentifiers.HelpTextProperty.Id,
                                  $"This is a {typeof (ISolmetorEditableDisplayGraphic).Name} with name `{mName}`");
            // Only a real graphic is exposed to the control and content views of the tree.
            SetStaticProperty(AutomationElementIdentifiers.IsContentElementProperty.Id, graphic != null);
            SetStaticProperty(AutomationElementIdentifiers.IsControlElementProperty.Id, graphic != null);
            SetStaticProperty(AutomationElementIdentifiers.IsKeyboardFocusableProperty.Id, false);
            SetStaticProperty(AutomationElementIdentifiers.LocalizedControlTypeProperty.Id, typeof(ISolmetorEditableDisplayGraphic).Name);
            SetStaticProperty(AutomationElementIdentifiers.NameProperty.Id, mName);
            SetStaticProperty(ControlTypeNamePropertyId,
                              typeof(SolmetorEditableDisplayGraphicProvider).Name);
        }

        protected override string GetName() { return mName; }

        #endregion

#region Edit Handle
        /// <summary>
        /// Returns null for a null graphic, a null handle array or an index outside 0 to Length-1,
        /// so callers can pass computed neighbours such as -1 without checking first.
        /// </summary>
        internal IRawElementProviderFragment CreateEditHandleFragment(Int32 handleIndex = 0)
        {            
            var handles = Graphic?.GetEditHandles();
            if (handles==null || handleIndex < 0 || handleIndex >= handles.Length)
            {
                return null;
            }
            var handle = handles.ElementAt(handleIndex);
            // Passes this provider as the parent so the handle fragment can navigate back up to
            // its graphic.
            return new SolmetorEditHandleFragmentProvider(mContainer, mRootProvider, this, handle, handleIndex);
        }
        #endregion
        protected override IRawElementProviderFragment GetFirstChild()
        {   
            // The default index 0 gives the first handle, or null when the graphic has none.
            return CreateEditHandleFragment();
        }

        protected override IRawElementProviderFragment GetLastChild()
        { 
            // A graphic with no handles gives -1, and so null. A null handle array is treated the
            // same way, as in CreateEditHandleFragment.
            var index = (Graphic?.GetEditHandles()?.Length ?? 0) - 1;
            return CreateEditHandleFragment(index)
                ;                
        }

        protected override IRawElementProviderFragment GetNextSibling()
        {
            // Navigation goes through the parent's bounds-checked factory over its snapshot list,
            // so past the last graphic this returns null.
            return mParentProvider.CreateGraphicFragment(mIndex + 1);
        }

        protected override IRawElementProviderFragment GetPreviousSibling()
        {
            // Index 0 asks for -1, which the factory turns into null, so the first graphic has no
            // previous sibling.
            return mParentProvider.CreateGraphicFragment(mIndex - 1);
        }

        public override int[] GetRuntimeId()
        {
            // A null graphic uses its name's hash. Otherwise the id follows the graphic's hash, not its index.
            return new[] { AutomationInteropProvider.AppendRuntimeId, Graphic?.GetHashCode() ?? mName.GetHashCode() };            
        }

        public override Rect BoundingRectangle
        {
            get
            {
                if (Graphic == null)
                {
                    return Rect.Empty;
                }
                // Graphic coordinates are in image space: subtracting the image offset and
                // multiplying by the scale gives control pixels. For example, X 100, offset 40 and
                // scale 0.5 give local X 30, and a width of 80 gives 40.
                double scale = mContainer.Display.ImageScale;
                PointF offset = mContainer.Display.ImageOffset;

                // The position is truncated to whole pixels by the int casts before the screen
                // conversion, but width and height keep their fractions.
                Point localPoint = new Point((int) ((Graphic.BoundingBox.X - offset.X)*scale),
                                             (int) ((Graphic.BoundingBox.Y - offset.Y)*scale));
                Point screenPoint = mContainer.Display.PointToScreen(localPoint);
                return new Rect(screenPoint.X, screenPoint.Y, Graphic.BoundingBox.Width*scale,
                                Graphic.BoundingBox.Height*scale);
            }
        }
    }

    /// <summary>
    /// Implements the graphics container grandchild element for the root container fragment/provider of the UIAutomation tree representation.
    /// </summary>
    internal class SolmetorInSightDisplayGraphicsContainer : BaseFragmentProvider
    {
        private const int ControlTypeNamePropertyId = 30107;

        private readonly SolmetorInSightDisplayContainer mContainer;
        private readonly SolmetorInSightDisplayProvider mRootProvider;
        /// <summary>
        /// Snapshot copy of the display's interactive graphics, taken by ToList in the constructor;
        /// graphics added later are not seen by this instance.
        /// </summary>
        private readonly List<ISolmetorEditableDisplayGraphic> mGraphics;
        private readonly string mName;
        internal SolmetorEditHandleFragmentProvider InvokedHandle;

        #region Constructors
        internal SolmetorInSightDisplayGraphicsContainer(
            SolmetorInSightDisplayContainer container,
            SolmetorInSightDisplayProvider root)
            :
                base(root, root)
        {
            mContainer = container;
            mRootProvider = root;
            // Display.InteractiveGraphics must be non-null here, because ToList throws on a null
            // source.
            mGraphics = container.Display.InteractiveGraphics.ToList();
            mName = $"{mContainer.Display.Name}_GraphicsContainer";
            SetStaticProperty(AutomationElementIdentifiers.AutomationIdProperty.Id, mName);
            SetStaticProperty(AutomationElementIdentifiers.ControlTypeProperty.Id, ControlType.Custom);
            SetStaticProperty(AutomationElementIdentifiers.HelpTextProperty.Id,
                              string.Format("This is a UIA container to hold a {0}'s Graphics",
                                            typeof (SolmetorInSightDisplay).Name));
            SetStaticProperty(AutomationElementIdentifiers.IsContentElementProperty.Id, false);
            SetStaticProperty(AutomationElementIdentifiers.IsControlElementProperty.Id, false);
            SetStaticProperty(AutomationElementIdentifiers.IsEnabledProperty.Id, false);
            SetStaticProperty(AutomationElementIdentifiers.IsKeyboardFocusableProperty.Id, false);
            SetStaticProperty(AutomationElementIdentifiers.LocalizedControlTypeProperty.Id, typeof(ISolmetorEditableDisplayGraphic).Name);
            SetStaticProperty(AutomationElementIdentifiers.NameProperty.Id, mName);
            SetStaticProperty(ControlTypeNamePropertyId,
                              typeof(SolmetorInSightDisplayGraphicsContainer).Name);
        }

        public override ProviderOptions ProviderOptions
        {
            get { return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading; }
        }

        #endregion

        protected override string GetName()
        {
            return mName;
        }
        internal IRawElementProviderFragment CreateGraphicFragment(Int32 index)
        {
            // Each valid index yields a new provider for the graphic at that position;
            // out-of-range indexes, including -1 from sibling navigation, give null.
            if (mGraphics == null || 0 > index || index >= mGraphics.Count)
            {
                return null;
            }
            return
                new SolmetorEditableDisplayGraphicProvider(
                    mContainer, mRootProvider, this, mGraphics.ElementAt(index), index);
        }

        protected override IRawElementProviderFragment GetFirstChild()
        {   
            return CreateGraphicFragment(0);
        }

        protected override IRawElementProviderFragment GetLastChild()
        {   
            // An empty list gives Count - 1 = -1 and so null, meaning no last child; with three
            // graphics it asks for index 2.
            return CreateGraphicFragment(mGraphics?.Count - 1 ?? -1);
        }

        protected override IRawElementProviderFragment GetNextSibling()
        {
            // The graphics container is always followed by a newly built spreadsheet container and
            // has no previous sibling.
            return new SolmetorInSightDisplaySpreadsheetContainer(mContainer, mRootProvider);
        }

        protected override IRawElementProviderFragment GetPreviousSibling()
        {
            return null;
        }

        public override int[] GetRuntimeId()
        {   
            // Unchecked addition lets the hash sum wrap instead of throwing. Two containers built
            // for the same root and display name get the same id, so freshly built instances match
            // one element.
            return new[] { AutomationInteropProvider.AppendRuntimeId, unchecked(((mRootProvider.GetHashCode()) + (mName.GetHashCode()))).GetHashCode() };
        }

        /// <summary>
        /// We want the bounding rectangle for each thing we want to find to be accurate,
        /// so providers representing the container itself will have an empty bounding
        /// rectangle, and providers representing something inside the container will have 
        /// the accurate bounding rectangle for that object.
        /// </summary>
        public override Rect BoundingRectangle
        {
            get { return Rect.Empty; }
        }
    }
}
