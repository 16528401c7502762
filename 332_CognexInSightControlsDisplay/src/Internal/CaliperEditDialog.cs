/*
 * Hosts a caliper scoring-method editing page inside the tabbed property dialog. It passes
 * initialization, the InSight connection and the display to that page as well as to the base
 * dialog, adds the page after the base pages, and refreshes its scoring data each time it becomes
 * the selected tab.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Dialog for editing caliper scoring methods.
  /// </summary>
  internal class CaliperEditDialog : TabbedPropertyDialog
  {
    public CaliperEditDialog()
    {
      // caliper is bigger than other dialogs
      MinimumSize = new Size(550, 620);
    }

    protected override void Initialize(SolmetorCellLocation currentCell, string expr,
      bool inDialog, string sensorName, Hashtable options)
    {
      base.Initialize(currentCell, expr, inDialog, sensorName, options);
      mCtrl.Initialize(currentCell, expr, inDialog, sensorName, false);
    }

    protected override SolmetorInSight InSight
    {
      get
      {
        return base.InSight;
      }
      set
      {
        base.InSight = value;
        // The page gets the same connection right after the base dialog, so both work against one
        // InSight.
        mCtrl.InSight = value;
      }
    }

    protected override SolmetorInSightDisplay Display
    {
      get
      {
        return base.Display;
      }
      set
      {
        base.Display = value;
        mCtrl.Display = value;
      }
    }

    protected override string HelpTopic
    {
      get
      {
        return InSightDisplay.CaliperHelpKeyString;
      }
    }

    protected override void AddPages()
    {
      base.AddPages();

      // Argument updates raised by the page are routed to the dialog's ProcessArgUpdates handler.
      mCtrl.ProcessArgumentUpdatesEvent += new System.EventHandler(ProcessArgUpdates);
      AddPage(mCtrl, null, InSightDisplay.ScoringMethods);
    }

    protected override void OnSelectedPageChanged()
    {
      base.OnSelectedPageChanged();

      if (IsSelectedPage(mCtrl))
      {
        mCtrl.UpdateScoringData();
      }
    }

    /// <summary>
    /// Field initializers run before the base constructor, so the page exists even if the base
    /// dialog calls the overridden members during its own construction.
    /// </summary>
    private readonly CaliperScoringMethodEditControl mCtrl =
      new CaliperScoringMethodEditControl();
  }
}
