using System.Globalization;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Controls.Display.UIA
{
  /// <summary>A value provider for edit-int and edit-float cells: the value is written as a number
  /// within the cell's limits; text that is no number, or out of range, changes nothing.</summary>
  internal class NumericCellProvider : CellValueProvider
  {
    private readonly bool mIsFloat;

    public NumericCellProvider(SolmetorInSightDisplayContainer container, SolmetorCellLocation location, bool isFloat)
      : base(container, location)
    {
      mIsFloat = isFloat;
    }

    public override bool IsReadOnly
    {
      get { return false; }
    }

    public override void SetValue(string value)
    {
      if (mIsFloat)
      {
        float number;
        SolmetorCellEditFloat cell = Cell as SolmetorCellEditFloat;
        if (cell != null && float.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out number)
            && number >= cell.MinValue && number <= cell.MaxValue)
        {
          Display.InSightInternal.SetFloat(mLocation, number);
        }
      }
      else
      {
        int number;
        SolmetorCellEditInt cell = Cell as SolmetorCellEditInt;
        if (cell != null && int.TryParse(value, NumberStyles.Integer, CultureInfo.CurrentCulture, out number)
            && number >= cell.MinValue && number <= cell.MaxValue)
        {
          Display.InSightInternal.SetInteger(mLocation, number);
        }
      }
    }
  }

  /// <summary>A value provider for edit-string cells; text longer than the cell takes is cut to
  /// its length.</summary>
  internal class StringCellProvider : CellValueProvider
  {
    public StringCellProvider(SolmetorInSightDisplayContainer container, SolmetorCellLocation location)
      : base(container, location) { }

    public override bool IsReadOnly
    {
      get { return false; }
    }

    public override void SetValue(string value)
    {
      SolmetorCellEditString cell = Cell as SolmetorCellEditString;
      if (cell != null)
      {
        string text = value ?? string.Empty;
        if (cell.MaxChars > 0 && text.Length > cell.MaxChars)
        {
          text = text.Substring(0, cell.MaxChars);
        }
        Display.InSightInternal.SetString(mLocation, text);
      }
    }
  }

  /// <summary>A value provider for list box cells: the value is the selected entry; setting it
  /// selects the entry with that text, or the entry at that index.</summary>
  internal class ListBoxCellProvider : CellValueProvider
  {
    public ListBoxCellProvider(SolmetorInSightDisplayContainer container, SolmetorCellLocation location)
      : base(container, location) { }

    public override bool IsReadOnly
    {
      get { return false; }
    }

    public override void SetValue(string value)
    {
      SolmetorCellListBox cell = Cell as SolmetorCellListBox;
      if (cell == null)
      {
        return;
      }
      for (int i = 0; i < cell.NumSelections; i++)
      {
        if (string.Equals(cell.GetSelection(i), value))
        {
          Display.InSightInternal.SetListBoxIndex(mLocation, i);
          return;
        }
      }
      int index;
      if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out index) && index >= 0 && index < cell.NumSelections)
      {
        Display.InSightInternal.SetListBoxIndex(mLocation, index);
      }
    }
  }
}
