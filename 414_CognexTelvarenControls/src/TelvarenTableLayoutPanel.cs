/*
 * Lays out child controls in a grid, one control per cell, filling rows left to right in the order
 * the controls sit in Controls. Each column width and row height is Fixed pixels, a Percent of the
 * panel size at EndInit scaled by how much the panel has since grown or shrunk, or an equal share
 * of what remains (Fill). EndInit records the panel size and seeds the working size arrays; until
 * it has run, CalculateAndLayout hides every child. Every layout pass and every assignment of
 * Columns or Rows recomputes the working sizes and repositions the children.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System;

namespace Cognex.Telvaren.Controls
{
  public class TelvarenTableLayoutPanel : Panel, ISupportInitialize
  {
    #region Component Designer variables
    /// <summary>
    /// Panel size captured at EndInit; Percent sizes are measured against it, and a zero value
    /// stops layout.
    /// </summary>
    protected int _originalPanelWidth;
    protected int _originalPanelHeight;
    /// <summary>
    /// Pixel sizes actually used for each column and row; they stay null until EndInit, and Fixed
    /// entries keep the value copied from the Column or Row.
    /// </summary>
    protected int[] _workingWidths;
    protected int[] _workingHeights;

    protected Column[] _columns;
    protected Row[] _rows;
    #endregion

    #region Properties for Component Designer
    [Category("Layout")]
    [Description("Columns array in the table.")]
    public Column[] Columns
    {
      get { return _columns; }
      set
      {
        _columns = value;
        // The working array is rebuilt only once EndInit has created it; before that it stays null
        // and CalculateAndLayout just hides the children.
        if (_workingWidths != null && value != null)
        {
          _workingWidths = new int[value.Length];
          for (int i = 0; i < value.Length; i++)
          {
            _workingWidths[i] = value[i].Width;
          }
        }
        CalculateAndLayout();
      }
    }

    [Category("Layout")]
    [Description("Rows array in the table.")]
    public Row[] Rows
    {
      get { return _rows; }
      set
      {
        _rows = value;
        if (_workingHeights != null && value != null)
        {
          _workingHeights = new int[value.Length];
          for (int i = 0; i < value.Length; i++)
          {
            _workingHeights[i] = value[i].Height;
          }
        }
        CalculateAndLayout();
      }
    }
    #endregion

    #region Constructors
    public TelvarenTableLayoutPanel()
    {
      // Empty arrays keep Columns and Rows non-null before the designer assigns them; layout hides
      // all children at this point.
      Columns = new Column[] { };
      Rows = new Row[] { };
    }
    #endregion

    #region Calculations

    protected override void OnLayout(System.Windows.Forms.LayoutEventArgs lEvent)
    {
      // Sizes are recomputed before the base layout runs.
      CalculateAndLayout();
      base.OnLayout(lEvent);
    }

    public void BeginInit()
    {
    }

    /// <summary>
    /// Must run after Columns and Rows are set and the panel has its initial size, since that size
    /// becomes the reference for Percent scaling; it does not lay out by itself, the next layout
    /// pass does.
    /// </summary>
    public void EndInit()
    {
      _originalPanelWidth = Width;
      _originalPanelHeight = Height;

      int i = 0;
      _workingWidths = new int[Columns.Length];
      foreach (Column c in Columns)
      {
        _workingWidths[i++] = c.Width;
      }
      i = 0;
      _workingHeights = new int[Rows.Length];
      foreach (Row r in Rows)
      {
        _workingHeights[i++] = r.Height;
      }
    }

    protected void CalculateAndLayout()
    {
      // Missing setup, an empty grid or a zero reference size hides all children instead of sizing
      // them.
      if (Columns == null || Columns.Length == 0 || Rows == null || Rows.Length == 0
      || _workingWidths == null || _workingHeights == null || _originalPanelWidth == 0 || _originalPanelHeight == 0)
      {
        foreach (Control c in Controls)
        {
          c.Visible = false;
        }
        return;
      }

      // Children are positioned from the top-left corner at 0,0, so the scroll position is reset
      // first.
      AutoScrollPosition = new Point(0, 0);

      CalculateColumns();
      CalculateRows();
      SizeChildControls();
    }

    protected void SizeChildControls()
    {
      // Only the first Columns × Rows controls get a cell; e.g. a 2×2 grid with five controls
      // hides the fifth.
      int controlCount = Columns.Length * Rows.Length;
      int columnIndex = 0;
      int rowIndex = 0;
      int x = 0;
      int y = 0;
      int currentHeight = _workingHeights[rowIndex];

      foreach (Control c in Controls)
      {
        if (controlCount <= 0)
        {
          c.Visible = false;
          continue;
        }

        int currentWidth = _workingWidths[columnIndex];
        // The margin is taken inside the cell, so the cell keeps its full size while the control
        // shrinks by its margins.
        c.Left = x + c.Margin.Left;
        c.Top = y + c.Margin.Top;
        c.Width = currentWidth - c.Margin.Left - c.Margin.Right;
        c.Height = currentHeight - c.Margin.Top - c.Margin.Bottom;
        x += currentWidth;
        columnIndex++;

        // Check if we go to the next row.
        if (columnIndex == _workingWidths.Length)
        {
          columnIndex = 0;
          x = 0;
          y += currentHeight;
          // next row.
          rowIndex++;
          // After the last row there is no next height to read; any remaining controls are then
          // hidden through controlCount.
          if (rowIndex < _workingHeights.Length)
          {
            currentHeight = _workingHeights[rowIndex];
          }
        }

        c.Visible = true;
        controlCount--;
      }
    }

    protected void CalculateColumns()
    {
      // Integer percentage of the current width against the width at EndInit; e.g. 300 against 200
      // gives 150.
      int ratio = (100 * Width) / _originalPanelWidth;
      int fixedWidthUsed = 0;
      int fillCount = 0;
      int fillWidth;
      for (int i = 0; i < Columns.Length; i++)
      {
        if (Columns[i].Style == LayoutStyle.Fixed)
        {
          fixedWidthUsed += _workingWidths[i];
        }
        else if (Columns[i].Style == LayoutStyle.Fill)
        {
          fillCount++;
        }
      }

      for (int i = 0; i < Columns.Length; i++)
      {
        if (Columns[i].Style == LayoutStyle.Percent)
        {
          // Percent width is taken from the original width and then scaled, truncating at each
          // step; e.g. 25 percent of 200 is 50, times 150/100 gives 75.
          int colWidthInPixel = (_originalPanelWidth * _columns[i].Width) / 100;
          colWidthInPixel = (colWidthInPixel * ratio) / 100;
          _workingWidths[i] = colWidthInPixel;
          fixedWidthUsed += colWidthInPixel;
        }
      }

      // Fill columns share what is left, clamped at zero; e.g. 300 minus 100 fixed and 75 percent
      // leaves 125, so two Fill columns get 62 each and the odd pixel stays unused. The division
      // runs only for Fill columns, so fillCount is nonzero there.
      fillWidth = Width - fixedWidthUsed;
      if (fillWidth <= 0)
      {
        fillWidth = 0;
      }

      for (int i = 0; i < Columns.Length; i++)
      {
        if (Columns[i].Style == LayoutStyle.Fill)
        {
          _workingWidths[i] = fillWidth / fillCount;
        }
      }
    }

    protected void CalculateRows()
    {
      // Same scheme as CalculateColumns, applied to heights against the height at EndInit.
      int ratio = (100 * Height) / _originalPanelHeight;
      int fixedHeightUsed = 0;
      int fillCount = 0;
      int fillHeight;
      for (int i = 0; i < Rows.Length; i++)
      {
        if (Rows[i].Style == LayoutStyle.Fixed)
        {
          fixedHeightUsed += _workingHeights[i];
        }
        else if (Rows[i].Style == LayoutStyle.Fill)
        {
          fillCount++;
        }
      }

      for (int i = 0; i < Rows.Length; i++)
      {
        if (Rows[i].Style == LayoutStyle.Percent)
        {
          int rowHeightInPixel = (_originalPanelHeight * _rows[i].Height) / 100;
          rowHeightInPixel = (rowHeightInPixel * ratio) / 100;
          _workingHeights[i] = rowHeightInPixel;
          fixedHeightUsed += rowHeightInPixel;
        }
      }

      fillHeight = Height - fixedHeightUsed;
      if (fillHeight <= 0)
      {
        fillHeight = 0;
      }

      for (int i = 0; i < Rows.Length; i++)
      {
        if (Rows[i].Style == LayoutStyle.Fill)
        {
          _workingHeights[i] = fillHeight / fillCount;
        }
      }
    }

    #endregion

    #region Sub Classes
    /// <summary>
    /// Percent is a share of the panel size at EndInit scaled with resizing, Fixed is pixels, and
    /// Fill is an equal share of the remaining space.
    /// </summary>
    public enum LayoutStyle
    {
      Percent,
      Fixed,
      Fill
    }

    /// <summary>
    /// Editable as an expandable object in the property grid; defaults to Fill with height 0.
    /// </summary>
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public class Row : ICloneable, INotifyPropertyChanged
    {
      LayoutStyle _style = LayoutStyle.Fill;

      int _height;

      [Category("Appearance")]
      [Description("Percent of the width,Fixed pixels or fill the remaining area evenly dividing between fill rows.")]
      public LayoutStyle Style
      {
        get { return _style; }
        set
        {
          _style = value;
          FireChange("Style");
        }
      }

      [Category("Appearance")]
      [Description("Percent of the width,Fixe pixels or fill the remaining area evenly dividing between fill rows.")]
      public Int32 Height
      {
        get { return _height; }
        set
        {
          _height = value;
          FireChange("Height");
        }
      }

      public Row()
      {
      }

      /// <summary>
      /// Sets the fields directly, so no PropertyChanged is raised.
      /// </summary>
      public Row(int height, LayoutStyle style)
      {
        _style = style;
        _height = height;
      }

      /// <summary>
      /// Returns a new Row with the same height and style.
      /// </summary>
      public object Clone()
      {
        return new Row(Height, Style);
      }

      public event PropertyChangedEventHandler PropertyChanged;

      void FireChange(string value)
      {
        if (PropertyChanged != null)
        {
          PropertyChanged(this, new PropertyChangedEventArgs(value));
        }
      }

      public override String ToString()
      {
        // Produces text such as "Fixed: 40".
        return _style.ToString()+": "+_height;
      }
    }

    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public class Column : ICloneable, INotifyPropertyChanged
    {
      LayoutStyle _style = LayoutStyle.Fill;

      int _width;

      [Category("Appearance")]
      [Description("Percent of the width,Fixed pixels or fill the remaining area evenly dividing between fill columns.")]
      public LayoutStyle Style
      {
        get { return _style; }
        set
        {
          _style = value;
          FireChange("Style");
        }
      }

      [Category("Appearance")]
      [Description("Percent of the width,Fixed pixels or fill the remaining area evenly dividing between fill columns.")]
      public Int32 Width
      {
        get { return _width; }
        set
        {
          _width = value;
          FireChange("Width");
        }
      }

      public Column()
      {
      }

      /// <summary>
      /// Goes through the properties, so PropertyChanged fires for each, though no handler can be
      /// attached yet.
      /// </summary>
      public Column(int width, LayoutStyle style)
      {
        Style = style;
        Width = width;
      }

      public object Clone()
      {
        return new Column(Width, Style);
      }

      public event PropertyChangedEventHandler PropertyChanged;

      void FireChange(string value)
      {
        if (PropertyChanged != null)
        {
          PropertyChanged(this, new PropertyChangedEventArgs(value));
        }
      }

      public override String ToString()
      {
        // Produces text such as "Fill: 0".
        return _style.ToString() + ": " + _width;
      }
    }
    #endregion
  }
}
