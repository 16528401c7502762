/*
 * Builds a Windows Forms editor for an N-point-to-N-point calibration tool, wiring designer-made
 * controls to the tool through property paths, change gates and a grid of point pairs. The
 * constructor creates the controls, then wires each area, then replaces placeholder texts with
 * localized strings. Every gate is kept in mGates, so a new subject retargets all of them and
 * disposal releases them together. The point grid is bound to a list wrapper that mirrors the
 * calibration's point pairs by index and follows the calibration's Changed events. Buttons set the
 * calibration image and run the calibration; the result tab shows the computed transform and the
 * RMS error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Internal;
using CalibFix = Cognex.VisionPro.CalibFix;

namespace Cognex.VisionPro.CalibFix
{ 
    /// <summary>
    /// Editor control for a CogCalibNPointToNPointTool subject; all tool access goes through the
    /// Subject property and the gates, so a missing subject leaves the controls disabled or blank.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(CogCalibNPointToNPointEditV2))]
    public class CogCalibNPointToNPointEditV2
      : CogToolEditControlBaseV2
    {
      #region Constructor

      /// <summary>
      /// The order matters: InitializeComponent creates every control the Initialize* helpers hook
      /// into, and LocalizeStrings runs last so it overwrites the designer's "~" placeholder texts.
      /// </summary>
      public CogCalibNPointToNPointEditV2()
      {
        InitializeComponent();

        // Each helper creates the gates it needs against the current Subject;
        // InitializeFromSubject later points those gates at whatever subject is assigned.
        InitializeLblControlState();
        InitializeGrdTrainPoints();
        InitializeCboDOFsToCompute();
        InitializeBtnGrabCalibrationImage();
        InitializeBtnComputeCalibration();
        InitializeInfoCalibrationInfo();
        InitializeBtnCalibratedXAxisRotation();
        InitializeCboCalibratedOriginSpace();
        InitializeCboCalibratedXAxisRotationSpace();
        InitializeCboSpaceToOutput();
        InitializeXfrmCalibrationResult();
        InitializeTxtResultRMSError();

        LocalizeStrings();
      }
      #endregion Constructor

      #region Public properties
      /// <summary>
      /// Hidden from the designer and from serialization, because the subject is assigned at run
      /// time.
      /// </summary>
      [
      Browsable(false),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
      ]
      public CogCalibNPointToNPointTool Subject
      {
        get
        {
          // The "as" cast yields null when the base holds a subject of another type, so callers
          // treat that the same as having no subject.
          return GetSubject() as CogCalibNPointToNPointTool;
        }
        set
        {
          SetSubject(value);
        }
      }
      #endregion Public properties

      #region Protected methods
      protected override void OnHelpClick()
      {
        ShowBrowsigatorHelp(@"CogCalibNPointToNPointEditV2",
          CogLocalizer.GetString(typeof(Cognex.VisionPro.CalibFix.Implementation.Resources.CogResourceKeys), "RkBrowsigatorCogCalibNPointToNPointEditV2"),
          @"ControlReference.chm", 
          @"Cognex.CalibNPointToNPoint.html"
          );
      }

      /// <summary>
      /// The base runs first so the new subject is in place before each gate is retargeted to it;
      /// gates created in the constructor were bound to the subject current at that time.
      /// </summary>
      protected override void InitializeFromSubject()
      {
        base.InitializeFromSubject();
        foreach (ICogGate gate in mGates)
        {
          gate.Subject = Subject;
        }
      }

      /// <summary>
      /// Forwards the in-use change to every handler in mSubjectInUseChangedDelegate; -1L has every
      /// bit set, so the args carry all state flags.
      /// </summary>
      protected override void SubjectInUseChanged()
      {
        base.SubjectInUseChanged();
        if (mSubjectInUseChangedDelegate != null)
          mSubjectInUseChangedDelegate(this, new CogChangedEventArgs(-1L));
      }

      /// <summary>
      /// Disposes only when called from Dispose(): each gate, both selector bindings, and the
      /// wrapper, whose Dispose unhooks it from the calibration's Changed event so the old
      /// calibration stops calling into this control.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
        if (disposing)
        {
          foreach (ICogGate gate in mGates)
            ((IDisposable)gate).Dispose();
          if (mRawCalibratedPointsSelectorBinding != null)
            mRawCalibratedPointsSelectorBinding.Dispose(true, true);
          if (mUncalibratedPointsSelectorBinding != null)
            mUncalibratedPointsSelectorBinding.Dispose(true, true);
          if (mCalibPointsWrapper != null)
            ((IDisposable)mCalibPointsWrapper).Dispose();
          if (components != null)
            components.Dispose();
        }
        base.Dispose(disposing);
      }

      #endregion Protected methods

      #region Private properties

      /// <summary>
      /// Null when there is no subject, so every handler can test one value instead of checking
      /// Subject and Calibration separately.
      /// </summary>
      private CogCalibNPointToNPoint Calibration
      {
        get
        {
          if (Subject == null)
            return null;
          return Subject.Calibration;
        }
      }

      /// <summary>
      /// Same null rule as Calibration, for the tool's run parameters.
      /// </summary>
      private CogCalibNPointToNPointRunParams RunParams
      {
        get
        {
          if (Subject == null)
            return null;
          return Subject.RunParams;
        }
      }

      #endregion Private properties

      /// <summary>
      /// Called internally to add control state changed handler.
      /// </summary>
      private void InitializeLblControlState()
      {
        // The gate watches both the Calibration object and its Calibrated flag, so the label
        // updates when the calibration is replaced as well as when it becomes calibrated or
        // uncalibrated.
        ICogGate controlStateChangedGate = CreateGate("Calibration", "Calibration.Calibrated");
        controlStateChangedGate.Changed += new CogChangedEventHandler(controlStateChanged_Changed);
      }

      /// <summary>
      /// Red with one text when there is no calibration or it is not calibrated, dark green with
      /// the other text when calibrated; with no subject only the color is reset to black and the
      /// text stays as it was.
      /// </summary>
      private void controlStateChanged_Changed(object sender, CogChangedEventArgs e)
      {
        AssertSafe();
        // Update the control's feedback to the user on what it means when there is a subject and when there is not.
        if (Subject == null)
        {
          lblControlState.ForeColor = Color.Black;
        }
        else if (Calibration == null)
        {
          lblControlState.Text = LocalizeString("RkCalibNPoint1084");
          lblControlState.ForeColor = Color.Red;
        }
        else if (Calibration.Calibrated)
        {
          lblControlState.Text = LocalizeString("RkCalibNPoint1083");
          lblControlState.ForeColor = Color.DarkGreen;
        }
        else
        {
          lblControlState.Text = LocalizeString("RkCalibNPoint1084");
          lblControlState.ForeColor = Color.Red;
        }
      }

      /// <summary>
      /// Called internally to initialize the calibration point pair editing grid.
      /// </summary>
      private void InitializeGrdTrainPoints()
      {
        // Overrides the grid's add button: a zero pair is added through the subject, the
        // calibration's Changed event makes the wrapper append a list item and the grid a row, and
        // that new last row is then selected and scrolled into view.
        grdTrainPoints.ToolStripItemAddClicked += delegate(object sender, CancelEventArgs ceaEvent)
        {
          mCalibPointsWrapper.AddNewItem();
          DataGridView trainPointsView = grdTrainPoints.DataGridView;
          // Rows.Count - 1 is the row just created, since the wrapper appends new pairs at the
          // end; for example with 3 pairs the new row has index 3.
          DataGridViewRow row = trainPointsView.Rows[trainPointsView.Rows.Count - 1];
          row.Selected = true;
          if (!row.Displayed)
            trainPointsView.FirstDisplayedScrollingRowIndex = row.Index;

          // Cancels the grid's own handling of the click, because the pair was already added
          // through the subject above.
          ceaEvent.Cancel = true;
        };

        // Rows follow the subject's point order, so move buttons are hidden; reordering is never
        // offered by this grid.
        grdTrainPoints.MoveDownButtonVisible = false;
        grdTrainPoints.MoveUpButtonVisible = false;
        grdTrainPoints.ShowElectricIndicators = false;
        grdTrainPoints.EnableDelegateQueuing = false;

        // Read-only row number column; RefreshNColumn fills it, so it is not bound to any path of
        // the pair item.
        DataGridViewColumn numberColumn = new DataGridViewTextBoxColumn()
        {
          HeaderText = LocalizeString("RkCalibNPointN"),
          ToolTipText = "",
          ReadOnly = true,
          Width = 20,
          ValueType = typeof(Int32),
          SortMode = DataGridViewColumnSortMode.NotSortable,
        };
        numberColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        numberColumn.CellTemplate.Style.BackColor = SystemColors.Control;
        numberColumn.CellTemplate.Style.SelectionBackColor = SystemColors.Control;
        numberColumn.CellTemplate.Style.SelectionForeColor = SystemColors.ControlText;
        // Frozen so the row number stays visible when the coordinate columns scroll sideways.
        numberColumn.Frozen = true;

        // Each column's Path names a property of CogCalibPointsPair, which reads and writes one
        // coordinate of the pair at that row's index.
        CogGridViewCogNumericUpDownColumn[] pixelColumn =
          new CogGridViewCogNumericUpDownColumn[]
          {
            new CogGridViewCogNumericUpDownColumn()
            {
              HeaderText = LocalizeString("RkCalibNPointUncalibratedX"),
              ToolTipText = "",
              Path = "UncalibratedPointX"
            },
            new CogGridViewCogNumericUpDownColumn()
            {
              HeaderText = LocalizeString("RkCalibNPointUncalibratedY"),
              ToolTipText = "",
              Path = "UncalibratedPointY"
            },
            new CogGridViewCogNumericUpDownColumn()
            {
              HeaderText = LocalizeString("RkCalibNPointRawCalibratedX"),
              ToolTipText = "",
              Path = "RawCalibratedPointX"
            },
            new CogGridViewCogNumericUpDownColumn()
            {
              HeaderText = LocalizeString("RkCalibNPointRawCalibratedY"),
              ToolTipText = "",
              Path = "RawCalibratedPointY"
            }
          };
        foreach (CogGridViewCogNumericUpDownColumn column in pixelColumn)
        {
          column.ValueType = typeof(Double);
          // AlwaysEnabled keeps the coordinate cells editable even while the subject is in use.
          column.SubjectInUseMode = CogSubjectInUseModeConstants.AlwaysEnabled;
          column.SortMode = DataGridViewColumnSortMode.NotSortable;
          column.HeaderCell.Style.WrapMode = DataGridViewTriState.False;
          column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
          column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        DataGridView gridView = grdTrainPoints.DataGridView;
        gridView.RowHeadersVisible = false;
        gridView.MultiSelect = false;
        gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        gridView.ShowCellToolTips = false;
        gridView.RowTemplate.Height = 18;
        gridView.RowTemplate.Resizable = DataGridViewTriState.False;
        // Column 0 must be the number column: RefreshNColumn writes Cells[0] and the column sizing
        // in CogCalibPointsGrid starts at index 1.
        gridView.Columns.Add(numberColumn);
        gridView.Columns.Add(pixelColumn[0]);
        gridView.Columns.Add(pixelColumn[1]);
        gridView.Columns.Add(pixelColumn[2]);
        gridView.Columns.Add(pixelColumn[3]);

        // Rebuilds the grid's list whenever the Calibration object changes; with no calibration
        // the grid gets a null subject and shows no rows.
        ICogGate calibrationGate = CreateGate("Calibration");
        calibrationGate.Changed += delegate(object sender, CogChangedEventArgs e)
        {
          AssertSafe();
          // The old wrapper is unhooked first so the previous calibration's Changed events no
          // longer update rows for the new one.
          if (mCalibPointsWrapper != null)
            mCalibPointsWrapper.UnhookChangedEvent();
          mCalibPointsWrapper =
            Calibration != null
              ? new CogCalibPointsWrapper(Calibration, gridView)
              : null;
          grdTrainPoints.SetSubjectAndInitialize(mCalibPointsWrapper);
        };
        // Row numbers are rewritten after any add or remove because every row after the change
        // point shifts index.
        gridView.RowsAdded += CogGridView_RowsAdded;
        gridView.RowsRemoved += CogGridView_RowsRemoved;

        // Each binding ties the grid's row selection to the graphics collection at its path
        // through ID selector adapters, one for the raw calibrated points and one for the
        // uncalibrated points.
        mRawCalibratedPointsSelectorBinding =
          new CogSelectorBinding(
            new CogGraphicCollectionToIDSelectorAdapter(this, "Current.CalibrationImage.RawCalibratedPoints"),
            new CogDataGridViewToIDSelectorAdapter(gridView));
        mUncalibratedPointsSelectorBinding =
          new CogSelectorBinding(
            new CogGraphicCollectionToIDSelectorAdapter(this, "Current.CalibrationImage.UncalibratedPoints"),
            new CogDataGridViewToIDSelectorAdapter(gridView));

        RegisterComponent(grdTrainPoints, false, false);
      }
      private void CogGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
      {
        RefreshNColumn();
      }
      private void CogGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
      {
        RefreshNColumn();
      }
      /// <summary>
      /// Writes each row's zero-based index into the number column; for example after removing the
      /// middle of three rows the remaining rows show 0 and 1.
      /// </summary>
      private void RefreshNColumn()
      {
        foreach (DataGridViewRow dataGridViewRow in grdTrainPoints.DataGridView.Rows)
          dataGridViewRow.Cells[0].Value = dataGridViewRow.Index;
      }

      /// <summary>
      /// Called internally to initialize the "degrees of freedom to compute" combo box.
      /// </summary>
      private void InitializeCboDOFsToCompute()
      {
        // Maps each of the eight DOF values to its localized text and stores the map in the combo
        // box's Tag.
        Hashtable table = new Hashtable();
        table[CogNPointToNPointDOFConstants.Rigid] = LocalizeString("RkCalibNPoint1085");
        table[CogNPointToNPointDOFConstants.Translation] = LocalizeString("RkCalibNPoint1086");
        table[CogNPointToNPointDOFConstants.Scale] = LocalizeString("RkCalibNPoint1087");
        table[CogNPointToNPointDOFConstants.ScalePlusMirroring] = LocalizeString("RkCalibNPoint1088");
        table[CogNPointToNPointDOFConstants.NonSquareScaling] = LocalizeString("RkCalibNPoint1076");
        table[CogNPointToNPointDOFConstants.NonSquareScalingPlusShear] = LocalizeString("RkCalibNPoint1077");
        table[CogNPointToNPointDOFConstants.NonLinear] = LocalizeString("RkCalibNPoint1078");
        table[CogNPointToNPointDOFConstants.PerspectiveLinear] = LocalizeString("RkCalibNPoint1079");
        cboDOFsToCompute.Tag = table;
      }

      /// <summary>
      /// Called internally to initialize the grab calibration image button.
      /// </summary>
      private void InitializeBtnGrabCalibrationImage()
      {
        // The gate tracks the tool's InputImage and the delegate tracks in-use changes, so the
        // button state is recomputed from both sources.
        ICogGate inputImageGate = CreateGate("InputImage");
        inputImageGate.Changed += btnGrabCalibrationImage_UpdateEnabled;
        mSubjectInUseChangedDelegate += btnGrabCalibrationImage_UpdateEnabled;

        btnGrabCalibrationImage.Click += btnGrabCalibrationImage_Click;
      }
      private void btnGrabCalibrationImage_UpdateEnabled(object sender, CogChangedEventArgs e)
      {
        // Enabled only when the tool is not in use, a subject exists and it has an input image;
        // the event arguments are not used.
        btnGrabCalibrationImage.Enabled = !SubjectInUse && Subject != null && Subject.InputImage != null;
      }
      private void btnGrabCalibrationImage_Click(object sender, EventArgs e)
      {
        AssertSafe();
        // Assigns the tool's current input image as its calibration image; the button's enabled
        // rule keeps this from running without a subject.
        Subject.CalibrationImage = Subject.InputImage;
      }

      /// <summary>
      /// Called internally to initialize the compute calibration button.
      /// </summary>
      private void InitializeBtnComputeCalibration()
      {
        // Recomputes the enabled state of both compute buttons whenever Calibration or RunParams
        // changes.
        ICogGate trainGate = CreateGate("Calibration", "RunParams");
        trainGate.Changed += btnComputeCalibration_UpdateEnabled;
        mSubjectInUseChangedDelegate += btnComputeCalibration_UpdateEnabled;

        btnComputeCalibration.Click += btnComputeCalibration_Click;
        // Both compute buttons, one on the settings page and one on the origin page, share one
        // click handler and one enabled rule.
        btnComputeCalibration1.Click += btnComputeCalibration_Click;
      }
      private void btnComputeCalibration_UpdateEnabled(object sender, CogChangedEventArgs e)
      {
        btnComputeCalibration.Enabled = !SubjectInUse && Calibration != null && RunParams != null;
        btnComputeCalibration1.Enabled = !SubjectInUse && Calibration != null && RunParams != null;
      }
      private void btnComputeCalibration_Click(object sender, EventArgs e)
      {
        AssertSafe();
        if (Calibration != null)
        {
          // The wait cursor is disposed by the using block even when Calibrate throws.
          using (CogWaitCursor waitCursor = new CogWaitCursor())
          {
            try
            {
              Calibration.Calibrate();
            }
            catch (Exception exception)
            {
              // Any failure is shown with its message under a localized caption and then
              // swallowed, so the editor stays open and the calibration keeps whatever state
              // Calibrate left.
              MessageBox.Show(exception.Message, LocalizeString("RkCalibNPointCalibrationError"));
            }
          }
        }
      }

      /// <summary>
      /// Called internally to initialize the calibration information label.
      /// </summary>
      private void InitializeInfoCalibrationInfo()
      {
        ICogGate calibratedGate = CreateGate("Calibration.Calibrated");
        // Rebuilt each time the Calibrated flag changes; with no calibration the info box is
        // cleared to an empty string.
        calibratedGate.Changed += delegate(object sender, CogChangedEventArgs e)
        {
          AssertSafe();
          string calibrationInfo = "";
          if (Calibration != null)
            calibrationInfo = ConsolidateStringCollection(Calibration.GetInfoStrings());
          infoCalibrationInfo.Text = calibrationInfo;
        };
      }

      /// <summary>
      /// Called internally to initialize the calibrated x axis rotation button.
      /// </summary>
      private void InitializeBtnCalibratedXAxisRotation()
      {
        // Pairs the degree/radian button with the rotation numeric control it acts on.
        btnCalibratedXAxisRotation.NumericControl = numCalibratedXAxisRotation;
      }

      /// <summary>
      /// Called internally to initialize the calibrated origin space combo box.
      /// </summary>
      private void InitializeCboCalibratedOriginSpace()
      {
        // Same two entries as the rotation space table, built as a separate Hashtable so each
        // combo box owns its own map.
        Hashtable calibratedOriginSpaceTable = new Hashtable();
        calibratedOriginSpaceTable[CogCalibNPointAdjustmentSpaceConstants.Calibrated] = LocalizeString("RkCalibNPoint1075");
        calibratedOriginSpaceTable[CogCalibNPointAdjustmentSpaceConstants.UncalibratedRaw] = LocalizeString("RkCalibNPoint1081");
        cboCalibratedOriginSpace.Tag = calibratedOriginSpaceTable;
      }

      /// <summary>
      /// Called internally to initialize the calibrated x axis rotation space combo box.
      /// </summary>
      private void InitializeCboCalibratedXAxisRotationSpace()
      {
        Hashtable calibratedXAxisRotationSpaceTable = new Hashtable();
        calibratedXAxisRotationSpaceTable[CogCalibNPointAdjustmentSpaceConstants.Calibrated] = LocalizeString("RkCalibNPoint1075");
        calibratedXAxisRotationSpaceTable[CogCalibNPointAdjustmentSpaceConstants.UncalibratedRaw] = LocalizeString("RkCalibNPoint1081");
        cboCalibratedXAxisRotationSpace.Tag = calibratedXAxisRotationSpaceTable;
      }

      /// <summary>
      /// Called internally to initialize the space to output combo box.
      /// </summary>
      private void InitializeCboSpaceToOutput()
      {
        // Uses the space-to-output enum rather than the adjustment-space enum, and a different
        // text for the raw uncalibrated entry than the two space tables above.
        Hashtable spaceToOutputTable = new Hashtable();
        spaceToOutputTable[CogCalibSpaceToOutputConstants.UncalibratedRaw] = LocalizeString("RkCalibNPoint1074");
        spaceToOutputTable[CogCalibSpaceToOutputConstants.Calibrated] = LocalizeString("RkCalibNPoint1075");
        cboSpaceToOutput.Tag = spaceToOutputTable;
      }

      /// <summary>
      /// Called internally to initialize calibration transform XfrmCalibrationResult.
      /// </summary>
      private void InitializeXfrmCalibrationResult()
      {
        RegisterComponent(xfrmCalibrationResult);
        // The path ends in a method call, so the transform editor shows the transform that method
        // returns; the designer also marks this editor read-only.
        RegisterSubcontrolPath(xfrmCalibrationResult, "Calibration.GetComputedUncalibratedFromCalibratedTransform()");
      }

      /// <summary>
      /// Called internally to initialize calibration results RMS text box txtResultRMSError.
      /// </summary>
      private void InitializeTxtResultRMSError()
      {
        // Every value shown in the RMS error box passes through DoubleToStringFormatter, which
        // gives six significant digits.
        mPropertyProvider.SetControlValueConverter(
          txtResultRMSError, new DoubleToStringFormatter());
        ICogGate calibratedGate = CreateGate("Calibration.Calibrated");
        calibratedGate.Changed += delegate(object sender, CogChangedEventArgs e)
        {
          // Disabled when there is no calibration or it is not calibrated, so an RMS value is
          // shown as live only for a computed calibration; the back color is then set to the
          // provider's default color.
          mPropertyProvider.SetForceDisabled(txtResultRMSError, Calibration == null || !Calibration.Calibrated);
          txtResultRMSError.BackColor = CogToolPropertyProvider.DefaultBackColor;
        };
      }

      /// <summary>
      /// Creates a gate on the given subject paths and keeps it for subject updates.
      /// </summary>
      private ICogGate CreateGate(params string[] path)
      {
        AssertSafe();
        // The gate starts on the current Subject, which may be null during construction; keeping
        // it in mGates is what lets InitializeFromSubject retarget it and Dispose release it.
        ICogGate gate = new CogGate(this, Subject, path);
        mGates.Add(gate);
        return gate;
      }

      /// <summary>
      /// Looks the key up in the resource key type of this assembly; static, so it can be used
      /// before any subject exists.
      /// </summary>
      private static string LocalizeString(string key)
      {
        return CogLocalizer.GetString(typeof(Cognex.VisionPro.CalibFix.Implementation.Resources.CogResourceKeys), key);
      }

      /// <summary>
      /// Several controls share a key, for example both compute buttons, and each label shares its
      /// tooltip with the control beside it.
      /// </summary>
      private void LocalizeStrings()
      {
        tpgSettings.Text = LocalizeString("RkCalibNPoint1001");
        tpgOrigin.Text = LocalizeString("RkCalibNPoint1089");
        tpgSettings2.Text = LocalizeString("RkCalibNPoint1002");
        tpgGraphics.Text = LocalizeString("RkGraphicsTab");
        tpgResult.Text = LocalizeString("RkCalibNPoint1004");
        lblDOFsToCompute.Text = LocalizeString("RkCalibNPoint1005");
        btnGrabCalibrationImage.Text = LocalizeString("RkCalibNPoint1007");
        btnComputeCalibration.Text = LocalizeString("RkCalibNPoint1009");
        lblCalibrationInfo.Text = LocalizeString("RkCalibNPoint1090");
        btnComputeCalibration1.Text = LocalizeString("RkCalibNPoint1009");
        grpCalibrationOrigin.Text = LocalizeString("RkCalibNPoint1011");
        lblCalibratedXAxisRotationSpace.Text = LocalizeString("RkCalibNPoint1012");
        lblCalibratedOriginSpace.Text = LocalizeString("RkCalibNPoint1013");
        chkSwapCalibratedHandedness.Text = LocalizeString("RkCalibNPoint1014");
        lblRotation.Text = LocalizeString("RkCalibNPoint1015");
        lblOriginY.Text = LocalizeString("RkCalibNPoint1017");
        lblOriginX.Text = LocalizeString("RkCalibNPoint1019");
        lblSpaceToOutput.Text = LocalizeString("RkSpaceToOutput");
        grpCalibration.Text = LocalizeString("RkCalibNPoint1023");
        chkCalibrationUncalibratedAxes.Text = LocalizeString("RkCalibNPoint1024");
        chkCalibrationUncalibratedPoints.Text = LocalizeString("RkCalibNPoint1025");
        chkCalibrationRawCalibratedAxes.Text = LocalizeString("RkCalibNPoint1026");
        chkCalibrationCalibratedPoints.Text = LocalizeString("RkCalibNPoint1027");
        chkCalibrationCalibratedAxes.Text = LocalizeString("RkCalibNPoint1028");
        grpLastRunGraphics.Text = LocalizeString("RkGrTabDiagnostic");
        chkLastRunDiagCalibratedAxes.Text = LocalizeString("RkCalibNPoint1028");
        chkLastRunDiagUncalibratedAxes.Text = LocalizeString("RkCalibNPoint1024");
        grpInputGraphics.Text = LocalizeString("RkCalibNPoint1032");
        chkCurrentUncalibratedAxes.Text = LocalizeString("RkCalibNPoint1024");
        chkCurrentCalibratedAxes.Text = LocalizeString("RkCalibNPoint1028");
        grpTransform.Text = LocalizeString("RkCalibNPoint1035");
        lblRMSError.Text = LocalizeString("RkCalibNPoint1053");
        lblPointPairs.Text = LocalizeString("RkCalibNPoint1050");
        lblSpaceName.Text = LocalizeString("RkCalibNPoint1051");

        // Tooltips go through mToolTips, so they are set once here and not rebound when the
        // subject changes.
        mToolTips.SetToolTip(lblCalibrationInfo, LocalizeString("RkCalibNPoint1091"));
        mToolTips.SetToolTip(infoCalibrationInfo, LocalizeString("RkCalibNPoint1091"));
        mToolTips.SetToolTip(numCalibratedXAxisRotation, LocalizeString("RkCalibNPoint1016"));
        mToolTips.SetToolTip(numCalibratedOriginX, LocalizeString("RkCalibNPoint1020"));
        mToolTips.SetToolTip(numCalibratedOriginY, LocalizeString("RkCalibNPoint1018"));
        mToolTips.SetToolTip(lblSpaceToOutput, LocalizeString("RkCalibNPoint1061"));
        mToolTips.SetToolTip(cboSpaceToOutput, LocalizeString("RkCalibNPoint1061"));
        mToolTips.SetToolTip(lblCalibratedOriginSpace, LocalizeString("RkCalibNPoint1058"));
        mToolTips.SetToolTip(cboCalibratedOriginSpace, LocalizeString("RkCalibNPoint1058"));
        mToolTips.SetToolTip(lblCalibratedXAxisRotationSpace, LocalizeString("RkCalibNPoint1059"));
        mToolTips.SetToolTip(cboCalibratedXAxisRotationSpace, LocalizeString("RkCalibNPoint1059"));
        mToolTips.SetToolTip(chkSwapCalibratedHandedness, LocalizeString("RkCalibNPoint1060"));
        mToolTips.SetToolTip(chkCalibrationUncalibratedAxes, LocalizeString("RkCalibNPoint1062"));
        mToolTips.SetToolTip(chkCalibrationUncalibratedPoints, LocalizeString("RkCalibNPoint1063"));
        mToolTips.SetToolTip(chkCalibrationRawCalibratedAxes, LocalizeString("RkCalibNPoint1064"));
        mToolTips.SetToolTip(chkCalibrationCalibratedPoints, LocalizeString("RkCalibNPoint1065"));
        mToolTips.SetToolTip(chkCalibrationCalibratedAxes, LocalizeString("RkCalibNPoint1066"));
        mToolTips.SetToolTip(chkLastRunDiagCalibratedAxes, LocalizeString("RkCalibNPoint1067"));
        mToolTips.SetToolTip(chkLastRunDiagUncalibratedAxes, LocalizeString("RkCalibNPoint1068"));
        mToolTips.SetToolTip(chkCurrentUncalibratedAxes, LocalizeString("RkCalibNPoint1069"));
        mToolTips.SetToolTip(chkCurrentCalibratedAxes, LocalizeString("RkCalibNPoint1070"));
        mToolTips.SetToolTip(lblDOFsToCompute, LocalizeString("RkCalibNPoint1071"));
        mToolTips.SetToolTip(cboDOFsToCompute, LocalizeString("RkCalibNPoint1071"));
        mToolTips.SetToolTip(btnGrabCalibrationImage, LocalizeString("RkCalibNPoint1008"));
        mToolTips.SetToolTip(btnComputeCalibration, LocalizeString("RkCalibNPoint1010"));
        mToolTips.SetToolTip(btnComputeCalibration1, LocalizeString("RkCalibNPoint1010"));
        mToolTips.SetToolTip(txtSpaceName, LocalizeString("RkCalibNPoint1022"));
        mToolTips.SetToolTip(lblSpaceName, LocalizeString("RkCalibNPoint1022"));
        mToolTips.SetToolTip(lblRotation, LocalizeString("RkCalibNPoint1016"));
        mToolTips.SetToolTip(lblOriginX, LocalizeString("RkCalibNPoint1020"));
        mToolTips.SetToolTip(lblOriginY, LocalizeString("RkCalibNPoint1018"));
        mToolTips.SetToolTip(lblRMSError, LocalizeString("RkCalibNPointRMSErrorTip"));
        mToolTips.SetToolTip(txtResultRMSError, LocalizeString("RkCalibNPointRMSErrorTip"));
      }

      /// <summary>
      /// Joins the strings of the collection, one per line.
      /// </summary>
      private static string ConsolidateStringCollection(CogStringCollection cogStringCollection)
      {
        // An empty collection gives an empty string; otherwise the items are joined with
        // Environment.NewLine, for example "a", "b", "c" becomes "a", newline, "b", newline, "c"
        // with no trailing newline.
        if (cogStringCollection.Count > 0)
        {
          string result = cogStringCollection[0];
          for (int i = 1; i < cogStringCollection.Count; i++)
            result = string.Format("{0}{1}{2}", result, Environment.NewLine, cogStringCollection[i]);
          return result;
        }
        return "";
      }

      #region Private fields

      /// <summary>
      /// Multicast handler list for in-use changes; the two button enabled-state methods add
      /// themselves here during construction.
      /// </summary>
      private CogChangedEventHandler mSubjectInUseChangedDelegate;
      /// <summary>
      /// Created once in InitializeGrdTrainPoints and disposed in Dispose; these two bindings are
      /// not rebuilt on subject change.
      /// </summary>
      private CogSelectorBinding mRawCalibratedPointsSelectorBinding;
      private CogSelectorBinding mUncalibratedPointsSelectorBinding;
      /// <summary>
      /// List shown by the point grid; replaced whenever the Calibration object changes and null
      /// when there is none.
      /// </summary>
      private CogCalibPointsWrapper mCalibPointsWrapper;
      /// <summary>
      /// Every gate created through CreateGate, for retargeting on subject change and disposal.
      /// </summary>
      private readonly List<ICogGate> mGates = new List<ICogGate>();

      private IContainer components;
      private Label lblRMSError;
      private GroupBox grpTransform;
      private CheckBox chkCurrentCalibratedAxes;
      private CheckBox chkCurrentUncalibratedAxes;
      private GroupBox grpInputGraphics;
      private CheckBox chkLastRunDiagUncalibratedAxes;
      private CheckBox chkLastRunDiagCalibratedAxes;
      private GroupBox grpLastRunGraphics;
      private CheckBox chkCalibrationCalibratedAxes;
      private CheckBox chkCalibrationCalibratedPoints;
      private CheckBox chkCalibrationRawCalibratedAxes;
      private CheckBox chkCalibrationUncalibratedPoints;
      private CheckBox chkCalibrationUncalibratedAxes;
      private GroupBox grpCalibration;
      private Label lblSpaceName;
      private ComboBox cboSpaceToOutput;
      private Label lblSpaceToOutput;
      private TextBox txtSpaceName;
      private Label lblRotation;
      private Label lblOriginY;
      private Label lblOriginX;
      private CogNumericUpDown numCalibratedOriginX;
      private CogNumericUpDown numCalibratedOriginY;
      private CheckBox chkSwapCalibratedHandedness;
      private CogNumericUpDown numCalibratedXAxisRotation;
      private ComboBox cboCalibratedOriginSpace;
      private Label lblCalibratedOriginSpace;
      private ComboBox cboCalibratedXAxisRotationSpace;
      private Label lblCalibratedXAxisRotationSpace;
      private GroupBox grpCalibrationOrigin;
      private Label lblPointPairs;
      private ComboBox cboDOFsToCompute;
      private Label lblDOFsToCompute;
      private Button btnGrabCalibrationImage;
      private Button btnComputeCalibration;
      private TabPage tpgOrigin;
      private TabPage tpgSettings2;
      private TabPage tpgGraphics;
      private TabPage tpgResult;
      private CogCalibPointsGrid grdTrainPoints;
      private CogDegRadButton btnCalibratedXAxisRotation;
      private TextBox txtResultRMSError;
      private CogTransform2DLinearEditV2 xfrmCalibrationResult;
      private Panel pnlCalibrationInfo;
      private CogInfoBox infoCalibrationInfo;
      private Label lblCalibrationInfo;
      private Button btnComputeCalibration1;

      #endregion Private fields

      #region Component Designer generated code

      /// <summary>
      /// Designer layout: creates the controls, places them on the tab pages, binds many of them to
      /// subject paths through mPropertyProvider, and moves the four added pages and the settings
      /// page to the front of the tab control's child order.
      /// </summary>
      private void InitializeComponent()
      {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(CogCalibNPointToNPointEditV2));
        tpgOrigin = new TabPage();
        grpCalibrationOrigin = new GroupBox();
        btnCalibratedXAxisRotation = new CogDegRadButton();
        lblRotation = new Label();
        lblOriginY = new Label();
        lblOriginX = new Label();
        numCalibratedOriginX = new CogNumericUpDown();
        numCalibratedOriginY = new CogNumericUpDown();
        chkSwapCalibratedHandedness = new CheckBox();
        numCalibratedXAxisRotation = new CogNumericUpDown();
        lblCalibratedOriginSpace = new Label();
        cboCalibratedOriginSpace = new ComboBox();
        lblCalibratedXAxisRotationSpace = new Label();
        cboCalibratedXAxisRotationSpace = new ComboBox();
        btnComputeCalibration1 = new Button();
        tpgSettings2 = new TabPage();
        lblSpaceName = new Label();
        lblSpaceToOutput = new Label();
        cboSpaceToOutput = new ComboBox();
        txtSpaceName = new TextBox();
        tpgGraphics = new TabPage();
        grpInputGraphics = new GroupBox();
        chkCurrentCalibratedAxes = new CheckBox();
        chkCurrentUncalibratedAxes = new CheckBox();
        grpLastRunGraphics = new GroupBox();
        chkLastRunDiagUncalibratedAxes = new CheckBox();
        chkLastRunDiagCalibratedAxes = new CheckBox();
        grpCalibration = new GroupBox();
        chkCalibrationCalibratedAxes = new CheckBox();
        chkCalibrationCalibratedPoints = new CheckBox();
        chkCalibrationRawCalibratedAxes = new CheckBox();
        chkCalibrationUncalibratedPoints = new CheckBox();
        chkCalibrationUncalibratedAxes = new CheckBox();
        tpgResult = new TabPage();
        txtResultRMSError = new TextBox();
        lblRMSError = new Label();
        grpTransform = new GroupBox();
        xfrmCalibrationResult = new CogTransform2DLinearEditV2();
        btnComputeCalibration = new Button();
        btnGrabCalibrationImage = new Button();
        lblDOFsToCompute = new Label();
        cboDOFsToCompute = new ComboBox();
        lblPointPairs = new Label();
        grdTrainPoints = new CogCalibPointsGrid();
        pnlCalibrationInfo = new Panel();
        infoCalibrationInfo = new CogInfoBox();
        lblCalibrationInfo = new Label();
        ((ISupportInitialize)(sbpIcon)).BeginInit();
        ((ISupportInitialize)(sbpStatusCode)).BeginInit();
        ((ISupportInitialize)(sbpStatusMessage)).BeginInit();
        ((ISupportInitialize)(sbpProcessingTime)).BeginInit();
        ((ISupportInitialize)(sbpTotalTime)).BeginInit();
        tabControl.SuspendLayout();
        tpgSettings.SuspendLayout();
        ((ISupportInitialize)(mainSplitContainer)).BeginInit();
        mainSplitContainer.Panel1.SuspendLayout();
        mainSplitContainer.Panel2.SuspendLayout();
        mainSplitContainer.SuspendLayout();
        tpgOrigin.SuspendLayout();
        grpCalibrationOrigin.SuspendLayout();
        tpgSettings2.SuspendLayout();
        tpgGraphics.SuspendLayout();
        grpInputGraphics.SuspendLayout();
        grpLastRunGraphics.SuspendLayout();
        grpCalibration.SuspendLayout();
        tpgResult.SuspendLayout();
        grpTransform.SuspendLayout();
        pnlCalibrationInfo.SuspendLayout();
        ((ISupportInitialize)(this)).BeginInit();
        SuspendLayout();
        // 
        // sbrStatus
        // 
        sbrStatus.Location = new Point(0, 411);
        sbrStatus.Size = new Size(748, 17);
        // 
        // tbrButtons
        // 
        tbrButtons.Size = new Size(748, 28);
        // 
        // sbpStatusMessage
        // 
        sbpStatusMessage.Width = 501;
        // 
        // imlButtons
        // 
        imlButtons.ImageStream = ((ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
        imlButtons.Images.SetKeyName(0, "");
        imlButtons.Images.SetKeyName(1, "");
        imlButtons.Images.SetKeyName(2, "");
        imlButtons.Images.SetKeyName(3, "");
        imlButtons.Images.SetKeyName(4, "");
        imlButtons.Images.SetKeyName(5, "");
        imlButtons.Images.SetKeyName(6, "");
        imlButtons.Images.SetKeyName(7, "");
        imlButtons.Images.SetKeyName(8, "");
        imlButtons.Images.SetKeyName(9, "");
        imlButtons.Images.SetKeyName(10, "");
        // 
        // tbbSave
        // 
        tbbSave.Enabled = true;
        // 
        // tbbSaveAs
        // 
        tbbSaveAs.Enabled = true;
        // 
        // sbpProcessingTime
        // 
        sbpProcessingTime.Text = "";
        // 
        // sbpTotalTime
        // 
        sbpTotalTime.Text = "";
        // 
        // mCogRecordsDisplay
        // 
        mCogRecordsDisplay.Size = new Size(255, 383);
        // 
        // tabControl
        // 
        tabControl.Controls.Add(tpgOrigin);
        tabControl.Controls.Add(tpgSettings2);
        tabControl.Controls.Add(tpgGraphics);
        tabControl.Controls.Add(tpgResult);
        tabControl.Size = new Size(489, 324);
        tabControl.Controls.SetChildIndex(tpgSettings, 0);
        tabControl.Controls.SetChildIndex(tpgResult, 0);
        tabControl.Controls.SetChildIndex(tpgGraphics, 0);
        tabControl.Controls.SetChildIndex(tpgSettings2, 0);
        tabControl.Controls.SetChildIndex(tpgOrigin, 0);
        // 
        // tpgSettings
        // 
        tpgSettings.BackColor = SystemColors.Control;
        tpgSettings.Controls.Add(grdTrainPoints);
        tpgSettings.Controls.Add(lblPointPairs);
        tpgSettings.Controls.Add(lblDOFsToCompute);
        tpgSettings.Controls.Add(cboDOFsToCompute);
        tpgSettings.Controls.Add(btnGrabCalibrationImage);
        tpgSettings.Controls.Add(btnComputeCalibration);
        tpgSettings.Size = new Size(481, 298);
        tpgSettings.Text = "~Calibrate";
        // 
        // lblControlState
        // 
        lblControlState.Location = new Point(10, 356);
        // 
        // mainSplitContainer
        // 
        mainSplitContainer.Panel1.Controls.Add(pnlCalibrationInfo);
        mainSplitContainer.Size = new Size(748, 383);
        // 
        // tpgOrigin
        // 
        tpgOrigin.Controls.Add(grpCalibrationOrigin);
        tpgOrigin.Controls.Add(btnComputeCalibration1);
        tpgOrigin.Location = new Point(4, 22);
        tpgOrigin.Name = "tpgOrigin";
        tpgOrigin.Size = new Size(481, 325);
        tpgOrigin.TabIndex = 1;
        tpgOrigin.Text = "~Origin";
        // 
        // grpCalibrationOrigin
        // 
        grpCalibrationOrigin.Controls.Add(btnCalibratedXAxisRotation);
        grpCalibrationOrigin.Controls.Add(lblRotation);
        grpCalibrationOrigin.Controls.Add(lblOriginY);
        grpCalibrationOrigin.Controls.Add(lblOriginX);
        grpCalibrationOrigin.Controls.Add(numCalibratedOriginX);
        grpCalibrationOrigin.Controls.Add(numCalibratedOriginY);
        grpCalibrationOrigin.Controls.Add(chkSwapCalibratedHandedness);
        grpCalibrationOrigin.Controls.Add(numCalibratedXAxisRotation);
        grpCalibrationOrigin.Controls.Add(lblCalibratedOriginSpace);
        grpCalibrationOrigin.Controls.Add(cboCalibratedOriginSpace);
        grpCalibrationOrigin.Controls.Add(lblCalibratedXAxisRotationSpace);
        grpCalibrationOrigin.Controls.Add(cboCalibratedXAxisRotationSpace);
        grpCalibrationOrigin.Location = new Point(9, 24);
        grpCalibrationOrigin.Name = "grpCalibrationOrigin";
        grpCalibrationOrigin.Size = new Size(465, 117);
        grpCalibrationOrigin.TabIndex = 0;
        grpCalibrationOrigin.TabStop = false;
        grpCalibrationOrigin.Text = "~Cailbration Origin";
        // 
        // btnCalibratedXAxisRotation
        // 
        btnCalibratedXAxisRotation.FlatStyle = FlatStyle.System;
        btnCalibratedXAxisRotation.Location = new Point(113, 69);
        btnCalibratedXAxisRotation.Name = "btnCalibratedXAxisRotation";
        btnCalibratedXAxisRotation.Size = new Size(28, 20);
        btnCalibratedXAxisRotation.TabIndex = 1;
        btnCalibratedXAxisRotation.UseVisualStyleBackColor = true;
        // 
        // lblRotation
        // 
        lblRotation.Location = new Point(7, 54);
        lblRotation.Name = "lblRotation";
        lblRotation.Size = new Size(134, 13);
        lblRotation.TabIndex = 0;
        lblRotation.Text = "~X Axis Rotation:";
        // 
        // lblOriginY
        // 
        lblOriginY.Location = new Point(116, 16);
        lblOriginY.Name = "lblOriginY";
        lblOriginY.Size = new Size(106, 13);
        lblOriginY.TabIndex = 0;
        lblOriginY.Text = "~Origin Y:";
        // 
        // lblOriginX
        // 
        lblOriginX.Location = new Point(7, 15);
        lblOriginX.Name = "lblOriginX";
        lblOriginX.Size = new Size(106, 13);
        lblOriginX.TabIndex = 0;
        lblOriginX.Text = "~Origin X:";
        // 
        // numCalibratedOriginX
        // 
        numCalibratedOriginX.Location = new Point(10, 30);
        numCalibratedOriginX.Name = "numCalibratedOriginX";
        mPropertyProvider.SetPath(numCalibratedOriginX, "Calibration.CalibratedOriginX");
        numCalibratedOriginX.Size = new Size(103, 20);
        numCalibratedOriginX.TabIndex = 0;
        // 
        // numCalibratedOriginY
        // 
        numCalibratedOriginY.Location = new Point(119, 30);
        numCalibratedOriginY.Name = "numCalibratedOriginY";
        mPropertyProvider.SetPath(numCalibratedOriginY, "Calibration.CalibratedOriginY");
        numCalibratedOriginY.Size = new Size(103, 20);
        numCalibratedOriginY.TabIndex = 0;
        // 
        // chkSwapCalibratedHandedness
        // 
        chkSwapCalibratedHandedness.AutoSize = true;
        chkSwapCalibratedHandedness.Location = new Point(10, 93);
        chkSwapCalibratedHandedness.Name = "chkSwapCalibratedHandedness";
        mPropertyProvider.SetPath(chkSwapCalibratedHandedness, "Calibration.SwapCalibratedHandedness");
        chkSwapCalibratedHandedness.Size = new Size(121, 17);
        chkSwapCalibratedHandedness.TabIndex = 0;
        chkSwapCalibratedHandedness.Text = "~Swap handedness";
        chkSwapCalibratedHandedness.UseVisualStyleBackColor = true;
        // 
        // numCalibratedXAxisRotation
        // 
        numCalibratedXAxisRotation.Location = new Point(10, 69);
        numCalibratedXAxisRotation.Name = "numCalibratedXAxisRotation";
        mPropertyProvider.SetPath(numCalibratedXAxisRotation, "Calibration.CalibratedXAxisRotation");
        numCalibratedXAxisRotation.Size = new Size(102, 20);
        numCalibratedXAxisRotation.TabIndex = 0;
        // 
        // lblCalibratedOriginSpace
        // 
        lblCalibratedOriginSpace.Location = new Point(233, 15);
        lblCalibratedOriginSpace.Name = "lblCalibratedOriginSpace";
        lblCalibratedOriginSpace.Size = new Size(214, 13);
        lblCalibratedOriginSpace.TabIndex = 0;
        lblCalibratedOriginSpace.Text = "~Origin Space:";
        // 
        // cboCalibratedOriginSpace
        // 
        cboCalibratedOriginSpace.DropDownStyle = ComboBoxStyle.DropDownList;
        cboCalibratedOriginSpace.FormattingEnabled = true;
        cboCalibratedOriginSpace.Location = new Point(236, 30);
        cboCalibratedOriginSpace.Name = "cboCalibratedOriginSpace";
        mPropertyProvider.SetPath(cboCalibratedOriginSpace, "Calibration.CalibratedOriginSpace");
        cboCalibratedOriginSpace.Size = new Size(211, 21);
        cboCalibratedOriginSpace.TabIndex = 0;
        // 
        // lblCalibratedXAxisRotationSpace
        // 
        lblCalibratedXAxisRotationSpace.Location = new Point(233, 54);
        lblCalibratedXAxisRotationSpace.Name = "lblCalibratedXAxisRotationSpace";
        lblCalibratedXAxisRotationSpace.Size = new Size(214, 13);
        lblCalibratedXAxisRotationSpace.TabIndex = 0;
        lblCalibratedXAxisRotationSpace.Text = "~X Axis Rotation Space:";
        // 
        // cboCalibratedXAxisRotationSpace
        // 
        cboCalibratedXAxisRotationSpace.DropDownStyle = ComboBoxStyle.DropDownList;
        cboCalibratedXAxisRotationSpace.FormattingEnabled = true;
        cboCalibratedXAxisRotationSpace.Location = new Point(236, 69);
        cboCalibratedXAxisRotationSpace.Name = "cboCalibratedXAxisRotationSpace";
        mPropertyProvider.SetPath(cboCalibratedXAxisRotationSpace, "Calibration.CalibratedXAxisRotationSpace");
        cboCalibratedXAxisRotationSpace.Size = new Size(211, 21);
        cboCalibratedXAxisRotationSpace.TabIndex = 0;
        // 
        // btnComputeCalibration1
        // 
        btnComputeCalibration1.FlatStyle = FlatStyle.System;
        btnComputeCalibration1.Location = new Point(9, 202);
        btnComputeCalibration1.Margin = new Padding(2);
        btnComputeCalibration1.Name = "btnComputeCalibration1";
        btnComputeCalibration1.Size = new Size(228, 23);
        btnComputeCalibration1.TabIndex = 0;
        btnComputeCalibration1.Text = "~Compute Calibration";
        btnComputeCalibration1.UseCompatibleTextRendering = true;
        btnComputeCalibration1.UseVisualStyleBackColor = false;
        // 
        // tpgSettings2
        // 
        tpgSettings2.Controls.Add(lblSpaceName);
        tpgSettings2.Controls.Add(lblSpaceToOutput);
        tpgSettings2.Controls.Add(cboSpaceToOutput);
        tpgSettings2.Controls.Add(txtSpaceName);
        tpgSettings2.Location = new Point(4, 22);
        tpgSettings2.Name = "tpgSettings2";
        tpgSettings2.Size = new Size(481, 325);
        tpgSettings2.TabIndex = 1;
        tpgSettings2.Text = "~Run Params";
        // 
        // lblSpaceName
        // 
        lblSpaceName.Location = new Point(12, 27);
        lblSpaceName.Name = "lblSpaceName";
        lblSpaceName.Size = new Size(254, 13);
        lblSpaceName.TabIndex = 0;
        lblSpaceName.Text = "~Calibrated Space Name:";
        // 
        // lblSpaceToOutput
        // 
        lblSpaceToOutput.Location = new Point(12, 68);
        lblSpaceToOutput.Name = "lblSpaceToOutput";
        lblSpaceToOutput.Size = new Size(264, 13);
        lblSpaceToOutput.TabIndex = 0;
        lblSpaceToOutput.Text = "~Space To Output:";
        // 
        // cboSpaceToOutput
        // 
        cboSpaceToOutput.DropDownStyle = ComboBoxStyle.DropDownList;
        mElectricProvider.SetElectric(cboSpaceToOutput, true);
        cboSpaceToOutput.FormattingEnabled = true;
        cboSpaceToOutput.Location = new Point(15, 84);
        cboSpaceToOutput.Name = "cboSpaceToOutput";
        mPropertyProvider.SetPath(cboSpaceToOutput, "RunParams.SpaceToOutput");
        cboSpaceToOutput.Size = new Size(261, 21);
        mPropertyProvider.SetSubjectInUseMode(cboSpaceToOutput, CogSubjectInUseModeConstants.AlwaysEnabled);
        cboSpaceToOutput.TabIndex = 0;
        // 
        // txtSpaceName
        // 
        mElectricProvider.SetElectric(txtSpaceName, true);
        txtSpaceName.Location = new Point(15, 43);
        txtSpaceName.Name = "txtSpaceName";
        mPropertyProvider.SetPath(txtSpaceName, "RunParams.CalibratedSpaceName");
        txtSpaceName.Size = new Size(251, 20);
        mPropertyProvider.SetSubjectInUseMode(txtSpaceName, CogSubjectInUseModeConstants.AlwaysEnabled);
        txtSpaceName.TabIndex = 0;
        // 
        // tpgGraphics
        // 
        tpgGraphics.Controls.Add(grpInputGraphics);
        tpgGraphics.Controls.Add(grpLastRunGraphics);
        tpgGraphics.Controls.Add(grpCalibration);
        tpgGraphics.Location = new Point(4, 22);
        tpgGraphics.Name = "tpgGraphics";
        tpgGraphics.Size = new Size(481, 298);
        tpgGraphics.TabIndex = 1;
        tpgGraphics.Text = "~Graphics";
        // 
        // grpInputGraphics
        // 
        grpInputGraphics.Controls.Add(chkCurrentCalibratedAxes);
        grpInputGraphics.Controls.Add(chkCurrentUncalibratedAxes);
        grpInputGraphics.Location = new Point(12, 121);
        grpInputGraphics.Name = "grpInputGraphics";
        grpInputGraphics.Size = new Size(463, 54);
        grpInputGraphics.TabIndex = 0;
        grpInputGraphics.TabStop = false;
        grpInputGraphics.Text = "~Inputs (Calibrated axes will not appear if the tool is not calibrated)";
        // 
        // chkCurrentCalibratedAxes
        // 
        chkCurrentCalibratedAxes.AutoSize = true;
        chkCurrentCalibratedAxes.Location = new Point(247, 24);
        mPropertyProvider.SetMask(chkCurrentCalibratedAxes, 4);
        mPropertyProvider.SetMaskEnabled(chkCurrentCalibratedAxes, true);
        chkCurrentCalibratedAxes.Name = "chkCurrentCalibratedAxes";
        mPropertyProvider.SetPath(chkCurrentCalibratedAxes, "CurrentRecordEnable");
        chkCurrentCalibratedAxes.Size = new Size(136, 17);
        mPropertyProvider.SetSubjectInUseMode(chkCurrentCalibratedAxes, CogSubjectInUseModeConstants.AlwaysEnabled);
        chkCurrentCalibratedAxes.TabIndex = 0;
        chkCurrentCalibratedAxes.Text = "~Show Calibrated Axes";
        chkCurrentCalibratedAxes.UseVisualStyleBackColor = true;
        // 
        // chkCurrentUncalibratedAxes
        // 
        chkCurrentUncalibratedAxes.AutoSize = true;
        chkCurrentUncalibratedAxes.Location = new Point(14, 22);
        mPropertyProvider.SetMask(chkCurrentUncalibratedAxes, 2);
        mPropertyProvider.SetMaskEnabled(chkCurrentUncalibratedAxes, true);
        chkCurrentUncalibratedAxes.Name = "chkCurrentUncalibratedAxes";
        mPropertyProvider.SetPath(chkCurrentUncalibratedAxes, "CurrentRecordEnable");
        chkCurrentUncalibratedAxes.Size = new Size(149, 17);
        mPropertyProvider.SetSubjectInUseMode(chkCurrentUncalibratedAxes, CogSubjectInUseModeConstants.AlwaysEnabled);
        chkCurrentUncalibratedAxes.TabIndex = 0;
        chkCurrentUncalibratedAxes.Text = "~Show Uncalibrated Axes";
        chkCurrentUncalibratedAxes.UseVisualStyleBackColor = true;
        // 
        // grpLastRunGraphics
        // 
        grpLastRunGraphics.Controls.Add(chkLastRunDiagUncalibratedAxes);
        grpLastRunGraphics.Controls.Add(chkLastRunDiagCalibratedAxes);
        grpLastRunGraphics.Location = new Point(12, 185);
        grpLastRunGraphics.Name = "grpLastRunGraphics";
        grpLastRunGraphics.Size = new Size(463, 55);
        grpLastRunGraphics.TabIndex = 1;
        grpLastRunGraphics.TabStop = false;
        grpLastRunGraphics.Text = "~Diagnostics (re-run the tool to see the effect)";
        // 
        // chkLastRunDiagUncalibratedAxes
        // 
        chkLastRunDiagUncalibratedAxes.AutoSize = true;
        mElectricProvider.SetElectric(chkLastRunDiagUncalibratedAxes, true);
        chkLastRunDiagUncalibratedAxes.Location = new Point(15, 24);
        mPropertyProvider.SetMask(chkLastRunDiagUncalibratedAxes, 16);
        mPropertyProvider.SetMaskEnabled(chkLastRunDiagUncalibratedAxes, true);
        chkLastRunDiagUncalibratedAxes.Name = "chkLastRunDiagUncalibratedAxes";
        mPropertyProvider.SetPath(chkLastRunDiagUncalibratedAxes, "LastRunRecordDiagEnable");
        chkLastRunDiagUncalibratedAxes.Size = new Size(149, 17);
        mPropertyProvider.SetSubjectInUseMode(chkLastRunDiagUncalibratedAxes, CogSubjectInUseModeConstants.AlwaysEnabled);
        chkLastRunDiagUncalibratedAxes.TabIndex = 0;
        chkLastRunDiagUncalibratedAxes.Text = "~Show Uncalibrated Axes";
        chkLastRunDiagUncalibratedAxes.UseVisualStyleBackColor = true;
        // 
        // chkLastRunDiagCalibratedAxes
        // 
        chkLastRunDiagCalibratedAxes.AutoSize = true;
        mElectricProvider.SetElectric(chkLastRunDiagCalibratedAxes, true);
        chkLastRunDiagCalibratedAxes.Location = new Point(248, 25);
        mPropertyProvider.SetMask(chkLastRunDiagCalibratedAxes, 32);
        mPropertyProvider.SetMaskEnabled(chkLastRunDiagCalibratedAxes, true);
        chkLastRunDiagCalibratedAxes.Name = "chkLastRunDiagCalibratedAxes";
        mPropertyProvider.SetPath(chkLastRunDiagCalibratedAxes, "LastRunRecordDiagEnable");
        chkLastRunDiagCalibratedAxes.Size = new Size(136, 17);
        mPropertyProvider.SetSubjectInUseMode(chkLastRunDiagCalibratedAxes, CogSubjectInUseModeConstants.AlwaysEnabled);
        chkLastRunDiagCalibratedAxes.TabIndex = 0;
        chkLastRunDiagCalibratedAxes.Text = "~Show Calibrated Axes";
        chkLastRunDiagCalibratedAxes.UseVisualStyleBackColor = true;
        // 
        // grpCalibration
        // 
        grpCalibration.Controls.Add(chkCalibrationCalibratedAxes);
        grpCalibration.Controls.Add(chkCalibrationCalibratedPoints);
        grpCalibration.Controls.Add(chkCalibrationRawCalibratedAxes);
        grpCalibration.Controls.Add(chkCalibrationUncalibratedPoints);
        grpCalibration.Controls.Add(chkCalibrationUncalibratedAxes);
        grpCalibration.Location = new Point(12, 20);
        grpCalibration.Name = "grpCalibration";
        grpCalibration.Size = new Size(463, 93);
        grpCalibration.TabIndex = 2;
        grpCalibration.TabStop = false;
        grpCalibration.Text = "~Calibration (Calibrated graphics may not appear if the tool is not calibrated)";
        // 
        // chkCalibrationCalibratedAxes
        // 
        chkCalibrationCalibratedAxes.AutoSize = true;
        chkCalibrationCalibratedAxes.Location = new Point(246, 20);
        mPropertyProvider.SetMask(chkCalibrationCalibratedAxes, 128);
        mPropertyProvider.SetMaskEnabled(chkCalibrationCalibratedAxes, true);
        chkCalibrationCalibratedAxes.Name = "chkCalibrationCalibratedAxes";
        mPropertyProvider.SetPath(chkCalibrationCalibratedAxes, "CurrentRecordEnable");
        chkCalibrationCalibratedAxes.Size = new Size(136, 17);
        mPropertyProvider.SetSubjectInUseMode(chkCalibrationCalibratedAxes, CogSubjectInUseModeConstants.AlwaysEnabled);
        chkCalibrationCalibratedAxes.TabIndex = 0;
        chkCalibrationCalibratedAxes.Text = "~Show Calibrated Axes";
        chkCalibrationCalibratedAxes.UseVisualStyleBackColor = true;
        // 
        // chkCalibrationCalibratedPoints
        // 
        chkCalibrationCalibratedPoints.AutoSize = true;
        chkCalibrationCalibratedPoints.Location = new Point(13, 66);
        mPropertyProvider.SetMask(chkCalibrationCalibratedPoints, 512);
        mPropertyProvider.SetMaskEnabled(chkCalibrationCalibratedPoints, true);
        chkCalibrationCalibratedPoints.Name = "chkCalibrationCalibratedPoints";
        mPropertyProvider.SetPath(chkCalibrationCalibratedPoints, "CurrentRecordEnable");
        chkCalibrationCalibratedPoints.Size = new Size(142, 17);
        mPropertyProvider.SetSubjectInUseMode(chkCalibrationCalibratedPoints, CogSubjectInUseModeConstants.AlwaysEnabled);
        chkCalibrationCalibratedPoints.TabIndex = 0;
        chkCalibrationCalibratedPoints.Text = "~Show Calibrated Points";
        chkCalibrationCalibratedPoints.UseVisualStyleBackColor = true;
        // 
        // chkCalibrationRawCalibratedAxes
        // 
        chkCalibrationRawCalibratedAxes.AutoSize = true;
        chkCalibrationRawCalibratedAxes.Location = new Point(246, 43);
        mPropertyProvider.SetMask(chkCalibrationRawCalibratedAxes, 256);
        mPropertyProvider.SetMaskEnabled(chkCalibrationRawCalibratedAxes, true);
        chkCalibrationRawCalibratedAxes.Name = "chkCalibrationRawCalibratedAxes";
        mPropertyProvider.SetPath(chkCalibrationRawCalibratedAxes, "CurrentRecordEnable");
        chkCalibrationRawCalibratedAxes.Size = new Size(161, 17);
        mPropertyProvider.SetSubjectInUseMode(chkCalibrationRawCalibratedAxes, CogSubjectInUseModeConstants.AlwaysEnabled);
        chkCalibrationRawCalibratedAxes.TabIndex = 0;
        chkCalibrationRawCalibratedAxes.Text = "~Show Raw Calibrated Axes";
        chkCalibrationRawCalibratedAxes.UseVisualStyleBackColor = true;
        // 
        // chkCalibrationUncalibratedPoints
        // 
        chkCalibrationUncalibratedPoints.AutoSize = true;
        chkCalibrationUncalibratedPoints.Location = new Point(13, 44);
        mPropertyProvider.SetMask(chkCalibrationUncalibratedPoints, 64);
        mPropertyProvider.SetMaskEnabled(chkCalibrationUncalibratedPoints, true);
        chkCalibrationUncalibratedPoints.Name = "chkCalibrationUncalibratedPoints";
        mPropertyProvider.SetPath(chkCalibrationUncalibratedPoints, "CurrentRecordEnable");
        chkCalibrationUncalibratedPoints.Size = new Size(155, 17);
        mPropertyProvider.SetSubjectInUseMode(chkCalibrationUncalibratedPoints, CogSubjectInUseModeConstants.AlwaysEnabled);
        chkCalibrationUncalibratedPoints.TabIndex = 0;
        chkCalibrationUncalibratedPoints.Text = "~Show Uncalibrated Points";
        chkCalibrationUncalibratedPoints.UseVisualStyleBackColor = true;
        // 
        // chkCalibrationUncalibratedAxes
        // 
        chkCalibrationUncalibratedAxes.AutoSize = true;
        chkCalibrationUncalibratedAxes.Location = new Point(13, 22);
        mPropertyProvider.SetMask(chkCalibrationUncalibratedAxes, 32);
        mPropertyProvider.SetMaskEnabled(chkCalibrationUncalibratedAxes, true);
        chkCalibrationUncalibratedAxes.Name = "chkCalibrationUncalibratedAxes";
        mPropertyProvider.SetPath(chkCalibrationUncalibratedAxes, "CurrentRecordEnable");
        chkCalibrationUncalibratedAxes.Size = new Size(149, 17);
        mPropertyProvider.SetSubjectInUseMode(chkCalibrationUncalibratedAxes, CogSubjectInUseModeConstants.AlwaysEnabled);
        chkCalibrationUncalibratedAxes.TabIndex = 0;
        chkCalibrationUncalibratedAxes.Text = "~Show Uncalibrated Axes";
        chkCalibrationUncalibratedAxes.UseVisualStyleBackColor = true;
        // 
        // tpgResult
        // 
        tpgResult.Controls.Add(txtResultRMSError);
        tpgResult.Controls.Add(lblRMSError);
        tpgResult.Controls.Add(grpTransform);
        tpgResult.Location = new Point(4, 22);
        tpgResult.Name = "tpgResult";
        tpgResult.Size = new Size(481, 325);
        tpgResult.TabIndex = 1;
        tpgResult.Text = "~Result";
        // 
        // txtResultRMSError
        // 
        txtResultRMSError.BackColor = SystemColors.Window;
        txtResultRMSError.Location = new Point(134, 210);
        txtResultRMSError.Name = "txtResultRMSError";
        mPropertyProvider.SetPath(txtResultRMSError, "Calibration.ComputedRMSError");
        txtResultRMSError.ReadOnly = true;
        txtResultRMSError.Size = new Size(103, 20);
        txtResultRMSError.TabIndex = 2;
        txtResultRMSError.TextAlign = HorizontalAlignment.Right;
        // 
        // lblRMSError
        // 
        lblRMSError.AutoSize = true;
        lblRMSError.Location = new Point(25, 213);
        lblRMSError.Name = "lblRMSError";
        lblRMSError.Size = new Size(66, 13);
        lblRMSError.TabIndex = 0;
        lblRMSError.Text = "~RMS Error:";
        // 
        // grpTransform
        // 
        grpTransform.Controls.Add(xfrmCalibrationResult);
        grpTransform.Location = new Point(12, 16);
        grpTransform.Name = "grpTransform";
        grpTransform.Padding = new Padding(9);
        grpTransform.Size = new Size(290, 179);
        grpTransform.TabIndex = 1;
        grpTransform.TabStop = false;
        grpTransform.Text = "~Calibration Transform";
        // 
        // xfrmCalibrationResult
        // 
        xfrmCalibrationResult.Dock = DockStyle.Fill;
        xfrmCalibrationResult.Location = new Point(9, 22);
        xfrmCalibrationResult.Name = "xfrmCalibrationResult";
        xfrmCalibrationResult.ReadOnly = true;
        xfrmCalibrationResult.Size = new Size(272, 148);
        xfrmCalibrationResult.TabIndex = 0;
        // 
        // btnComputeCalibration
        // 
        btnComputeCalibration.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnComputeCalibration.FlatStyle = FlatStyle.System;
        btnComputeCalibration.Location = new Point(10, 159);
        btnComputeCalibration.Margin = new Padding(2);
        btnComputeCalibration.Name = "btnComputeCalibration";
        btnComputeCalibration.Size = new Size(228, 23);
        btnComputeCalibration.TabIndex = 0;
        btnComputeCalibration.Text = "~Compute Calibration";
        btnComputeCalibration.UseCompatibleTextRendering = true;
        btnComputeCalibration.UseVisualStyleBackColor = false;
        // 
        // btnGrabCalibrationImage
        // 
        btnGrabCalibrationImage.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnGrabCalibrationImage.FlatStyle = FlatStyle.System;
        btnGrabCalibrationImage.Location = new Point(10, 132);
        btnGrabCalibrationImage.Margin = new Padding(2);
        btnGrabCalibrationImage.Name = "btnGrabCalibrationImage";
        btnGrabCalibrationImage.Size = new Size(228, 23);
        btnGrabCalibrationImage.TabIndex = 0;
        btnGrabCalibrationImage.Text = "~Grab calibration image ";
        btnGrabCalibrationImage.UseCompatibleTextRendering = true;
        btnGrabCalibrationImage.UseVisualStyleBackColor = false;
        // 
        // lblDOFsToCompute
        // 
        lblDOFsToCompute.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        lblDOFsToCompute.Location = new Point(7, 90);
        lblDOFsToCompute.Name = "lblDOFsToCompute";
        lblDOFsToCompute.Size = new Size(295, 13);
        lblDOFsToCompute.TabIndex = 0;
        lblDOFsToCompute.Text = "~Degrees Of Freedom To Compute:";
        // 
        // cboDOFsToCompute
        // 
        cboDOFsToCompute.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        cboDOFsToCompute.DropDownStyle = ComboBoxStyle.DropDownList;
        cboDOFsToCompute.FormattingEnabled = true;
        cboDOFsToCompute.Location = new Point(10, 106);
        cboDOFsToCompute.Name = "cboDOFsToCompute";
        mPropertyProvider.SetPath(cboDOFsToCompute, "Calibration.DOFsToCompute");
        cboDOFsToCompute.Size = new Size(292, 21);
        cboDOFsToCompute.TabIndex = 0;
        // 
        // lblPointPairs
        // 
        lblPointPairs.AutoSize = true;
        lblPointPairs.Location = new Point(6, 10);
        lblPointPairs.Name = "lblPointPairs";
        lblPointPairs.Size = new Size(67, 13);
        lblPointPairs.TabIndex = 0;
        lblPointPairs.Text = "~Point Pairs:";
        // 
        // grdTrainPoints
        // 
        grdTrainPoints.AdditionMenu = null;
        grdTrainPoints.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        grdTrainPoints.ForceDisableAdd = false;
        grdTrainPoints.ForceDisableDown = false;
        grdTrainPoints.ForceDisableRemove = false;
        grdTrainPoints.ForceDisableToolStrip = false;
        grdTrainPoints.ForceDisableUp = false;
        grdTrainPoints.ItemWrapper = null;
        grdTrainPoints.Location = new Point(9, 26);
        grdTrainPoints.Name = "grdTrainPoints";
        grdTrainPoints.ShowElectricIndicators = true;
        grdTrainPoints.SingleThreadedMode = false;
        grdTrainPoints.Size = new Size(457, 47);
        grdTrainPoints.TabIndex = 3;
        grdTrainPoints.ToolStripVisible = true;
        // 
        // pnlCalibrationInfo
        // 
        pnlCalibrationInfo.Controls.Add(infoCalibrationInfo);
        pnlCalibrationInfo.Controls.Add(lblCalibrationInfo);
        pnlCalibrationInfo.Dock = DockStyle.Bottom;
        pnlCalibrationInfo.Location = new Point(0, 324);
        pnlCalibrationInfo.Name = "pnlCalibrationInfo";
        pnlCalibrationInfo.Size = new Size(489, 59);
        pnlCalibrationInfo.TabIndex = 4;
        // 
        // infoCalibrationInfo
        // 
        infoCalibrationInfo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        infoCalibrationInfo.Dock = DockStyle.Top;
        infoCalibrationInfo.Location = new Point(0, 13);
        infoCalibrationInfo.Name = "infoCalibrationInfo";
        infoCalibrationInfo.Size = new Size(489, 21);
        infoCalibrationInfo.TabIndex = 6;
        // 
        // lblCalibrationInfo
        // 
        lblCalibrationInfo.AutoSize = true;
        lblCalibrationInfo.Dock = DockStyle.Top;
        lblCalibrationInfo.Location = new Point(0, 0);
        lblCalibrationInfo.Name = "lblCalibrationInfo";
        lblCalibrationInfo.Size = new Size(87, 13);
        lblCalibrationInfo.TabIndex = 5;
        lblCalibrationInfo.Text = "~Calibration Info:";
        // 
        // CogCalibNPointToNPointEditV2
        // 
        Name = "CogCalibNPointToNPointEditV2";
        Size = new Size(748, 428);
        ((ISupportInitialize)(sbpIcon)).EndInit();
        ((ISupportInitialize)(sbpStatusCode)).EndInit();
        ((ISupportInitialize)(sbpStatusMessage)).EndInit();
        ((ISupportInitialize)(sbpProcessingTime)).EndInit();
        ((ISupportInitialize)(sbpTotalTime)).EndInit();
        tabControl.ResumeLayout(false);
        tpgSettings.ResumeLayout(false);
        tpgSettings.PerformLayout();
        mainSplitContainer.Panel1.ResumeLayout(false);
        mainSplitContainer.Panel2.ResumeLayout(false);
        ((ISupportInitialize)(mainSplitContainer)).EndInit();
        mainSplitContainer.ResumeLayout(false);
        tpgOrigin.ResumeLayout(false);
        grpCalibrationOrigin.ResumeLayout(false);
        grpCalibrationOrigin.PerformLayout();
        tpgSettings2.ResumeLayout(false);
        tpgSettings2.PerformLayout();
        tpgGraphics.ResumeLayout(false);
        grpInputGraphics.ResumeLayout(false);
        grpInputGraphics.PerformLayout();
        grpLastRunGraphics.ResumeLayout(false);
        grpLastRunGraphics.PerformLayout();
        grpCalibration.ResumeLayout(false);
        grpCalibration.PerformLayout();
        tpgResult.ResumeLayout(false);
        tpgResult.PerformLayout();
        grpTransform.ResumeLayout(false);
        pnlCalibrationInfo.ResumeLayout(false);
        pnlCalibrationInfo.PerformLayout();
        ((ISupportInitialize)(this)).EndInit();
        ResumeLayout(false);
        PerformLayout();
      }

      #endregion Component Designer generated code

      #region Wrapper Classes

      /// <summary>
      /// Edit grid that sizes its columns once, after the first row is added while the grid is
      /// created; later adds keep the widths the user sees.
      /// </summary>
      private class CogCalibPointsGrid : CogEditGrid
      {
        public CogCalibPointsGrid()
        {
          DataGridView.RowsAdded += CogGridView_RowsAdded;
        }

        /// <summary>
        /// Runs alongside the outer control's RowsAdded handler on the same DataGridView; the
        /// sender must be a CogGridView or the cast throws.
        /// </summary>
        private void CogGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
          CogGridView gridView = (CogGridView)sender;
          //
          // When the grid is created initially as well as the first few rows are added
          // resize all columns appropriately.
          //
          if (!mColumnsInitiallySized)
          {
            // Auto-sizing runs on every add until sizing succeeds, so an early add with no rows or
            // no handle yet is retried on the next add.
            gridView.AutoResizeColumns();

            if (gridView.RowCount > 0 && gridView.Created)
            {
              // Starting at -1 means any real column width, including zero, becomes the maximum.
              int columnWidth = -1;
              foreach (DataGridViewColumn column in gridView.Columns)
              {
                if (column.Width > columnWidth)
                  columnWidth = column.Width;
              }
              // Column 0 is skipped, so the number column keeps its auto-sized width while the
              // four coordinate columns all take the widest width; for example widths 20, 85, 110,
              // 90, 95 give the coordinate columns 110 each.
              for (int i = 1; i < gridView.Columns.Count; i++)
                gridView.Columns[i].Width = columnWidth; // make all relevant columns have the same width

              // Set only after a real sizing pass, so the widths are fixed from then on and later
              // rows never resize them.
              mColumnsInitiallySized = true;
            }
          }
        }

        private bool mColumnsInitiallySized;
      }

      #region CogCalibPointsPair

      /// <summary>
      /// One grid row: reads and writes the four coordinates of the pair at mIndex straight through
      /// the calibration, and keeps a cached copy only to decide when to raise change
      /// notifications.
      /// </summary>
      private class CogCalibPointsPair
        : CogChangedEventBase, INotifyPropertyChanged
      {
        readonly CogCalibNPointToNPoint mSubject;
        /// <summary>
        /// The subject must already hold a pair at index, because the constructor reads all four
        /// coordinates to seed the caches.
        /// </summary>
        public CogCalibPointsPair(CogCalibNPointToNPoint subject, int index)
        {
          this.mSubject = subject;
          this.mIndex = index;
          _cachedUncalibratedPointX = UncalibratedPointX;
          _cachedUncalibratedPointY = UncalibratedPointY;
          _cachedRawCalibratedPointX = RawCalibratedPointX;
          _cachedRawCalibratedPointY = RawCalibratedPointY;
        }
        internal CogCalibNPointToNPoint Subject
        {
          get { return mSubject; }
        }

        #region Change flags
        /// <summary>
        /// Bits for the four coordinate properties as this item reports them in its own Changed
        /// events.
        /// </summary>
        private const long Sf0 = 0x1;
        public const long SfUncalibratedPointX = 0x1;
        public const long SfUncalibratedPointY = 0x2;
        public const long SfRawCalibratedPointX = 0x4;
        public const long SfRawCalibratedPointY = 0x8;

        /// <summary>
        /// 0x1 shifted by 4 is 0x10, the first bit above the four property flags, left for a
        /// derived type to start its own flags at.
        /// </summary>
        protected const long SfNextSf = (Sf0 << 4);
        #endregion

        #region INotifyPropertyChanged Members
        protected virtual void OnPropertyChanged(String propertyName)
        {
          PropertyChangedEventHandler handler = this.PropertyChanged;
          if (handler != null)
            handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        /// <summary>
        /// Subject flag bits 0x2, 0x4, 0x8 and 0x10 select which coordinates to check, and each one
        /// reports under this item's own flag one bit lower; for example stateFlags 0x6 with only Y
        /// changed raises PropertyChanged for UncalibratedPointY and OnChanged with 0x2.
        /// </summary>
        internal void ReadFromSubject(long stateFlags)
        {
          using (new CogChangedEventSuspender(this))
          {
            // A coordinate is reported only if its flag is set and its value differs from the
            // cache, so a broadcast to every row notifies only rows whose values actually moved.
            if (((stateFlags & 0x2) != 0) &&
                (UncalibratedPointX != _cachedUncalibratedPointX))
            {
              _cachedUncalibratedPointX = UncalibratedPointX;
              OnPropertyChanged("UncalibratedPointX");
              OnChanged(SfUncalibratedPointX);
            }
            if (((stateFlags & 0x4) != 0) &&
                (UncalibratedPointY != _cachedUncalibratedPointY))
            {
              _cachedUncalibratedPointY = UncalibratedPointY;
              OnPropertyChanged("UncalibratedPointY");
              OnChanged(SfUncalibratedPointY);
            }
            if (((stateFlags & 0x8) != 0) &&
                (RawCalibratedPointX != _cachedRawCalibratedPointX))
            {
              _cachedRawCalibratedPointX = RawCalibratedPointX;
              OnPropertyChanged("RawCalibratedPointX");
              OnChanged(SfRawCalibratedPointX);
            }
            if (((stateFlags & 0x10) != 0) &&
                (RawCalibratedPointY != _cachedRawCalibratedPointY))
            {
              _cachedRawCalibratedPointY = RawCalibratedPointY;
              OnPropertyChanged("RawCalibratedPointY");
              OnChanged(SfRawCalibratedPointY);
            }
          }
        }

        /// <summary>
        /// Each property reads the subject's current value on every call; a setter writes to the
        /// subject and leaves the cache alone, which is refreshed when the subject's Changed event
        /// comes back through the wrapper.
        /// </summary>
        public double UncalibratedPointX
        {
          get { return Subject.GetUncalibratedPointX(mIndex); }
          set
          {
            Subject.SetUncalibratedPointX(mIndex, value);
          }
        }

        public double UncalibratedPointY
        {
          get { return Subject.GetUncalibratedPointY(mIndex); }
          set
          {
            Subject.SetUncalibratedPointY(mIndex, value);
          }
        }

        public double RawCalibratedPointX
        {
          get { return Subject.GetRawCalibratedPointX(mIndex); }
          set
          {
            Subject.SetRawCalibratedPointX(mIndex, value);
          }
        }

        public double RawCalibratedPointY
        {
          get { return Subject.GetRawCalibratedPointY(mIndex); }
          set
          {
            Subject.SetRawCalibratedPointY(mIndex, value);
          }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        int mIndex = -1;
        private double _cachedUncalibratedPointY;
        private double _cachedRawCalibratedPointX;
        private double _cachedRawCalibratedPointY;
        private double _cachedUncalibratedPointX;
      }
      #endregion

      #region CogCalibPointsWrapper

      /// <summary>
      /// List given to the grid: one CogCalibPointsPair per point pair in the calibration, indexed
      /// like the calibration, with edits and deletions sent to the calibration and the list
      /// resynchronized only from its Changed events.
      /// </summary>
      private class CogCalibPointsWrapper
        : IList<CogCalibPointsPair>, System.Collections.ICollection, ICogCollectionEvents, IDisposable
      {
        readonly CogCalibNPointToNPoint mSubject;
        readonly DataGridView mGridView;

        /// <summary>
        /// Holds one item per point pair, in the calibration's index order.
        /// </summary>
        List<CogCalibPointsPair> mListImpl = new List<CogCalibPointsPair>();

        /// <summary>
        /// Builds one item per existing pair and then subscribes, so the list starts in step with
        /// NumPoints; UnhookChangedEvent or Dispose must be called to stop tracking.
        /// </summary>
        public CogCalibPointsWrapper(CogCalibNPointToNPoint subject, DataGridView gridView)
        {
          mSubject = subject;
          mGridView = gridView;
          for (int i = 0; i < mSubject.NumPoints; ++i)
            mListImpl.Add(new CogCalibPointsPair(mSubject, i));
          mSubject.Changed += mSubject_Changed;
        }

        /// <summary>
        /// Bit 0x1 means the pair count may have changed; bits 0x2 through 0x10 mean coordinate
        /// values may have changed.
        /// </summary>
        void mSubject_Changed(object sender, CogChangedEventArgs e)
        {
          if ((e.StateFlags & 0x1) != 0)
          {
            // this affects the number of elements
            if (mListImpl.Count != mSubject.NumPoints)
            {
              // A shrink does not say which pair went, so the whole list is rebuilt from index 0
              // with a clear and one insert event per pair, letting the grid re-create its rows.
              if (mListImpl.Count > mSubject.NumPoints)
              {
                // The grid clears the selection, which then ends up selecting the 0th
                // row. Workaround this by keeping the existing selection and
                // re-applying later.
                int selectedIndex = mGridView.SelectedRows.Count > 0 ? mGridView.SelectedRows[0].Index : -1;

                // removing all elements
                OnClearing();
                // Clearing and Cleared bracket the clear so listeners see the list empty before
                // the new items arrive.
                mListImpl.Clear();
                OnCleared();

                // add all the new ones back
                for (int i = 0; i < mSubject.NumPoints; ++i)
                {
                  // Each insert is raised with its index between Inserting and Inserted so the
                  // grid adds the rows in order.
                  CogCalibPointsPair item = new CogCalibPointsPair(mSubject, i);
                  CogCollectionInsertEventArgs cceiea = new CogCollectionInsertEventArgs(i, item);
                  OnInsertingItem(cceiea);
                  mListImpl.Add(item);
                  OnInsertedItem(cceiea);
                }

                DataGridViewRowCollection rows = mGridView.Rows;
                // The saved selection is clamped to the new last row; for example with 5 pairs and
                // row 4 selected, deleting one leaves 4 rows and selects row 3.
                if (selectedIndex >= 0 && rows.Count > 0)
                {
                  // As setting the selection up front causes the grid to clear it out, set
                  // this after. There is still the policy of not changing the current
                  // selection if a selection remains.
                  selectedIndex = selectedIndex < rows.Count ? selectedIndex : rows.Count - 1;
                  DataGridViewRow dataGridViewRow = rows[selectedIndex];
                  dataGridViewRow.Selected = true;
                  if (!dataGridViewRow.Displayed)
                    mGridView.FirstDisplayedScrollingRowIndex = dataGridViewRow.Index;
                }
                // Returns before the value refresh, because the new items read fresh values when
                // constructed and have nothing to report.
                return;
              }
              else
              {
                // add new ones
                for (int i = mListImpl.Count; i < mSubject.NumPoints; ++i)
                {
                  // Growth only appends, starting at the old count; for example going from 3 to 4
                  // pairs adds one item for index 3 and keeps the existing three.
                  CogCalibPointsPair item = new CogCalibPointsPair(mSubject, i);
                  CogCollectionInsertEventArgs cceiea = new CogCollectionInsertEventArgs(i, item);
                  OnInsertingItem(cceiea);
                  mListImpl.Add(item);
                  OnInsertedItem(cceiea);
                }
              }
            }
          }

          // 0x1E is 0x2 | 0x4 | 0x8 | 0x10, so any coordinate bit sends the flags to every item,
          // and each item compares against its cache.
          if ((e.StateFlags & 0x1E) != 0)
          {
            for (int i = 0; i < mListImpl.Count; ++i)
            {
              mListImpl[i].ReadFromSubject(e.StateFlags);
            }
          }
        }

        /// <summary>
        /// Appends a pair at the origin in both spaces; the list grows when the calibration's
        /// Changed event arrives.
        /// </summary>
        public void AddNewItem()
        {
          mSubject.AddPointPair(0, 0, 0, 0);
        }

        #region IList<CogCalibPointsPair> Members

        public Int32 IndexOf(CogCalibPointsPair item)
        {
          return mListImpl.IndexOf(item);
        }

        /// <summary>
        /// The list follows the calibration's order, so direct inserts, item replacement, Add,
        /// Clear and Remove all throw NotSupportedException.
        /// </summary>
        public void Insert(Int32 index, CogCalibPointsPair item)
        {
          throw new NotSupportedException();
        }

        /// <summary>
        /// Deletes the pair in the calibration; this list drops the item only when the resulting
        /// Changed event rebuilds it.
        /// </summary>
        public void RemoveAt(Int32 index)
        {
          mSubject.DeletePointPair(index);
        }

        public CogCalibPointsPair this[Int32 index]
        {
          get
          {
            return mListImpl[index];
          }
          set
          {
            throw new NotSupportedException();
          }
        }

        #endregion

        #region ICollection<CogCalibPointsPair> Members

        public void Add(CogCalibPointsPair item)
        {
          throw new NotSupportedException();
        }

        public void Clear()
        {
          throw new NotSupportedException();
        }

        public Boolean Contains(CogCalibPointsPair item)
        {
          return mListImpl.Contains(item);
        }

        public void CopyTo(CogCalibPointsPair[] array, Int32 arrayIndex)
        {
          mListImpl.CopyTo(array, arrayIndex);
        }

        public Int32 Count
        {
          get { return mListImpl.Count; }
        }

        /// <summary>
        /// Reports the inner List's flag, which is false, even though several mutators throw.
        /// </summary>
        public Boolean IsReadOnly
        {
          get { return ((IList<CogCalibPointsPair>)mListImpl).IsReadOnly; }
        }

        public Boolean Remove(CogCalibPointsPair item)
        {
          throw new NotSupportedException();
        }

        #endregion

        #region IEnumerable<CogCalibPointsPair> Members

        public IEnumerator<CogCalibPointsPair> GetEnumerator()
        {
          return ((IList<CogCalibPointsPair>)mListImpl).GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
          return ((IList<CogCalibPointsPair>)mListImpl).GetEnumerator();
        }

        #endregion

        #region ICogCollectionEvents Members

        public event EventHandler Clearing;
        protected virtual void OnClearing()
        {
          EventHandler handler = Clearing;
          if (handler != null)
            handler(this, EventArgs.Empty);
        }
        public event EventHandler Cleared;
        protected virtual void OnCleared()
        {
          EventHandler handler = Cleared;
          if (handler != null)
            handler(this, EventArgs.Empty);
        }
        public event CogCollectionInsertEventHandler InsertingItem;
        protected virtual void OnInsertingItem(CogCollectionInsertEventArgs e)
        {
          CogCollectionInsertEventHandler handler = InsertingItem;
          if (handler != null)
            handler(this, e);
        }
        public event CogCollectionInsertEventHandler InsertedItem;
        protected virtual void OnInsertedItem(CogCollectionInsertEventArgs e)
        {
          CogCollectionInsertEventHandler handler = InsertedItem;
          if (handler != null)
            handler(this, e);
        }
        public event CogCollectionRemoveEventHandler RemovingItem;
        protected virtual void OnRemovingItem(CogCollectionRemoveEventArgs e)
        {
          CogCollectionRemoveEventHandler handler = RemovingItem;
          if (handler != null)
            handler(this, e);
        }
        public event CogCollectionRemoveEventHandler RemovedItem;
        protected virtual void OnRemovedItem(CogCollectionRemoveEventArgs e)
        {
          CogCollectionRemoveEventHandler handler = RemovedItem;
          if (handler != null)
            handler(this, e);
        }
        public event CogCollectionReplaceEventHandler ReplacingItem;
        protected virtual void OnReplacingItem(CogCollectionReplaceEventArgs e)
        {
          CogCollectionReplaceEventHandler handler = ReplacingItem;
          if (handler != null)
            handler(this, e);
        }
        public event CogCollectionReplaceEventHandler ReplacedItem;
        protected virtual void OnReplacedItem(CogCollectionReplaceEventArgs e)
        {
          CogCollectionReplaceEventHandler handler = ReplacedItem;
          if (handler != null)
            handler(this, e);
        }
        public event CogCollectionMoveEventHandler MovingItem;
        protected virtual void OnMovingItem(CogCollectionMoveEventArgs e)
        {
          CogCollectionMoveEventHandler handler = MovingItem;
          if (handler != null)
            handler(this, e);
        }
        public event CogCollectionMoveEventHandler MovedItem;
        protected virtual void OnMovedItem(CogCollectionMoveEventArgs e)
        {
          CogCollectionMoveEventHandler handler = MovedItem;
          if (handler != null)
            handler(this, e);
        }

        #endregion

        #region ICollection Members

        /// <summary>
        /// Copies each item to array[index + i]; Array.SetValue throws when the array is too short
        /// or of an incompatible type.
        /// </summary>
        void System.Collections.ICollection.CopyTo(
          System.Array array,
          Int32 index)
        {
          for (int i = 0; i < mListImpl.Count; ++i)
          {
            array.SetValue(mListImpl[i], index + i);
          }
        }

        Int32 System.Collections.ICollection.Count
        {
          get { return this.Count; }
        }

        Boolean System.Collections.ICollection.IsSynchronized
        {
          get { return false; }
        }

        /// <summary>
        /// The wrapper itself is the lock object; IsSynchronized is false, so callers do their own
        /// locking.
        /// </summary>
        Object System.Collections.ICollection.SyncRoot
        {
          get { return this; }
        }

        #endregion

        /// <summary>
        /// Removing through a new delegate works because delegates compare equal when their target
        /// and method match; calling this twice is harmless.
        /// </summary>
        public void UnhookChangedEvent()
        {
          mSubject.Changed -= new CogChangedEventHandler(mSubject_Changed);
        }

        #region IDisposable Members

        /// <summary>
        /// Disposal only unhooks the event; the item list stays as it was.
        /// </summary>
        void IDisposable.Dispose()
        {
          UnhookChangedEvent();
        }

        #endregion
      }

      #endregion

      #region DoubleToStringFormatter

      /// <summary>
      /// Read-only formatter for the RMS error box: numbers are shown with six significant digits
      /// and text is never converted back to a number.
      /// </summary>
      private class DoubleToStringFormatter : ICogControlValueConverter
      {
        #region ICogControlValueConverter Members

        public object Convert(object rawValue)
        {
          // The raw value is converted to a double. A non-numeric value throws here.
          double d = System.Convert.ToDouble(rawValue);
          return d.ToString("g6");
        }

        /// <summary>
        /// Returns the text unchanged, so nothing is parsed back into a number.
        /// </summary>
        public object ConvertBack(object cookedValue)
        {
          return cookedValue;
        }

        #endregion
      }
      #endregion

      #endregion
    }
}
