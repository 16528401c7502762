using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.UIA;
using static System.Linq.Enumerable;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// Implements the relevant editable granchild elements (such as a Spreadsheet or Graphic) for the
    /// root container fragment/provider of the UIAutomation tree representation. Encapsulates and presents a
    /// framework facing IGridProvider and ISelectionProvider interface to enable programmatic control of the
    /// Spreadsheet and its selection.
    /// </summary>
    internal class SolmetorInSightDisplaySpreadsheetContainer : BaseFragmentProvider, IGridProvider, ISelectionProvider
    {
        /// <summary>
        /// The same custom property id is used by the graphics providers, so all of these elements
        /// carry a type-name value under one id.
        /// </summary>
        private const int ControlTypeNamePropertyId = 30107;

        private readonly SolmetorInSightDisplayContainer mContainer;
        private readonly SolmetorInSightDisplayProvider mRootProvider;
        private readonly string mName;

        #region Constructors

        internal SolmetorInSightDisplaySpreadsheetContainer(
            SolmetorInSightDisplayContainer container,
            SolmetorInSightDisplayProvider root)
            :
                base(root, root)
        {
            mContainer = container;
            mRootProvider = root;
            mName = $"{mContainer.Display.Name}_SpreadsheetContainer";

            SetStaticProperty(AutomationElementIdentifiers.ControlTypeProperty.Id, ControlType.Custom);
            SetStaticProperty(AutomationElementIdentifiers.LocalizedControlTypeProperty.Id,
                              typeof (ISolmetorEditableDisplayGraphic).Name);
            SetStaticProperty(ControlTypeNamePropertyId,
                              typeof (SolmetorInSightDisplaySpreadsheetContainer).Name);
            SetStaticProperty(AutomationElementIdentifiers.HelpTextProperty.Id,
                              string.Format("This is a UIA container to hold a {0}'s Spreadsheet",
                                            typeof (SolmetorInSightDisplay).Name));
            SetStaticProperty(AutomationElementIdentifiers.IsKeyboardFocusableProperty.Id, false);
            // The container only groups rows, so it is marked disabled, not focusable and outside
            // the control and content views.
            SetStaticProperty(AutomationElementIdentifiers.IsEnabledProperty.Id, false);
            SetStaticProperty(AutomationElementIdentifiers.IsControlElementProperty.Id, false);
            SetStaticProperty(AutomationElementIdentifiers.IsContentElementProperty.Id, false);
            SetStaticProperty(AutomationElementIdentifiers.AutomationIdProperty.Id, mName);
            SetStaticProperty(AutomationElementIdentifiers.NameProperty.Id, mName);
        }

        #endregion

        public override ProviderOptions ProviderOptions
        {
            get { return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading; }
        }

        public override object GetPatternProvider(int patternId)
        {
            if (patternId == GridPatternIdentifiers.Pattern.Id)
            {
                return this;
            }
            else if (patternId == SelectionPatternIdentifiers.Pattern.Id)
            {
                return this;
            }
            else
            {
                return base.GetPatternProvider(patternId);
            }
        }

        #region Protected Methods

        protected override string GetName()
        {
            return mName;
        }
        /// <summary>
        /// Returns null outside the display's visible rows, so only visible rows appear as
        /// children. UIA takes null as "no element".
        /// </summary>
        internal IRawElementProviderFragment CreateRowFragment(Int32 index)
        {
            var visibleRange = mContainer.Display.VisibleRange;
            if (visibleRange.Row > index || index > visibleRange.LastRow)
            {
                return null;
            }
            return new SolmetorInSightDisplayRowProvider(mContainer, mRootProvider, this, index);
        }

        /// <summary>
        /// When the container or display is null, -1 is passed. This yields null unless -1 lies
        /// inside the visible range.
        /// </summary>
        protected override IRawElementProviderFragment GetFirstChild()       {      
            return CreateRowFragment(
                mContainer?.Display?.VisibleRange.Row
                ??   -1);
        }

        protected override IRawElementProviderFragment GetLastChild()       {      
            return CreateRowFragment(
                mContainer?.Display?.VisibleRange.LastRow
                ??   -1);
        }

        protected override IRawElementProviderFragment GetNextSibling()
        {
            return null;
        }

        /// <summary>
        /// The graphics container is always the sibling before this one, and this is always the
        /// last one. Each call builds a new provider.
        /// </summary>
        protected override IRawElementProviderFragment GetPreviousSibling()
        {
            return new SolmetorInSightDisplayGraphicsContainer(mContainer, mRootProvider);
        }

        public override int[] GetRuntimeId()
        {   
            // Root hash plus name hash, with overflow wrapping, gives the same id to every
            // instance of one display's container. Ids can still collide.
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

        #endregion


        /// <summary>
        /// From IGridProvider
        /// </summary>
        public int ColumnCount      {            
            get { return mContainer.Display.VisibleRange.Columns; }        
        }

        /// <summary>
        /// From IGridProvider
        /// </summary>
        public int RowCount      {            
            get { return mContainer.Display.VisibleRange.Rows; }        
        }
        
        /// <summary>
        /// From IGridProvider
        /// </summary>
        public IRawElementProviderSimple GetItem(
            int row, int column)
        {
            // Returns null for a row outside the visible range, because
            // CreateRowFragment then returns null.
            return ((SolmetorInSightDisplayRowProvider)CreateRowFragment(row))
                ?.CreateCellFragment(new SolmetorCellLocation(row, column));
        }

        /// <summary>
        /// From ISelectionProvider
        /// </summary>
        public bool CanSelectMultiple      {            
            get { return true; }        
        }

        /// <summary>
        /// From ISelectionProvider
        /// </summary>
        public bool IsSelectionRequired      {            
            get { return false; }      
        }

        /// <summary>
        /// From ISelectionProvider
        /// </summary>
        public IRawElementProviderSimple[] GetSelection()
        {
            // Selected cells outside the visible rows have no row fragment and are left out.
            return mContainer.Display.SelectedRange.Cast<SolmetorCellLocation>().Select(
                loc =>
                    {
                        var row = loc.Row;
                        var result = ((SolmetorInSightDisplayRowProvider)CreateRowFragment(row))?.CreateCellFragment(loc);
                        return result;
                    }).Where(cell => cell != null).ToArray();
        }
    }
}
