/*
 * Drives the color-match model view. It owns a SolmetorColorMatchEditor, binds it to an InSight
 * and a cell, and refills the view's list from the editor's color models. Initialize can send a
 * run-single init to the ISP before it reinitializes the editor and refreshes the list, and
 * OnFormClosing later sends the matching OK or cancel. Check changes from the view set each
 * model's Enabled flag, and the stored expression follows the ISP's Expression events.
 */
using System.Windows.Forms;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
  internal class ColorMatchModelController
  {
    private string mExpression;
    private readonly SolmetorColorMatchEditor mEditor;
    private SolmetorInSightDisplay mDisplay;
    private readonly IColorMatchModelEditView mView;

    public ColorMatchModelController(IColorMatchModelEditView view)
    {
      mView = view;
      mEditor = new SolmetorColorMatchEditor();
    }

    public void Initialize(SolmetorCellLocation currentCell, string expr, bool sendRunSingleInit)
    {
      // The current connection is read before Detach and handed back to Init, so the editor is
      // reattached to the same InSight at the new cell.
      var insight = mEditor.InSight;
      mEditor.Detach();

      if (sendRunSingleInit && insight != null)
      {
        try
        {
          // A communication failure is swallowed, so the editor is still reinitialized and the
          // list refreshed, but the view is not notified.
          insight.GetInternalIsp().SendRunSingleInit(currentCell, expr);
          mView.HandleArgUpdates();
        }
        catch (SolmetorCommunicationException)
        {
        }
      }

      mEditor.Init(insight, currentCell, true);
      mExpression = expr;
      RefreshContents();
    }

    public bool OnFormClosing(DialogResult result, bool sendRunOkCancel)
    {
      // The method always returns true, so closing is never blocked. A missing or offline
      // connection skips the messages; OK sends the cell and the stored expression, and any other
      // result sends cancel.
      if (this.InSight == null || this.InSight.State == SolmetorInSightState.Offline)
        return true;
      if (sendRunOkCancel)
      {
        try
        {
          if (this.InSight != null)
          {
            if (result == DialogResult.OK)
            {
              this.InSight.GetInternalIsp().SendRunSingleOK(this.CellLocation, this.Expression);
            }
            else
            {
              this.InSight.GetInternalIsp().SendRunSingleCancel();
            }
            mView.HandleArgUpdates();
          }
        }
        catch (SolmetorNotConnectedException)
        {            
        }
      }
      return true;
    }

    public void RefreshContents()
    {
      PopulateColorModelList();
      
    }

    public SolmetorInSight InSight
    {
      get
      {
        return mEditor.InSight;
      }
      set
      {
        // The Expression handler moves with the connection, removed from the old ISP and added to
        // the new one, so only one ISP updates mExpression.
        if (mEditor.InSight != null)
        {
          SolmetorIspClient oldIsp = mEditor.InSight.GetInternalIsp();
          oldIsp.Expression -= new ExpressionEventHandler(Isp_ExpressionChanged);
        }

        mEditor.InSight = value;

        if (mEditor.InSight != null)
        {
          SolmetorIspClient newIsp = mEditor.InSight.GetInternalIsp();
          newIsp.Expression += new ExpressionEventHandler(Isp_ExpressionChanged);
        }
      }
    }

    public SolmetorInSightDisplay Display
    {
      get
      {
        return mDisplay;
      }
      set
      {
        mDisplay = value;
      }
    }

    public SolmetorCellLocation CellLocation
    {
      get
      {
        return mEditor.CellLocation;
      }
    }
    public string Expression
    {
      get
      {
        return mExpression;
      }
    }

    private void Isp_ExpressionChanged(object sender, ExpressionEventArgs e)
    {
      // Updates are taken only after Initialize has stored a non-empty expression; until then ISP
      // notifications are ignored.
      if (string.IsNullOrEmpty(mExpression))
        return;
      if (mExpression != e.Expression.Expression)
      {
        mExpression = e.Expression.Expression;

      }
      
    }

    public void OnColorModelChecked(object itemTag, bool isChecked)
    {
      // Tags that are not a color-match model are ignored, including the null Tag seen while an
      // item is being constructed.
      var model = itemTag as SolmetorColorMatchEditor.SolmetorColorModel;
      if (model == null)
        return;
      model.Enabled = isChecked;

    }

    private void PopulateColorModelList()
    {
      mView.RemoveAllColorModelItems();
      if (mEditor == null)
        return;
      foreach (var model in mEditor.ColorModels)
        mView.AddColorModelItem(model.Name, model.Enabled, model.ModelColor, model);
      
    }
  }
}
