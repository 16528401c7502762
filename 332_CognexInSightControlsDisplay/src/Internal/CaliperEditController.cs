using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{

  /// <summary>
  /// Presenter that keeps a caliper editor in step with the connected sensor and re-runs the
  /// inspection after each scoring-method change.
  /// </summary>
  internal class CaliperEditController : CaliperScoringMethodPresenter
  {

    #region Constructors
    public CaliperEditController(IScoringMethodEditorView view)
      : base(view)
    {
      _editor = new SolmetorCaliperEditor();
    }

    // For internal use.
    protected CaliperEditController(IScoringMethodEditorView view, SolmetorCaliperEditor editor)
      : base(view)
    {
      _editor = editor;
    }
    #endregion

    protected override int EdgePairSize
    {
      get
      {
        return _edgeWidth;
      }
    }

    protected override int RegionWidth
    {
      get
      {
        return _regionWidth;
      }
    }

    protected override EdgeMode CurrentEdgeMode
    {
      get
      {
        return _edgeMode;
      }
    }

    protected override void UpdateSensor
      (SolmetorCaliperScoringMethod curMtd)
    {
      _editor.SetScoringMethod(curMtd);
      // Re-inspect so the view shows the effect of the single changed method.
      Reinspect();
    }

    // Full update takes a list and sends a one iSub string for the whole list with all edge types.
    protected override void FullSensorUpdate(List<SolmetorCaliperScoringMethod> scoringList)
    {
      // The whole list is sent in one update rather than method by method.
      _editor.SetScoringMethods(new ReadOnlyCollection<SolmetorCaliperScoringMethod>(scoringList));
      Reinspect();
    }

    protected override List<SolmetorCaliperScoringMethod> GetScoringMethods()
    {
      // The -1 widths and the Gradient mode stand until the device reports values through the
      // argument events.
      return new List<SolmetorCaliperScoringMethod>(
        _editor.GetScoringMethods(_regionWidth, _edgeWidth, _edgeMode));
    }

    protected void Reinspect ()
    {
      try
      {
        // If there's no InSight, there is nothing to re-inspect.
        if (InSight != null)
        {
          // Handling these events during re-inspection is too costly.
          SetupEvents(false);
          // Re-inspect.
          InSight.GetInternalIsp().SendRunSingleRun(Expression, false, true);
          // Argument updates arrive while the event handlers are detached, so the view pulls them
          // here instead.
          mView.HandleArgUpdates();
          // Set events back to normal.
          SetupEvents(true);
        }
      }
      catch (SolmetorCommunicationException)
      {
        // ignore error; the user will see the result when s/he hits Apply or tries to exit the dialog
        SetupEvents(true);
      }
    }

    public void Initialize(
      SolmetorCellLocation currentCell,
      string expr,
      bool inDialog,
      string sensorName,
      bool SendRunSingleInit)
    {
      // Captured before Detach so the same sensor is used for the init call and for re-attaching
      // the editor.
      SolmetorInSight InSight = _editor.InSight;

      _editor.Detach();

      // Callers that pass false skip the init run; the editor is still re-attached below.
      if(SendRunSingleInit==true && InSight != null)
      {
      try
        {
          InSight.GetInternalIsp().SendRunSingleInit(currentCell, expr);
          mView.HandleArgUpdates();
        }
      catch (SolmetorCommunicationException)
        {
          // ignore error; the user will see this when s/he hits Apply or tries to exit the dialog
        }
      }
      _editor.Init(InSight, currentCell);
    }

    #region Properties
    public SolmetorInSight InSight
    {
      get
      {
        return _editor.InSight;
      }
      set
      {
        // Unhook from the old sensor before swapping, then hook onto the new one, so handlers
        // never stay attached to a sensor that was replaced.
        SetupEvents(false);
        _editor.InSight = value;
        SetupEvents(true);
      }
    }

    public SolmetorInSightDisplay Display
    {
      set
      {
        _display = value;
      }
      get
      {
        return _display;
      }
    }

    public SolmetorCellLocation CellLocation
    {
      get
      {
        return _editor.CellLocation;
      }
    }

    public string Expression
    {
      get
      {
        return _expression;
      }
      set
      {
        _expression = value;
      }
    }

    protected ICaliperEditor Editor
    {
      get
      {
        return _editor;
      }
    }
    #endregion

    #region Data Members
    private SolmetorInSightDisplay _display;

    readonly SolmetorCaliperEditor _editor;

    private string _expression; // used for inspections without a sensor

    /// <summary>
    /// -1 marks a width that no argument event has reported yet.
    /// </summary>
    private int _edgeWidth = -1;
    private int _regionWidth = -1;
    private EdgeMode _edgeMode = EdgeMode.Gradient;
    #endregion

    #region Event handlers
    /// <summary>
    /// Attaches or detaches the argument and expression handlers on the current sensor's ISP
    /// client; does nothing when there is no sensor.
    /// </summary>
    private void SetupEvents(bool connect)
    {
      // We're called every time the InSight is changed, so we don't really know
      // if the connection actually changed. In fact, we may be disconnecting
      // from a connected InSight or connecting to an unconnected InSight.
      if(_editor.InSight != null)
      {
        SolmetorIspClient ispIF = _editor.InSight.GetInternalIsp();

        if (connect)
        {
          ispIF.ArgFloat += new ArgFloatEventHandler(HandleArgFloat);
          ispIF.ArgInteger += new ArgIntegerEventHandler(HandleArgInteger);
          ispIF.Expression += new ExpressionEventHandler(HandleExpression);
        }
        else
        {
          ispIF.ArgFloat -= new ArgFloatEventHandler(HandleArgFloat);
          ispIF.ArgInteger -= new ArgIntegerEventHandler(HandleArgInteger);
          ispIF.Expression -= new ExpressionEventHandler(HandleExpression);
        }
      }
    }

    private void HandleArgInteger(object sender, ArgIntegerEventArgs e)
    {
      int row = e.IntegerArgument.Location.Row;

      // Row 10 carries the edge mode and row 17 the edge pair width; other rows are ignored.
      if (row == 10)
      {
        _edgeMode = (EdgeMode) e.IntegerArgument.Value;
      }
      else if (row == 17)
      {
        _edgeWidth = e.IntegerArgument.Value;
      }
    }

    private void HandleArgFloat(object sender, ArgFloatEventArgs e)
    {
      int row = e.FloatArgument.Location.Row;

      if (row == 7)
      {
        // Convert.ToInt32 rounds to the nearest integer, halves to even, so 12.5 becomes 12 and
        // 13.5 becomes 14.
        _regionWidth = Convert.ToInt32(e.FloatArgument.Value);
      }
    }

    private void HandleExpression(object sender, ExpressionEventArgs e)
    {
      _expression = e.Expression.Expression;
    }
    #endregion
  }
}
