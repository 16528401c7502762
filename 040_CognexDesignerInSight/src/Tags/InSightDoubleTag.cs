/*
 * Builds the web page controls for a read-only spreadsheet cell tag that holds a double: an
 * optional caption label and a label showing the value. The value label's text is formatted with
 * the cell's decimal places, its Text is bound to an expression built from the cell's name, and it
 * takes the cell comment as its tooltip. Every element created is passed to LoadControl and
 * returned in the order it was created.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight;
using Cognex.InSight.Cell;

namespace Cognex.Designer.InSight.Tags
{
  public class InSightDoubleTag : InSightTag, IZoneProvider
  {
    public InSightDoubleTag(IRegister register, IWebElementCreator creator, ISpreadsheetContainer spreadsheetContainer, string cellName) : base(register, creator, spreadsheetContainer, cellName, 0.0)
    {
    }

    protected override Type GetDataType()
    {
      return typeof (double);
    }

    protected override bool GetIsReadOnly()
    {
      return true;
    }

    public override global::Cognex.Designer.WebHMI.WebElement[] Create(WebPage page, Point position, bool addCaption)
    {
      List<global::Cognex.Designer.WebHMI.WebElement> list = new List<global::Cognex.Designer.WebHMI.WebElement>();
      if (addCaption)
      {
        CjsLabelProxy label = this.CreateLabel(page, position);
        if (label != null)
        {
          list.Add((global::Cognex.Designer.WebHMI.WebElement) label);
          // The value label is shifted right by the caption's width so the two sit side by side;
          // Point is a struct, so this changes only the local copy.
          position.X += ((global::Cognex.Designer.WebHMI.WebElement) label).Width;
        }
      }
      CjsLabelProxy control = this.Create<CjsLabelProxy>(page, position);
      if (control != null)
      {
        // Falls back to 3 when there is no cell, no cell format or no DecimalPlaces value.
        int decimalPlaces = this.GetCell()?.CellResult.GetCellFormat()?.DecimalPlaces ?? 3;
        this.GetUniqueControlName(page, control, this.Handle.ShortName);
        ExpressionData expressionData = new ExpressionData()
        {
          Expression = string.Format("InSight.GetCellResult(\"{0}\", \"", (object) this.Handle.Name, (object) decimalPlaces)
        };
        // The inner Format turns the doubled braces into literal ones, so with 2 decimal places it
        // yields "{0:N2}", and a value of 3.14159 is shown as "3.14".
        control.Text = string.Format(string.Format("{{0:N{0}}}", (object) decimalPlaces), this.GetValue());
        control.AddBinding("Text", expressionData);
        SolmetorCellComment solmetorCellComment = this.GetCell()?.GetComment();
        if (solmetorCellComment != null)
          control.ToolTip = solmetorCellComment.Text;
        // FormatControl is applied only when there is no caption.
        if (!addCaption)
          this.FormatControl(control);
        list.Add((global::Cognex.Designer.WebHMI.WebElement) control);
      }
      foreach (global::Cognex.Designer.WebHMI.WebElement element in list)
        this.LoadControl(page, element);
      return list.ToArray();
    }
  }
}
