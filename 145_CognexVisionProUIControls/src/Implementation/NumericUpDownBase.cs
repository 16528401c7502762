/*
 * Fills in the display and access hooks that NumericControlBase requires, with each hook returning
 * a fixed value or doing nothing; the class is kept out of the designer toolbox.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Vision = MivaNix;


namespace Cognex.VisionProUI.Controls.Implementation
{
  [ToolboxItem(false)]
  public class NumericUpDownBase : NumericControlBase
  {
    /// <summary>
    /// Reports "0" whatever Value holds, and the base class parses this text when comparing the
    /// shown number with the stored one.
    /// </summary>
    protected override string GetDisplayedString()
    {
      return "0";
    }

    protected override void SetAccessMode(AccessModeConstants state)
    {
    }

    public override bool ReadOnly
    {
      get
      {
        return false;
      }
      set
      {
        throw new NotImplementedException("ReadOnly setter is not implemented.");
      }
    }

    protected override void ResetToInitialState()
    {
      throw new Exception("The method or operation is not implemented.");
    }

    /// <summary>
    /// Discards the formatted text that the base class pushes on every refresh.
    /// </summary>
    protected override void SetDisplayedString(string value)
    {
    }

    protected override void SetValidationParameters(Vision.Meta.IPropertyMeta validationParameters)
    {
    }
  }
}
