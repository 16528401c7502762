/*
 * Shows a string cell of the grid as centered text inside a 3D frame and lets the user edit it in
 * a text box. The cell's current text is kept in mText, which drives measuring, drawing and the
 * starting edit text. Updates from the cell repaint only when that text actually changes. When
 * edit mode ends without cancel, the text box contents are sent to the sensor cell at this
 * location, and mText is replaced only after that call succeeds.
 */
using System;
using Cognex.InSight.Controls.Display.Internal;
using System.Drawing;
using Cognex.InSight.Internal;
using Cognex.InSight.Cell;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display
{
  internal class GridTextBox : GridTextBase
  {
    public GridTextBox(ISolmetorDisplayContext context, SolmetorCellEditString cell, SolmetorCellTag tag, SolmetorCellFormat format)
      : base (context, cell, tag, format)
    {
    }

    protected override void InternalUpdateCell(SolmetorCell cell)
    {
      string newText = ((SolmetorCell)((SolmetorCellEditString)cell)).Text;
      if (newText != mText)
      {
        mText = newText;
        Invalidate(true);
      }
    }

    protected override System.Drawing.Size InternalGetPreferredSizeUnscaled()
    {
      // Splitting on '\n' and skipping pieces that are exactly "\r" means "AB\r\n\r\nC" yields
      // "AB\r", "\r" and "C"; only the first and last are measured, so the blank CRLF line adds no
      // height.
      string[] lines = mText.Split('\n');
      Size size = new Size(0, 0);
      
      foreach (string line in lines)
      {
        if (line != "\r")
        {
          SizeF lineSizeF = this.mContext.GridBuffer.MeasureString(line, Format.UnscaledFont);
          int width = Convert.ToInt32(lineSizeF.Width);
          if (width > size.Width)
            size.Width = width;
          size.Height += Convert.ToInt32(lineSizeF.Height);
        }
      }
      // The result is the widest line and the summed line heights, each padded by 4 pixels.
      size.Width += 4;
      size.Height += 4;
      return size;
    }

    protected override void InternalDraw(ISolmetorImageBuffer buffer)
    {
      Color foreColor = this.ForeColor;
      if (!AllowEditing)
        foreColor = this.GetDisabledForeColor();
      buffer.DrawString(mText, foreColor, Color.Empty, this.FormatRectangle, Format.GetTextFormat(SolmetorTextFormat.Center | SolmetorTextFormat.VCenter) | SolmetorTextFormat.Center | SolmetorTextFormat.VCenter);
      Draw3DRectangle(buffer, this.Bounds, false);
    }

    protected override void InitializeEditMode()
    {
      base.InitializeEditMode();
      mTextBox.Text = mText;
      // The text box limits input to the cell's own character limit, and its alignment follows the
      // cell format, with Near and any unknown value falling back to left.
      mTextBox.MaxLength = ((SolmetorCellEditString)this.Cell).MaxChars;
      switch (this.Format.HorizontalAlignment)
      {
        case StringAlignment.Near:
          mTextBox.SelectionAlignment = HorizontalAlignment.Left;
          break;
        case StringAlignment.Center:
          mTextBox.SelectionAlignment = HorizontalAlignment.Center;
          break;
        case StringAlignment.Far:
          mTextBox.SelectionAlignment = HorizontalAlignment.Right;
          break;
        default:
          mTextBox.SelectionAlignment = HorizontalAlignment.Left;
          break;
      }
    }

    protected override void UpdateTextBoxFormatRect()
    {
      Rectangle formatRect = this.FormatRectangle;
      // Converts the format rectangle from grid coordinates into the text box's own coordinates,
      // shifted 1 and 2 extra pixels; bounds at (100,50) and a format rectangle at (103,53) give
      // (2,1).
      formatRect.Offset(-this.Bounds.X - 1, -this.Bounds.Y - 2);
      mTextBox.SetFormatRectangle(formatRect);
    }

    protected override void UnInitializeEditMode()
    {
      base.UnInitializeEditMode();
      // mText is assigned only after SetString returns, so a rejected value leaves the old text
      // displayed; the error is traced and not rethrown.
      if (!mCancel)
      {
        string newValue = this.mTextBox.Text;
        try
        {
          this.mContext.InSight.SetString(this.Location, newValue);
          this.mText = newValue;
          this.Invalidate(true);
        }
        catch (Exception ex)
        {
          SolmetorInSightDisplayController.TraceError("Error sending value \"" + newValue + "\" to cell " + this.Location.ToString() + "\r\n" + ex.Message);
        }
      }
    }
  }
}
