/*
 * Builds the web page controls for a read-only tag whose data is a View: a caption label with an
 * image display placed below it. The display is 3D when IsCreatedFromInputPointCloud is set and 2D
 * otherwise. It is sized 640 by 480 and bound to an expression that reads the spreadsheet cell's
 * value, and the caption is widened to match it. Zone reports the development spreadsheet.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Remote.View;
using Cognex.Designer.WebHMI.Controls;

namespace Cognex.Designer.InSight.Tags
{
  public class InSightViewTag : InSightTag, IZoneProvider
  {
    public InSightViewTag(IRegister register, IWebElementCreator creator, ISpreadsheetContainer spreadsheetContainer, string name, bool isCreatedFromInputPointCloud) : base(register, creator, spreadsheetContainer, name, (object) null)
    {
      this.IsCreatedFromInputPointCloud = isCreatedFromInputPointCloud;
    }

    protected override Type GetDataType()
    {
      return typeof (global::Cognex.Designer.Remote.View.View);
    }

    protected override bool GetIsReadOnly()
    {
      return true;
    }

    public override global::Cognex.Designer.WebHMI.WebElement[] Create(WebPage page, Point position, bool addCaption)
    {
      List<global::Cognex.Designer.WebHMI.WebElement> list = new List<global::Cognex.Designer.WebHMI.WebElement>();
      string innerText = this.Name;
      // A trailing "_Warning" is removed from the caption text only, so "Image_Warning" is shown
      // as "Image" while the control name and the binding still use the full handle names.
      if (this.Name.EndsWith("_Warning"))
      {
        string name = this.Name;
        innerText = name.Substring(0, this.Name.Length - "_Warning".Length);
      }
      CjsLabelProxy control = this.CreateLabel(page, position, innerText);
      if (control != null)
      {
        list.Add((global::Cognex.Designer.WebHMI.WebElement) control);
        // The display starts below the caption; if no caption was created, it takes the original
        // position.
        position.Y += ((global::Cognex.Designer.WebHMI.WebElement) control).Height;
      }
      CjsControlBaseProxy display;
      if (this.IsCreatedFromInputPointCloud)
        display = this.Create<CjsDisplay3DProxy>(page, position);
      else
        display = this.Create<CjsDisplayProxy>(page, position);
      if (display != null)
      {
        this.GetUniqueControlName(page, display, this.Handle.ShortName);
        ((global::Cognex.Designer.WebHMI.WebElement) display).Width = 640.0;
        ((global::Cognex.Designer.WebHMI.WebElement) display).Height = 480.0;
        ExpressionData expressionData = new ExpressionData()
        {
          Expression = "InSight.GetSpreadsheetCellValue(\"" + this.Handle.Name + "\")"
        };
        ((global::Cognex.Designer.WebHMI.WebElement) display).AddBinding("BINDING_PROPERTY", expressionData);
        // The caption is resized and restyled only when a display was also created; otherwise it
        // keeps its default width and look.
        if (control != null)
        {
          ((global::Cognex.Designer.WebHMI.WebElement) control).Width = ((global::Cognex.Designer.WebHMI.WebElement) display).Width;
          control.BackgroundColor = new CjsColor((byte) 255, (byte) 0, (byte) 0, (byte) 0);
          control.TextAlignment = CjsTextAlignment.Left;
        }
        list.Add((global::Cognex.Designer.WebHMI.WebElement) display);
      }
      // LoadControl runs only after both controls are fully set up, caption first, matching the
      // order of the returned array.
      foreach (global::Cognex.Designer.WebHMI.WebElement element in list)
        this.LoadControl(page, element);
      return list.ToArray();
    }

    public override string Zone
    {
      get
      {
        return "Development Spreadsheet";
      }
    }

    /// <summary>
    /// Create reads this flag each time it is called, so changing it affects only displays created
    /// afterward.
    /// </summary>
    public bool IsCreatedFromInputPointCloud { get; set; }
  }
}
