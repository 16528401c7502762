/*
 * Handles In-Sight button cells that are driven by writing a TelvarenEvent as the cell value. A
 * new event notifies listeners and then runs OnClick. OnClick either presses the In-Sight button
 * at the cell's location or, for train-font and OCRMax train-font buttons, opens a train-font
 * screen through ITelvarenTrainFontScreenService. While a screen is open, _cellEdited and
 * _trainFontService record it. CancelEditSession, hooked to the Disposed event of the edit view or
 * of the InSight system, cancels the open screen when that owner goes away.
 */
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View.Implementation;
using Cognex.InSight;
using Cognex.InSight.Cell;
using System;

namespace Cognex.Telvaren.InSight.CellContent
{
  internal class TelvarenInSightButtonContent : TelvarenInSightCellContent
  {
    private readonly static TelvarenStringFormat __defaultStringFormat = new TelvarenStringFormat(TelvarenHorizontalAlignment.Left, TelvarenVerticalAlignment.Bottom, TelvarenStringFormatFlags.Default);

    ITelvarenTrainFontScreenService _trainFontService;
    string _cellEdited;

    internal TelvarenInSightButtonContent(TelvarenInSightCell cell)
      : base(cell)
    {
    }

    public override string ToString()
    {
      if ((!IsTrainFontButton(SolmetorCellProperty.Value)) && (!IsTrainOCRMaxFontButton(SolmetorCellProperty.Value)))
        return base.ToString();
      else                   // Strip the enumeration value.
        return base.ToString().Substring(1);
    }
    protected override object ComputeValue()
    {
      return InternalGetValue();
    }

    protected override void InternalSetValue(object value)
    {
      var e = (TelvarenEvent)value;

      // Writing an event equal to the current value does nothing, so re-assigning the same event
      // does not click twice.
      if (Equals(e, InternalGetValue()))
        return;

      // Change listeners are notified before the click runs.
      OnValueChanged();
      OnClick(e.Sender, e.Args);
    }

    protected override bool CellTypeIsReadOnly
    {
      get { return false; }
    }

    public override Type PropertyType
    {
      get { return typeof(TelvarenEvent); }
    }

    SolmetorCellButton Result
    {
      get { return (SolmetorCellButton)(SolmetorCellProperty.Value); }
    }

    protected override TelvarenStringFormat DefaultStringFormat
    {
      get { return __defaultStringFormat; }
    }

    /// <summary>
    /// Runs when the hooked view or system is disposed. If a train-font screen is still open, it
    /// cancels it with Failure and clears both tracking fields. Errors from the cancel are
    /// swallowed. The content is disposed whether or not a screen was open.
    /// </summary>
    void CancelEditSession(object sender, EventArgs e)
    {
      if (_cellEdited is object)
      {
        try
        {
          _trainFontService.CancelScreen(_cellEdited, TelvarenDialogResult.Failure);
          _cellEdited = null;
          _trainFontService = null;
        }
        catch
        {
        }
      }
      Dispose();
      return;
    }

    public virtual void OnClick(object sender, System.EventArgs e)
    {
      try
      {
        // Clicks on a non-writable cell are silently ignored.
        if (IsWritable)
        {
          if (IsTrainFontButton(SolmetorCellProperty.Value) || IsTrainOCRMaxFontButton(SolmetorCellProperty.Value))
          {
            HandleTrainFontButton(sender);
          }
          else
            InSight.ClickButton(Result.Location);
        }
      }
      catch (System.Exception ex)
      {
        TelvarenTrace.TraceError("Exception while clicking an In-Sight button\n" + ex.ToString());
      }
    }

    void HandleTrainFontButton(object sender)
    {
      // A cell in error never opens the train-font screen.
      if (Cell.SolmetorCell.Error)
        return;

      var trainFontService = Cell.InSightSystem.GetService(typeof(ITelvarenTrainFontScreenService)) as ITelvarenTrainFontScreenService;
      // No screen opens when the service is missing or reports that showing screens is disabled.
      if (trainFontService == null || !trainFontService.ShowScreenEnabled)
        return;

      var parentView = sender as TelvarenView;
      // The edit service can only be found when the sender is a TelvarenView; any other sender
      // leaves edit null.
      var edit = parentView == null ? null : parentView.GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
      // When the edit service is itself a view, that view goes on standby and its disposal cancels
      // the screen. Otherwise the InSight system's disposal is hooked instead.
      if (edit is TelvarenView)
      {
        (edit as TelvarenView).Standby = true;
        (edit as TelvarenView).Disposed += CancelEditSession;
      }
      else
      {
        Cell.InSightSystem.Disposed += CancelEditSession;
      }
      _cellEdited = SolmetorCellProperty.Value.Location.ToString();
      _trainFontService = trainFontService;
      // The screen key is the cell location as text. The callback runs when the screen closes:
      // with a view sender it clears _cellEdited, then takes the view out of standby and unhooks
      // it. In every case it unhooks the system handler.
      trainFontService.ShowScreen(_cellEdited, result =>
      {
        if (parentView is object)
        {
          _cellEdited = null;
          if (edit is TelvarenView)
          {
            (edit as TelvarenView).Disposed -= CancelEditSession;
            (edit as TelvarenView).Standby = false;
          }
        }
        Cell.InSightSystem.Disposed -= CancelEditSession;
      });
    }
  }
}
