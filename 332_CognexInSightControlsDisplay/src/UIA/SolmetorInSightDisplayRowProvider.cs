using System;
using System.Drawing;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.UIA
{
  /// <summary>Represents an <see cref="SolmetorInSightDisplay"/> spreadsheet row element.</summary>
  /// <remarks>Provides access to an <see cref="SolmetorInSightDisplay"/> spreadsheet row element.
  /// Instances are inserted as children of spreadsheet instances. Child row elements consist of <see cref="DefaultCellFragmentProvider"/> - 
  /// a spreadsheet cell - and <see cref="GridControlFragmentProvider"/> fragment instances for each
  /// spreadsheet cell containing a grid control.</remarks>
  internal class SolmetorInSightDisplayRowProvider : BaseFragmentProvider
  {
    /// <summary>Initializes a new instance of the SolmetorInSightDisplayRowProvider class.</summary>
    /// <param name="container">The parent display container.</param>
    /// <param name="root">The root.</param>
    /// <param name="parent">The parent spreadsheet container.</param>
    /// <param name="row">The spreadsheet row.</param>
    public SolmetorInSightDisplayRowProvider(SolmetorInSightDisplayContainer container, 
      SolmetorInSightDisplayProvider root, SolmetorInSightDisplaySpreadsheetContainer parent, int row)
        : base(parent, root)
    {
      // Row fragments are lightweight and rebuilt on each navigation; they hold only the row
      // number.
      mContainer = container;
      mRootProvider = root;
      mParentProvider = parent;
      mRow = row;
      mName = string.Format("Grid Row {0}", row);

      SetStaticProperty(AutomationElementIdentifiers.AutomationIdProperty.Id, mName);
      SetStaticProperty(AutomationElementIdentifiers.ControlTypeProperty.Id, ControlType.Custom.Id);

      SetStaticProperty(AutomationElementIdentifiers.HelpTextProperty.Id, "This is a display spreadsheet row containing cells.");
      SetStaticProperty(AutomationElementIdentifiers.IsContentElementProperty.Id, false);
      SetStaticProperty(AutomationElementIdentifiers.IsControlElementProperty.Id, false);
      SetStaticProperty(AutomationElementIdentifiers.IsKeyboardFocusableProperty.Id, false);
      SetStaticProperty(AutomationElementIdentifiers.LocalizedControlTypeProperty.Id, "Display Spreadsheet Row");
      SetStaticProperty(AutomationElementIdentifiers.NameProperty.Id, mName);
      // UIA_ProviderDescriptionPropertyId
      SetStaticProperty(30107, "In-Sight Explorer: Display Spreadsheet Row");
    }

    /// <summary>Creates a cell fragment associated with the visible cell at the specified column.</summary>
    /// <param name="column">The column number of the visible cell.</param>
    /// <returns>Cell fragment that represents the visible cell with the specified column index.
    /// Null if the column is out of range.</returns>
    internal IRawElementProviderFragment CreateCellFragment(int column)
    {
      // The column is placed on the visible range's sheet; the overload below rejects it if
      // outside the visible range.
      var loc = new SolmetorCellLocation(mContainer.Display.VisibleRange.Sheet, mRow, column);
      return CreateCellFragment(loc);
    }

    internal IRawElementProviderFragment CreateCellFragment(SolmetorCellLocation loc)
    {
      var range = mContainer.Display.VisibleRange;
      // Out-of-view or invalid locations yield null, which ends child and sibling navigation at
      // the visible edges.
      if (!loc.IsValid || !range.Contains(loc))
      {
        return null;
      }
      else
      {
        // A grid control may span cells; only its anchor cell becomes a grid control fragment, and
        // other covered cells fall back to default cell fragments.
        var gridControl = mContainer.Display.GridControls[loc];
        if (gridControl != null)
        {
          if (gridControl.Location.Equals(loc))
            return new GridControlFragmentProvider(mContainer, mRootProvider, this, loc);
        }
        return new DefaultCellFragmentProvider(mContainer, mRootProvider, this, loc);
      }
    }

    /// <summary>Returns ProviderOptions.ServerSideProvider.</summary>
    public override ProviderOptions ProviderOptions
    {
      get { return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading; }
    }

    /// <summary>Gets the windows handle of the static element representing this fragment</summary>
    /// <returns>IntPtr. The windows handle of the static element representing this fragment</returns>
    protected override IntPtr GetWindowHandle()
    {
      return mContainer.Display.Handle;
    }

    /// <summary>Retrieves the text label or name of the object associated with this UI Automation element.</summary>
    /// <returns>This instance's spreadsheet row number.</returns>
    protected override string GetName()
    {
      // Differs from the Name static property set in the constructor, which uses "Grid Row".
      return string.Format("Spreadsheet Row {0}", mRow);
    }

    /// <summary>Gets an IRawElementProviderFragment for this fragment instance's first child.</summary>
    /// <returns>IRawElementProviderFragment instance if this fragment has a first child: otherwise null.</returns>
    protected override IRawElementProviderFragment GetFirstChild()
    {
      // Children cover only the visible columns, from VisibleRange.Column through LastColumn.
      return CreateCellFragment(mContainer.Display.VisibleRange.Column);
    }

    /// <summary>Gets an IRawElementProviderFragment for this fragment instance's last child.</summary>
    /// <returns>IRawElementProviderFragment instance if this fragment has a last child: otherwise null.</returns>
    protected override IRawElementProviderFragment GetLastChild()
    {
      return CreateCellFragment(mContainer.Display.VisibleRange.LastColumn);
    }

    /// <summary>Gets an IRawElementProviderFragment for this fragment instance's next sibling.</summary>
    /// <returns>IRawElementProviderFragment instance if this fragment has a next sibling; otherwise null.</returns>
    protected override IRawElementProviderFragment GetNextSibling()
    {
      // Parent returns null for rows outside its range, which bounds sibling walks.
      return mParentProvider.CreateRowFragment(mRow + 1);
    }

    /// <summary>Gets this instance's previous sibling fragment.</summary>
    /// <returns> IRawElementProviderFragment. This fragment's previous sibling fragment; otherwise null.</returns>
    protected override IRawElementProviderFragment GetPreviousSibling()
    {
      return mParentProvider.CreateRowFragment(mRow - 1);
    }

    /// <summary>Retrieves a unique identifier for this UI Automation element.</summary>
    /// <returns>Integer array of length 2 consisting of the constant 3,
    /// and an int value created by combining the hash code of the parent container
    /// with the hash code of this instance's mName.</returns>
    public override int[] GetRuntimeId()
    {
      // Built from the parent's hash and the row name, so a recreated fragment for the same row
      // and parent gives the same runtime id; different rows may still collide.
      int[] runtimeId = new int[2] { 3, (mParentProvider.GetHashCode() + mName.GetHashCode()).GetHashCode() };
      return runtimeId;
    }

    /// <summary>Finds and returns the boundary rectangle (Rect) encompassing this instance's UI Automation element.</summary>
    /// <returns>Rect that specifies the bounding rectangle.</returns>
    public override Rect BoundingRectangle
    {
      get
      { 
        // Spans the visible columns of this row only, so hidden columns do not enlarge the
        // rectangle.
        var range = new SolmetorCellRange(
          new SolmetorCellLocation(mContainer.Display.VisibleRange.Sheet, mRow, mContainer.Display.VisibleRange.Column),
          new SolmetorCellLocation(mContainer.Display.VisibleRange.Sheet, mRow, mContainer.Display.VisibleRange.LastColumn));
        Rectangle rect = mContainer.Display.Controller.CellToClient(range);
        // CellToClient gives client coordinates; UIA expects screen coordinates.
        rect = mContainer.Display.RectangleToScreen(rect);
        return new Rect(rect.Left, rect.Top, rect.Width, rect.Height);
      }
    }

    /// <summary>Parent container providing access to the display control and its InSight sensor.</summary>
    private readonly SolmetorInSightDisplayContainer mContainer;
    /// <summary>Root provider instance.</summary>
    protected readonly SolmetorInSightDisplayProvider mRootProvider;
    /// <summary>Parent container instance.</summary>
    protected readonly SolmetorInSightDisplaySpreadsheetContainer mParentProvider;

    /// <summary>My name.</summary>
    private readonly string mName;

    /// <summary>My spreadsheet row.</summary>
    private readonly int mRow;
  }

}
