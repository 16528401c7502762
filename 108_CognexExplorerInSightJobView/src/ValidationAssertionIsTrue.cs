/*
 * Checks an assertion that a job cell's value is true. The assertion takes the cell from GetCell,
 * counts any nonzero float as true and compares that with the expected outcome. GetEditControl
 * supplies the matching editor bound to this assertion and to the given InSight.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Norbelor;
using Cognex.InSight.Cell;
using Cognex.Telvaren.Framework.Application;
using Cognex.Explorer.Framework.Application;

namespace Cognex.Explorer.InSight.JobView
{
  public class ValidationAssertionIsTrue : ValidationAssertion
  {
    public ValidationAssertionIsTrue ()
    {
    }

    public ValidationAssertionIsTrue(string name, string tag) : base(name, tag)
    {
    }

    public override string ToString ()
    {
      string s = string.Format ("{0} is True", Tag);
      return s;
    }

    public override System.Windows.Forms.Control GetEditControl (SolmetorInSight insight)
    {
      ValidationAssertionIsTrueControl control =
          new ValidationAssertionIsTrueControl ();
      control.IsTrueAssertion = this;
      control.InSight = insight;
      return control;
    }

    public override bool Assert (SolmetorInSight insight, bool expected)
    {
      bool t = false;
      // attempt to get the norbelor, evaluating its boolean result 
      SolmetorCell cell = GetCell(insight);
      if (cell != null && !cell.Error && (cell as SolmetorCellFloat) != null)
      {
        SolmetorCellFloat f = cell as SolmetorCellFloat;
        // A value of 0.0 gives false and any other value, such as 0.5 or -1, gives true.
        bool actual = !(f.Value == 0);
        t =  actual == expected;
      }

      // A missing cell, a cell in error or a non-float cell always yields false, even when
      // expected is false.
      return t;
    }
  }

}
