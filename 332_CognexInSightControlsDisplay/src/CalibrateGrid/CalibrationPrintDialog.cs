/*
 * Shows a print preview of a calibration grid drawn by one owned grid printer, and lets the user
 * open page setup and print. A controller handed to Initialize pushes spacing, grid type and unit
 * through the view properties into the printer. Each of these setters re-renders the preview.
 * Closing the dialog calls the controller's Ok, and RaiseClosed lets callers fire the Closed
 * event.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;

using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Extensions;

using Resources = Cognex.InSight.Controls.Display.Resources.InSightDisplay;

namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
  internal partial class CalibrationPrintDialog : Dialog, ICalibrateGridPrintView, ICalibrateGridCommonView, UI.Behavior.IHaveLayoutConstraints
  {
    #region — Private Fields —

    private readonly SolmetorCalibratedGridPrinter mGridPrinter = new SolmetorCalibratedGridPrinter();

    // controller for this dialog
    private ICalibrateGridPrintViewController mController;

    #endregion

    #region — Constructors —

    public CalibrationPrintDialog()
    {
      // With no installed printers the constructor returns before InitializeComponent. No child
      // controls are then created, and the preview is never attached to the print document.
      if (PrinterSettings.InstalledPrinters.Count == 0) 
        return; 

      InitializeComponent();

      // This overrides the designer's AutoZoom = false, so the preview scales the page to fit the
      // control.
      printPreviewControl1.AutoZoom = true;
      printPreviewControl1.Document = mGridPrinter.PrintDocument;
    }
    #endregion

    #region — Protected Methods —

    protected override void Dispose(bool disposing)
    {
      // Drops the controller reference, then disposes the grid printer this dialog owns, then the
      // designer components.
      if (disposing)
      {
        mController = null;

        if (mGridPrinter != null)
          mGridPrinter.Dispose();

        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      base.OnClosing(e);

      // Ok is called whenever a controller is set, after base.OnClosing, regardless of whether a
      // handler set e.Cancel.
      if (mController != null)
        mController.Ok();
    }
    #endregion

    #region — ICalibrateGridPrintView Implementation —
    public void Initialize(ICalibrateGridPrintViewController controller)
    {
      this.mController = controller;
    }

    public void RaiseClosed()
    {
      // Raises Closed through the base handler. This call does not itself close the form.
      base.OnClosed(EventArgs.Empty);
    }

    public double GridSpacing
    {
      get { return mGridPrinter.Spacing; }
      set
      {
        mGridPrinter.Spacing = value;
        // InvalidatePreview makes the preview control regenerate its pages, so the new value shows
        // at once.
        printPreviewControl1.InvalidatePreview();
      }
    }

    public SolmetorCalibrateGridType GridType
    {
      get { return mGridPrinter.GridType; }
      set
      {
        mGridPrinter.GridType = value;
        printPreviewControl1.InvalidatePreview();
      }
    }

    public SolmetorCalibrateGridUnit GridUnit
    {
      get { return mGridPrinter.Unit; }
      set
      {
        mGridPrinter.Unit = value;
        printPreviewControl1.InvalidatePreview();
      }
    }
    #endregion

    #region — Event Handlers —

    private void btnPageSetup_Click(object sender, EventArgs e)
    {
      mGridPrinter.ShowPageSetupDialog(this);
      // The preview is regenerated after page setup so any changed paper size or margins appear in
      // it.
      printPreviewControl1.InvalidatePreview();
    }

    private void btnPrint_Click(object sender, EventArgs e)
    {
      mGridPrinter.ShowPrintDialog(this);
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    #endregion

    protected override SpecificDialogOptions GetDialogOptions()
    {
      // Enables minimize and maximize on this dialog.
      return new SpecificDialogOptions { AllowMinimizeAndMaximize = true };
    }
    #region — Interface IHaveLayoutConstraints —
    UI.Behavior.LayoutConstraints UI.Behavior.IHaveLayoutConstraints.GetLayoutConstraints()
    {
      // Asks the shared layout behavior to autosize this dialog's buttons.
      return new UI.Behavior.LayoutConstraints { ButtonsShouldAutosize = true };
    }
    #endregion
  }
}
