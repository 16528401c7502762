using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.UIA
{
  /// <summary>Represents a cell location whose Value property can be Read and Written.</summary>
  /// <remarks>Instances of this interface are created from Cell Fragment instances 
  /// that are associated with display grid cell locations.</remarks>
  internal class CellValueProvider : IValueProvider
  {
    /// <summary>Initializes a new instance of the CellValueProvider class.</summary>
    /// <param name="container">The display container providing access to the display control.</param>
    /// <param name="location">The cell location.</param>
    public CellValueProvider(SolmetorInSightDisplayContainer container, SolmetorCellLocation location)
    {
      // The cell is looked up by location on every read, so a provider reflects the current
      // results, not those at creation.
      mContainer = container;
      mLocation = location;
    }

    /// <summary>The display control.</summary>
    protected SolmetorInSightDisplay Display
    {
      get { return mContainer.Display;  }
    }

    /// <summary>Current InSight cell.</summary>
    protected SolmetorCell Cell
    {
      get { return mContainer.Display.ResultsInternal.Cells[mLocation]; }
    }

    /// <summary>Returns true if set value is not supported.</summary>
    public virtual bool IsReadOnly
    {
      get { return true; }
    }

    /// <summary>Sets a value for a spreadsheet cell.</summary>
    /// <remarks>Just a stub. Sub-classes should override as needed.</remarks>
    /// <param name="value">New cell value.</param>
    public virtual void SetValue(string value) { }

    /// <summary>Returns a string that represents the current value associated with the UI element represented by this fragment.</summary>
    public virtual string Value
    {
      // A missing cell reads as an empty string rather than null.
      get { return Cell?.Text ?? string.Empty; }
    }

    /// <summary>The display control.</summary>
    protected SolmetorInSightDisplayContainer mContainer;

    /// <summary>The cell location.</summary>
    protected SolmetorCellLocation mLocation;
  }

  /// <summary>A specialized value provider for cells that contain check box items.</summary>
  internal class CheckBoxCellProvider : CellValueProvider
  {
    /// <summary>Initializes a new instance of the CheckBoxCellProvider class.</summary>
    /// <param name="container">The display container providing access to the display control.</param>
    /// <param name="location">The cell location.</param>
    public CheckBoxCellProvider(SolmetorInSightDisplayContainer container, SolmetorCellLocation location)
      : base(container, location) { }

    /// <summary>Returns false. Setting the check box cell value is supported.</summary>
    public override bool IsReadOnly
    {
      get { return false; }
    }

    /// <summary>Returns 1 if checked. 0 if not checked.</summary>
    public override string Value
    {
      // Assumes the cell at this location is a SolmetorCellCheckBox; any other cell type throws here.
      get { return (Cell as SolmetorCellCheckBox).Checked ? "1" : ((0).ToString()); }
    }

    /// <summary>Attempts to check or uncheck a UI asset.</summary>
    /// <param name="value">Value of "true" checks a box. Value of "false" unchecks a box.</param>
    public override void SetValue(string value)
    {
      bool check;
      // Only strings bool.TryParse accepts ("true"/"false", any case) change the box; anything
      // else, including "1" and "0", is ignored.
      if (bool.TryParse(value, out check))
      {
        SolmetorIspClient isp = Display.InSightInternal.GetInternalIsp();
        isp.SetCheckBox(mLocation, check, true);
      }
    }
  }
}
