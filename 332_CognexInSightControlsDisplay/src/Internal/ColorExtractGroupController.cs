/*
 * Drives the color-group page through a SolmetorExtractColorEditor. Initialize binds the editor to
 * a cell and lists its color groups in the view, and checking a group sets that group's Enabled
 * flag and reruns the sensor once. While a sensor is assigned, the controller listens to its ISP
 * Expression event and keeps the latest expression, which is what the rerun sends. After a rerun
 * is sent it raises ProcessArgumentUpdatesEvent so the hosting dialog can process the changed
 * arguments.
 */
using System;

using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal {
  // IColorExtractorGroupEditView: the same interface is declared once, in CopiedDelegates.cs.

  class ColorExtractGroupController {
    public ColorExtractGroupController(IColorExtractorGroupEditView view)
    {
      mView = view;
      mEditor = new SolmetorExtractColorEditor();
    }

    public void Initialize(SolmetorCellLocation currentCell)
    {
      // The editor's current sensor is kept across Detach so that Init reuses it for the new cell.
      var insight = mEditor.InSight;
      mEditor.Detach();

      mEditor.Init(insight, currentCell, true);
      PopulateColorGroupList();
    }

    public void RefreshGroupList() {
      PopulateColorGroupList();
    }

    public SolmetorInSight InSight {
      get { return mEditor.InSight; }
      // Moves the Expression subscription from the old sensor to the new one, so only the assigned
      // sensor updates the cached expression.
      set {
        if (mEditor.InSight != null) {
           SolmetorIspClient isp = mEditor.InSight.GetInternalIsp();
           isp.Expression -= Isp_ExpressionChanged;
        }
        mEditor.InSight = value;
        if (mEditor.InSight != null) {
           SolmetorIspClient isp = mEditor.InSight.GetInternalIsp();
           isp.Expression += Isp_ExpressionChanged;
        }
      }
    }
    public SolmetorInSightDisplay Display {
      get { return mDisplay; }
      set { mDisplay = value; }
    }

    public SolmetorCellLocation CellLocation {
      get { return mEditor.CellLocation; }
    }

    public String Expression {
       get { return mExpression; }
    }

    public event EventHandler ProcessArgumentUpdatesEvent;

    /// <summary>
    /// Only the latest expression is kept; Reinspect sends whatever arrived last.
    /// </summary>
    void Isp_ExpressionChanged(Object sender, ExpressionEventArgs e) {
      mExpression = e.Expression.Expression;
    }

    #region UI Event Handlers
    public void OnColorGroupChecked(object itemTag, bool isChecked) {
      SolmetorExtractColorEditor.SolmetorColorGroup item = itemTag as SolmetorExtractColorEditor.SolmetorColorGroup;
      if (item == null) {
        return;
      }

      // No rerun when the group already has the requested state.
      if (item.Enabled != isChecked) {
        item.Enabled = isChecked;
        Reinspect();
      }
    }
    #endregion

    #region Private Implementation

    /// <summary>
    /// Clears first so repeated refreshes do not duplicate entries.
    /// </summary>
    void PopulateColorGroupList() {
      mView.RemoveAllColorGroupItems();

      if (mEditor == null){
        return;
      }

      foreach (SolmetorExtractColorEditor.SolmetorColorGroup group in mEditor.ColorGroups) {
        mView.AddColorGroupItem(group.Name, group.Enabled, group);
      }
    }

    /// <summary>
    /// Runs only with a sensor. A SolmetorCommunicationException is swallowed before the event is
    /// raised, so listeners hear only about runs that were actually sent.
    /// </summary>
    private void Reinspect() {
      try {
        if (this.InSight != null) {
          this.InSight.GetInternalIsp().SendRunSingleRun(Expression, false, true);

          if (ProcessArgumentUpdatesEvent != null) {
            ProcessArgumentUpdatesEvent(this, EventArgs.Empty);
          }
        }
      }
      catch (SolmetorCommunicationException) {
        // OK
      }

    }

    #endregion

    private readonly SolmetorExtractColorEditor mEditor;
    private readonly IColorExtractorGroupEditView mView;
    private String mExpression;
    private SolmetorInSightDisplay mDisplay;
  }
}
