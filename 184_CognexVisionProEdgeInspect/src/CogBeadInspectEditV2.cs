/*
 * Provides the editing panel for a bead inspect tool held as Subject. It has a train tab (find
 * parameters, start circle, find result grid and train parameters) plus run params, graphics and
 * results tabs. Button enable states, labels and the info box are driven by gates, which
 * CreateGate builds in the constructor for one or more Subject property paths, stores in mGates
 * and points at the current Subject in InitializeFromSubject. Four multicast delegate fields carry
 * base notifications (subject attached, subject values changed, subject in use toggled, delegate
 * queuing toggled) to the handlers that need them. Find, Train, contour and mask edits call into
 * Subject.Pattern and Subject.RunParams and report failures in message boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.EdgeInspect.Controls.Resources;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Internal;

namespace Cognex.VisionPro.EdgeInspect
{
  /// <summary>
  /// Summary description for CogBeadInspectEditV2.
  /// </summary>
  [ToolboxBitmap(typeof(CogBeadInspectEditV2), "Bitmaps.CogBeadInspectEditV2.bmp")]
  [global::System.ComponentModel.ToolboxItemAttribute(true)]
  public partial class CogBeadInspectEditV2 : Cognex.VisionPro.CogToolEditControlBaseV2
  {
    /// <summary>
    /// Handlers run at the end of every InitializeFromSubject; only the defect grid initializer is
    /// added to it.
    /// </summary>
    private global::Cognex.VisionPro.CogChangedEventHandler mInitializeFromSubjectDelegate;
    /// <summary>
    /// Handlers receive the same event args that SubjectValuesChanged gets, so they can test its
    /// StateFlags themselves.
    /// </summary>
    private global::Cognex.VisionPro.CogChangedEventHandler mSubjectValuesChangedDelegate;
    /// <summary>
    /// Invoked from SubjectInUseChanged after the base has updated SubjectInUse. Each handler
    /// recomputes its control's Enabled state from that flag.
    /// </summary>
    private global::Cognex.VisionPro.CogChangedEventHandler mSubjectInUseChangedDelegate;
    /// <summary>
    /// Holds the enable handlers added through InitializeControl, so they are re-run when
    /// EnableDelegateQueuingChanged fires.
    /// </summary>
    private global::Cognex.VisionPro.CogChangedEventHandler mEnableDelegateQueuingChangedDelegate;
    /// <summary>
    /// Every gate made by CreateGate lands here, so InitializeFromSubject can move all of them to a
    /// new Subject and Dispose can release all of them.
    /// </summary>
    private List<ICogGate> mGates = new List<ICogGate>();
    /// <summary>
    /// Links the defect area graphics on the last run input image to the docked defect grid's
    /// selector, so the two selections follow each other.
    /// </summary>
    private CogSelectorBinding mLocalDefectSelectorBinding = null;
    /// <summary>
    /// Non-null only between OnFloatingResultsOpened and OnFloatingResultsClosed. It ties the
    /// docked grid's selector to the floating grid's selector.
    /// </summary>
    private CogSelectorBinding mFloatingResultSelectorBinding = null;
    /// <summary>
    /// The coarse path editor whose FormClosing event is handled by Form1_Closing.
    /// </summary>
    private CogContourEditForm contourEditForm;
    /// <summary>
    /// Null when no copy-suggested form is open. The click handler uses it to keep a single
    /// instance.
    /// </summary>
    private CogCopySuggestedEditForm mCopySuggestedForm = null;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TabPage tpgGraphics;
    private System.Windows.Forms.GroupBox grpGraphicsDiagnostics;
    private System.Windows.Forms.GroupBox grpGraphicsInputs;
    private System.Windows.Forms.TabPage tpgResults;
    private System.Windows.Forms.TabPage tpgRunParams;
    /// <summary>
    /// Edits the start circle of the find params and shows the train image behind it.
    /// SetupTrainPanel and TrainImage_Changed keep both in step with the Subject.
    /// </summary>
    private CogCircleEditV2 mStartCircleEdit;
    private System.Windows.Forms.Button btnGrabTrainImage;
    private System.Windows.Forms.Button btnFind;
    private System.Windows.Forms.CheckBox chkShowCoarsePathUsedInTrain;
    private System.Windows.Forms.CheckBox chkShowStartCircle;
    private System.Windows.Forms.Button btnTrain;
    private System.Windows.Forms.GroupBox grpTrainFeatures;
    private System.Windows.Forms.CheckBox chkShowTrainPath;
    private System.Windows.Forms.GroupBox grpStartCircle;
    private CogBeadInspectDefectGridEditV2 defectGrid;
    private System.Windows.Forms.Button btnEditPath;
    private System.Windows.Forms.GroupBox grpFindParams;
    private System.Windows.Forms.GroupBox grpAutoCompute;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numMaxSkipCount;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numMaxWidthDeviation;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numMaxResults;
    private System.Windows.Forms.Label lblMaxSkipCount;
    private System.Windows.Forms.Label lblMaxWidthDeviation;
    private System.Windows.Forms.Label lblMaxResults;
    private System.Windows.Forms.Label lblContrastThresholdFindParam;
    private System.Windows.Forms.Label lblBeadWidth;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numContrastThresholdFindParam;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numBeadWidth;
    private System.Windows.Forms.CheckBox chkDarkBead;
    private System.Windows.Forms.CheckBox chkAutoCompute;
    private System.Windows.Forms.GroupBox grpTrainParams;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numSmoothingFactor;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numCaliperSpacing;
    private System.Windows.Forms.Label lblSmoothingFactor;
    private System.Windows.Forms.Label lblCaliperSpacing;
    private System.Windows.Forms.Label lblResultUsedForTrain;
    private System.Windows.Forms.CheckBox chkShowCurrentCoarsePath;
    /// <summary>
    /// Lists Subject.Pattern.FindResults. Row selection is synced both ways with
    /// Pattern.CurrentFindResultIndex.
    /// </summary>
    private CogBeadInspectFindResultsGridEditV2 gridFindResult;
    private System.Windows.Forms.GroupBox grpResults;
    private System.Windows.Forms.CheckBox chkShowDefects;
    private System.Windows.Forms.CheckBox chkShowBeadPath;
    private System.Windows.Forms.RadioButton radShowInputImageNone;
    private System.Windows.Forms.RadioButton radShowInputImageWithoutCopy;
    private System.Windows.Forms.RadioButton radShowInputImageWithCopy;
    private CogBeadInspectRunParamsEditV2 mRunParamsEdit;
    private System.Windows.Forms.GroupBox grpMaskAndFill;
    private System.Windows.Forms.RadioButton radFromSuggestedRunParams;
    private System.Windows.Forms.RadioButton radFromRunParams;
    private System.Windows.Forms.CheckBox chkShowMaskAndFill;
    private System.Windows.Forms.CheckBox chkShowTrainCalipers;
    private System.Windows.Forms.Button btnEditMaskOrFill;
    private System.Windows.Forms.Label lblTrainInfo;
    /// <summary>
    /// Shows trained or untrained status, or a mismatch between the mask list count and the trained
    /// caliper count.
    /// </summary>
    private CogInfoBox mTrainInfoBox;
    private System.Windows.Forms.Button mCopySuggestedButton;
    private System.Windows.Forms.Label lblFixedWidth;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numFixedWidth;
    private System.Windows.Forms.CheckBox chkFixedWidthEnabled;
    
    /// <summary>
    /// InitializeComponent has to run first because every Initialize method below wires handlers to
    /// controls it creates. The gates are created while no Subject is attached, and
    /// InitializeFromSubject points them at the tool later.
    /// </summary>
    public CogBeadInspectEditV2() : base(true)
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent();

      // Register child controls
      RegisterComponent(mStartCircleEdit);
      // Registered children follow this edit's in-use and queuing state.
      RegisterComponent(mRunParamsEdit);

      RegisterSubcontrolPath(mRunParamsEdit, "RunParams");

      // Each Initialize call builds its gates and hooks the delegate fields. The order among them
      // matters little, since each wires independent controls.
      InitializeBtnGrabTrainImage();

      InitializeLblControlState();

      InitializeDefectGrid();

      InitializeFindParams();

      InitializeFixedWidthTrainParams();

      InitializeBtnTrain();

      InitializeCogTrainInfoBox();

      InitializeFindResultsGrid();
      
      InitializeRunParamTabButtons();

      // Gate handlers can fire from a worker thread, so TrainImage_Changed and Found_Changed
      // marshal themselves onto the UI thread.
      CreateGate("Pattern.TrainImage").Changed += TrainImage_Changed; // Pattern.TrainImage
      CreateGate("Pattern.Found").Changed += Found_Changed; // Pattern.Found
      // Keeps the grid's selected row equal to the tool's current find result index when the tool
      // changes it.
      CreateGate("Pattern.CurrentFindResultIndex").Changed += CurrentIndex_Changed;
      
      // Runs last so that the localized texts replace the "~" placeholder texts set in
      // InitializeComponent.
      LocalizeStrings();
    }

    private void InitializeRunParamTabButtons()
    {
      AssertSubjectNotInUseBecauseInConstructor();
      // A change at either path re-evaluates the two run params buttons. The in-use delegate below
      // covers the case where only SubjectInUse flips.
      ICogGate btnsEnable = CreateGate("RunParams",
                                        "Pattern.TrainResult");
      btnsEnable.Changed += RunParamButtonsEnable_Changed;
      mSubjectInUseChangedDelegate += RunParamButtonsEnable_Changed;
    }

    private void RunParamButtonsEnable_Changed(object sender, CogChangedEventArgs e)
    {
      // Both buttons need a train result, because the mask editor and the copy form read
      // Pattern.TrainResult. If the subject is in use, or if any link from Subject down to
      // TrainResult is null, both are disabled.
      if (SubjectInUse  ||  Subject == null  || 
          Subject.RunParams == null ||
          Subject.Pattern == null ||
          Subject.Pattern.TrainResult == null)
      {
        btnEditMaskOrFill.Enabled = false;
        mCopySuggestedButton.Enabled = false;
      }
      else
      {
        AssertSafe();
        btnEditMaskOrFill.Enabled = true;
        mCopySuggestedButton.Enabled = true;
      }
    }

    private void CurrentIndex_Changed(object sender, CogChangedEventArgs e)
    {
      // Syncs in one direction only: tool to grid. Comparing first stops a round trip, because
      // SelectRow raises SelectedIDChanged, which writes the same index back to the tool, and the
      // compare then finds nothing to do.
      if (Subject != null)
      {
        if ( Subject.Pattern != null && gridFindResult.IDSelector.SelectedID != Subject.Pattern.CurrentFindResultIndex)
        {
          gridFindResult.SelectRow(Subject.Pattern.CurrentFindResultIndex);
        }
      }
    }

    private void InitializeBtnTrain()
    {
      AssertSubjectNotInUseBecauseInConstructor();

      // Found_Changed also re-evaluates btnTrain and btnEditPath when SubjectInUse flips, not only
      // when Pattern.Found changes.
      mSubjectInUseChangedDelegate += Found_Changed;
    }

    private void InitializeCogTrainInfoBox()
    {
      AssertSubjectNotInUseBecauseInConstructor();

      CreateGate("Pattern").Changed += delegate(object sender, CogChangedEventArgs e) // ~BeadInspectTool.Pattern
      {
        AssertSafe();
        // The box is enabled only while a pattern is attached.
        mTrainInfoBox.Enabled = Subject != null && Subject.Pattern != null;
      };

      // ~Pattern.Trained : Trained state changed
      // ~RunParams.MaskList : MaskList changed  
      CreateGate("Pattern.Trained", 
                 "RunParams.MaskList").Changed += delegate(object e, CogChangedEventArgs r)
      {
        // Rebuilds the info text whenever the trained state or the run params mask list changes. A
        // count mismatch takes priority over the trained and untrained messages.
        AssertSafe();
        if (Subject == null || Subject.Pattern == null)
        {
          // If Pattern is null, then this edit control has been disconnected from the tool.
          mTrainInfoBox.Text = "";
          return;
        }

        // Get the current number of masks in the Masklist
        if (Subject.RunParams != null && Subject.RunParams.MaskList != null)
        {
          // Example: with 12 masks and an untrained pattern, numTrainedCalipers stays 0 and
          // message _1 gets 12. With 12 masks and 10 trained calipers, message _2 gets 12 and 10.
          // With 10 and 10, the code falls through to the trained text.
          int maskListRunParamsCount = Subject.RunParams.MaskList.Count;
          int numTrainedCalipers = 0;


          // TrainResult is read only when Trained is true, so an untrained pattern counts as zero
          // calipers.
          if (Subject.Pattern.Trained)
          {
            numTrainedCalipers = Subject.Pattern.TrainResult.NumTrainedCalipers;
          }

          if (maskListRunParamsCount != numTrainedCalipers)
          {
            // A zero caliper count uses the one-argument message, because there is no trained
            // count to show.
            if (numTrainedCalipers == 0)
            {
              mTrainInfoBox.Text = CogLocalizer.FormatString(typeof(CogResourceKeys), @"RkTrainInfoMsgMismatch_1", maskListRunParamsCount);
            }
            else
            {
              mTrainInfoBox.Text = CogLocalizer.FormatString(typeof(CogResourceKeys), @"RkTrainInfoMsgMismatch_2", maskListRunParamsCount, numTrainedCalipers);
            }

            return;
          }
        }

        // This is reached when MaskList is null or its count matches the trained calipers. An
        // untrained pattern with an empty mask list lands here and shows the untrained text.
        if (Subject.Pattern.Trained)
        {
          mTrainInfoBox.Text = LocalizeString("RkTrainInfoMsgTrained");
        }
        else
        {
          mTrainInfoBox.Text = LocalizeString("RkTrainInfoMsgUntrained");
        }
      };
    }

    private void InitializeFindParams()
    {
      AssertSubjectNotInUseBecauseInConstructor();

      // ~Pattern.FindParameters.AutoCompute : AutoCompute changed
      CreateGate("Pattern.FindParams.AutoCompute").Changed += delegate(object e, CogChangedEventArgs r)
      {
        AssertSafe();
        // This is false whenever any link from Subject to FindParams is null, so the three inputs
        // are then not force-disabled.
        var autoComputed = (Subject != null &&
                            Subject.Pattern != null &&
                            Subject.Pattern.FindParams != null &&
                            Subject.Pattern.FindParams.AutoCompute);

        // When AutoCompute is on, the tool supplies bead width, contrast threshold and dark bead
        // itself, so their inputs are locked.
        mPropertyProvider.SetForceDisabled(numBeadWidth, autoComputed);
        mPropertyProvider.SetForceDisabled(numContrastThresholdFindParam, autoComputed);
        mPropertyProvider.SetForceDisabled(chkDarkBead, autoComputed);
      };
    }

    private void InitializeFixedWidthTrainParams()
    {
      AssertSubjectNotInUseBecauseInConstructor();

      // ~Pattern.FixedWidthEnabled : Fixed Width changed
      CreateGate("Pattern.FixedWidthEnabled").Changed += delegate(object e, CogChangedEventArgs r)
      {
        AssertSafe();
        // This is true only when a pattern is attached and fixed width is off. The value is passed
        // as the force-disabled flag, so numFixedWidth is locked while the checkbox is clear.
        var notForceDisabled = ((Subject != null) && (Subject.Pattern != null) &&
                                !Subject.Pattern.FixedWidthEnabled);

        mPropertyProvider.SetForceDisabled(numFixedWidth, notForceDisabled);
      };
    }

    private void InitializeFindResultsGrid()
    {
      // Register child controls
      RegisterComponent(gridFindResult);

      // User row selection in the grid flows back to the tool through
      // IDSelector_SelectedIDChanged.
      gridFindResult.IDSelector.SelectedIDChanged += IDSelector_SelectedIDChanged;
    }

    private void IDSelector_SelectedIDChanged(object sender, System.EventArgs e)
    {
      // The range check rejects -1 (no selection) and any ID beyond the list. Example: with 3 find
      // results only IDs 0, 1 and 2 are written to the tool.
      if (Subject != null &&
         Subject.Pattern != null &&
         gridFindResult.IDSelector.SelectedID > -1 && 
         gridFindResult.IDSelector.SelectedID < Subject.Pattern.FindResults.Count)
      {
        // The selected index in the grid has changed, notify the tool     
        Subject.Pattern.CurrentFindResultIndex = gridFindResult.IDSelector.SelectedID;
      }
    }

    private void InitializeDefectGrid()
    {
      // Reinitializes defectGrid from the subject's result defects.
      // This method will be called when mInitializeFromSubjectDelegate is queued below.
      CogChangedEventHandler initializeDefectGrid = delegate(object sender, CogChangedEventArgs e)
      {
        // The handler acts only when bit 1024 of StateFlags is set. Calls made with
        // CogChangedEventArgs(-1) pass a value with every bit set, so they always pass this test.
        if ((e.StateFlags & 1024L) != 0)
        {
          AssertSafe();
          if (Subject != null && Subject.Result != null)
          {
            // The docked grid and the floating results view both receive the same Result.Defects
            // collection.
            defectGrid.SetSubjectAndInitialize(Subject.Result.Defects);
            SetFloatingResultsSubject(Subject.Result.Defects);
          }
        }
      };

      // Register child controls
      RegisterComponent(defectGrid);

      AssertSubjectNotInUseBecauseInConstructor();

      // Make sure to queue up if the Subject is in use during the following events
      initializeDefectGrid(this, new CogChangedEventArgs(-1));      
      // After the immediate call above, the handler also runs on each InitializeFromSubject and on
      // each subject value change, so the defect grid follows a newly attached tool and each new
      // result.
      mInitializeFromSubjectDelegate += initializeDefectGrid;
      mSubjectValuesChangedDelegate += initializeDefectGrid;

      // Create a binding between our defect grid and this control for the local defect selector
      mLocalDefectSelectorBinding = new CogSelectorBinding(new CogGraphicCollectionToIDSelectorAdapter(this, "LastRun.InputImage.DefectsAreas"), defectGrid.DefectSelector);
    }

    /// <summary>
    /// Typed view over the base subject. The explicit cast throws if the base holds an object that
    /// is not a CogBeadInspectTool.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CogBeadInspectTool Subject
    {
      get
      {
        return (CogBeadInspectTool)GetSubject();
      }

      set
      {
        SetSubject(value);
      }
    }

    protected override void InitializeFromSubject()
    {
      // The base runs first so the new subject is in place before gates and panels read Subject.
      base.InitializeFromSubject();

      // Setup the gates
      foreach (ICogGate gate in mGates)
      {
        // The gates were built with the Subject that existed when CreateGate ran, often null in
        // the constructor. Here they are re-pointed so their Changed events follow the current
        // tool.
        gate.Subject = Subject; // adding or removing event handlers as necessary
      }

      // Handle the train panel
      SetupTrainPanel();

      // An open copy-suggested form is switched to the new tool as well, rather than staying on
      // the old one.
      if (mCopySuggestedForm != null)
      {
        mCopySuggestedForm.Subject = Subject;
      }

      if (mInitializeFromSubjectDelegate != null)
      {
        // Runs the defect grid initializer with all state flags set, so the grid is rebuilt for
        // the new subject.
        mInitializeFromSubjectDelegate(this, new CogChangedEventArgs(-1));
      }
    }

    protected override Control CreateFloatingResultsControl()
    {
      // The new grid starts with this edit's current in-use and queuing state, then is registered
      // so it follows later changes.
      CogBeadInspectDefectGridEditV2 newDefectGrid = new CogBeadInspectDefectGridEditV2(SubjectInUse, EnableDelegateQueuing);
      RegisterComponent(newDefectGrid);
      return newDefectGrid;
    }

    protected override void OnFloatingResultsOpened(Control resultsControl)
    {
      // Registers the floating grid under the Result.Defects path of the subject.
      RegisterSubcontrolPath(resultsControl, "Result.Defects");

      // Ties the floating grid's selection to the docked grid's selection for as long as the
      // floating view is open.
      mFloatingResultSelectorBinding = new CogSelectorBinding(defectGrid.DefectSelector, ((CogBeadInspectDefectGridEditV2)resultsControl).DefectSelector);
      
      base.OnFloatingResultsOpened(resultsControl);
    }

    protected override void OnFloatingResultsClosed(Control resultsControl)
    {
      // Undoes the registration and path mapping from CreateFloatingResultsControl and
      // OnFloatingResultsOpened.
      UnregisterComponent(resultsControl);
      UnregisterSubcontrolPath(resultsControl);

      mFloatingResultSelectorBinding.Dispose(false, false);
      // Cleared so a later open creates a fresh binding.
      mFloatingResultSelectorBinding = null;

      base.OnFloatingResultsClosed(resultsControl);
    }

    protected override void OnHelpClick()
    {
      ShowBrowsigatorHelp("CogBeadInspectEditV2", LocalizeString("RkBrowsigatorCogBeadInspectEditV2"), "VisionPro.Documentation.chm", "BB0E315C-2FCD-4c14-81E9-0C1CBB8985B1.htm");
    }
    
    protected override void OnElectricClick(bool pressed)
    {
      base.OnElectricClick(pressed);
      // Applied after the base call, so the start circle editor's electric indicators stay hidden
      // whatever the base set.
      mStartCircleEdit.ShowElectricIndicators = false;
    }   

    #region Train Panel

    //****************************
    // Train Panel
    //****************************
    private void SetupTrainPanel()
    {
      AssertSafe();

      // The start circle editor is bound only when the whole chain down to FindParams exists.
      // Otherwise it is detached.
      if (Subject != null && Subject.Pattern != null && Subject.Pattern.FindParams != null)
      {
        mStartCircleEdit.Subject = Subject.Pattern.FindParams.StartCircle;

        if (Subject.Pattern.TrainImage != null)
        {
          // A null train image leaves the previous image in place here, unlike TrainImage_Changed,
          // which assigns it as is.
          mStartCircleEdit.Image = (ICogImage)Subject.Pattern.TrainImage;
        }

        // Train and Edit Path need a found coarse path and an idle tool.
        btnTrain.Enabled = (Subject.Pattern.Found && !SubjectInUse);
        btnEditPath.Enabled = (Subject.Pattern.Found && !SubjectInUse);
      }
      else
      {
        mStartCircleEdit.Subject = null;
      }
    }

    private void TrainImage_Changed(object sender, CogChangedEventArgs e)
    {
      // Invoke blocks until the UI thread has run this handler with the same arguments. The early
      // return keeps the rest from running on the worker thread.
      if (InvokeRequired)
      {
        // finish this later on the right thread
        Invoke(new CogChangedEventHandler(TrainImage_Changed), new object[] { sender, e });
        return;
      }

      if (Subject != null && Subject.Pattern != null)
      {
        mStartCircleEdit.Image = (ICogImage)Subject.Pattern.TrainImage; // because it displays the train image
      }

      // Find needs a train image, a pattern and an idle tool.
      if (SubjectInUse || Subject == null || Subject.Pattern == null)
      {
        btnFind.Enabled = false;
      }
      else
      {
        btnFind.Enabled = (Subject.Pattern.TrainImage != null);
      }
    }

    private void Found_Changed(object sender, CogChangedEventArgs e)
    {
      // This is marshalled like TrainImage_Changed, because it also runs from SubjectInUseChanged
      // and from gate events.
      if (InvokeRequired)
      {
        // finish this later on the right thread
        Invoke(new CogChangedEventHandler(Found_Changed), new object[] { sender, e });
        return;
      }

      // btnTrain & btnEditPath are enabled when:
      // !SubjectInUse && InputImage != null && Subject.Pattern != null && Subject.Pattern.Found
      bool enableVal = (!SubjectInUse && InputImage != null && Subject.Pattern != null && Subject.Pattern.Found);
      btnTrain.Enabled = enableVal;
      btnEditPath.Enabled = enableVal;

      // Get the found results for the find results grid
      // set the subject for the results grid so it will adjust to the correct number of rows before 
      // doing other things.
      if (Subject != null && Subject.Pattern != null && Subject.Pattern.FindResults != null)
      {         
        // The grid is given the results before SelectRow, so the row count is right when the
        // current index is selected.
        gridFindResult.SetSubjectAndInitialize(Subject.Pattern.FindResults);
        gridFindResult.SelectRow(Subject.Pattern.CurrentFindResultIndex);
      }
      else
      {
        // With no pattern or results, the grid is emptied.
        gridFindResult.SetSubjectAndInitialize(null);
      }
      
    }
    #endregion

    private static string LocalizeString(string key)
    {
      // All labels and messages come from the CogResourceKeys resource set.
      return CogLocalizer.GetString(typeof(CogResourceKeys), key);
    }    

    private void ToolTipSet(Control target, string key)
    {
      // The tooltip text is wrapped by CogHandy.WrapText with 100 as its limit, so long tooltips
      // show on several lines.
      mToolTips.SetToolTip(target, CogHandy.WrapText(CogLocalizer.GetString(typeof(CogResourceKeys), key), 100));
    }

    // Set up strings displayed on form
    private void LocalizeStrings()
    {
      // tabs
      tpgSettings.Text         = LocalizeString("RkTrainTab");
      // Each label, button and group text set here replaces the "~" placeholder text from
      // InitializeComponent. Tooltips use the matching ToolTip keys.
      tpgRunParams.Text        = LocalizeString("RkRunParamsTab");
      tpgResults.Text          = LocalizeString("RkResultsTab");
      tpgGraphics.Text         = LocalizeString("RkGraphicsTab");

      // Find params
      grpFindParams.Text       = LocalizeString("RkFindParamsGroup");
      btnFind.Text             = LocalizeString("RkFindButton");
      ToolTipSet(btnFind,           "RkFindButtonToolTip");

      btnGrabTrainImage.Text   = LocalizeString("RkGrabTrainImageButton");
      ToolTipSet(btnGrabTrainImage, "RkGrabTrainImageToolTip");

      grpStartCircle.Text      = LocalizeString("RkStartCircleGroupBox");

      chkAutoCompute.Text      = LocalizeString("RkAutoCompute");
      ToolTipSet(chkAutoCompute,    "RkAutoComputeToolTip");
      
      lblBeadWidth.Text        = LocalizeString("RkBeadWidth");
      ToolTipSet(lblBeadWidth,      "RkBeadWidthToolTip");
      ToolTipSet(numBeadWidth,      "RkBeadWidthToolTip");
      
      lblContrastThresholdFindParam.Text = LocalizeString("RkContrastThreshold");
      ToolTipSet(lblContrastThresholdFindParam,       "RkContrastThresholdFindParamToolTip");
      ToolTipSet(numContrastThresholdFindParam,       "RkContrastThresholdFindParamToolTip");
      
      chkDarkBead.Text         = LocalizeString("RkDarkBead");
      ToolTipSet(chkDarkBead,       "RkDarkBeadToolTip");
      
      lblMaxResults.Text       = LocalizeString("RkMaxResults");
      ToolTipSet(lblMaxResults,     "RkMaxResultsToolTip");
      ToolTipSet(numMaxResults,     "RkMaxResultsToolTip");
      
      lblMaxWidthDeviation.Text        = LocalizeString("RkMaxWidthDeviation");
      ToolTipSet(lblMaxWidthDeviation,       "RkMaxWidthDeviationToolTip");
      ToolTipSet(numMaxWidthDeviation,       "RkMaxWidthDeviationToolTip");
      
      lblMaxSkipCount.Text     = LocalizeString("RkMaxSkipCount");
      ToolTipSet(lblMaxSkipCount,   "RkMaxSkipCountToolTip");
      ToolTipSet(numMaxSkipCount,   "RkMaxSkipCountToolTip");      

      // Train params
      grpTrainParams.Text      = LocalizeString("RkTrainParamsGroup");       

      lblCaliperSpacing.Text  = LocalizeString("RkCaliperSpacing");
      ToolTipSet(lblCaliperSpacing,    "RkCaliperSpacingToolTip");
      ToolTipSet(numCaliperSpacing,     "RkCaliperSpacingToolTip");
      
      lblSmoothingFactor.Text     = LocalizeString("RkSmoothingFactor");
      ToolTipSet(lblSmoothingFactor,  "RkSmoothingFactorToolTip");
      ToolTipSet(numSmoothingFactor,   "RkSmoothingFactorToolTip");

      lblFixedWidth.Text   = LocalizeString("RkFixedWidth");
      ToolTipSet(lblFixedWidth, @"RkFixedWidthToolTip");
      ToolTipSet(chkFixedWidthEnabled, @"RkFixedWidthEnabledToolTip");
      ToolTipSet(numFixedWidth, @"RkFixedWidthToolTip");

      btnTrain.Text            = LocalizeString("RkTrainButton");
      ToolTipSet(btnTrain,          "RkTrainButtonToolTip");
      
      lblResultUsedForTrain.Text = LocalizeString("RkResultUsedForTrain");

      btnEditPath.Text          = LocalizeString("RkEditPathButton");
      ToolTipSet(btnEditPath,        "RkEditPathButtonToolTip");

      lblTrainInfo.Text = LocalizeString("RkTrainInfo");
      ToolTipSet(lblTrainInfo, "RkTrainInfoToolTip");
      ToolTipSet(mTrainInfoBox, "RkTrainInfoToolTip");

      // Graphics tab
      
      // "On Train Image" box
      grpGraphicsInputs.Text = LocalizeString("RkFindFeatures");

      chkShowStartCircle.Text       = LocalizeString("RkShowStartingCircle");
      ToolTipSet(chkShowStartCircle,     "RkShowStartingCircleToolTip");
      
      chkShowCoarsePathUsedInTrain.Text              = LocalizeString("RkShowCoarsePathUsedInTrain");
      ToolTipSet(chkShowCoarsePathUsedInTrain,            "RkShowCoarsePathUsedInTrainToolTip");
      
      chkShowCurrentCoarsePath.Text  = LocalizeString("RkShowCurrentCoarsePath");
      ToolTipSet(chkShowCurrentCoarsePath,"RkShowCurrentCoarsePathToolTip");

      // "Train Graphics" box
      grpTrainFeatures.Text        = LocalizeString("RkGroupBoxTrainFeatures");
      
      chkShowTrainPath.Text = LocalizeString("RkShowTrainPath");
      ToolTipSet(chkShowTrainPath, "RkShowTrainPathToolTip");

      chkShowTrainCalipers.Text = LocalizeString("RkShowTrainCalipers");
      ToolTipSet(chkShowTrainCalipers, "RkShowTrainCalipersToolTip");

      chkShowMaskAndFill.Text = LocalizeString("RkShowMaskAndFill");
      ToolTipSet(chkShowMaskAndFill, "RkShowMaskAndFillToolTip");

      grpMaskAndFill.Text = LocalizeString("RkMaskAndFillFrom");
      radFromRunParams.Text = LocalizeString("RkFromRunParams");
      ToolTipSet(radFromRunParams, "RkFromRunParamsToolTip");
      radFromSuggestedRunParams.Text = LocalizeString("RkFromSuggestedRunParams");
      ToolTipSet(radFromSuggestedRunParams, "RkFromSuggestedRunParamsToolTip");
      
      // "Results" box
      grpResults.Text = LocalizeString("RkResultsGraphics");
      
      chkShowDefects.Text = LocalizeString("RkShowDefects");
      ToolTipSet(chkShowDefects, "RkShowDefectsToolTip");
      
      chkShowBeadPath.Text = LocalizeString("RkShowBeadPath");
      ToolTipSet(chkShowBeadPath, "RkShowBeadPathToolTip");
      
      // "Diagnostics" box
      grpGraphicsDiagnostics.Text = LocalizeString("RkDiagnostics");
      radShowInputImageWithoutCopy.Text = LocalizeString("RkShowInputImageWithoutCopy");
      ToolTipSet(radShowInputImageWithoutCopy, "RkShowInputImageWithoutCopyTip");
      
      radShowInputImageWithCopy.Text = LocalizeString("RkShowInputImageWithCopy");
      ToolTipSet(radShowInputImageWithCopy,    "RkShowInputImageWithCopyTip");
      
      radShowInputImageNone.Text = LocalizeString("RkShowInputImageNone");
      ToolTipSet(radShowInputImageNone, "RkShowInputImageNoneTip");

      //  Where to get graphics from
      btnEditMaskOrFill.Text = LocalizeString("RkEditMaskOrFillButton");
      mCopySuggestedButton.Text = LocalizeString("RkCopySuggestedButton");

      ToolTipSet(btnEditMaskOrFill, "RkEditMaskOrFillButtonToolTip");
      ToolTipSet(mCopySuggestedButton,  "RkCopySuggestedButtonToolTip");
    }

    //****************************
    // Support methods
    //****************************
    private ICogGate CreateGate(params string[] path)
    {
      // The gate starts on the current Subject and is kept in mGates, so InitializeFromSubject can
      // retarget it and Dispose can release it.
      AssertSafe();
      ICogGate ret = new CogGate(this, Subject, path);
      mGates.Add(ret);
      return ret;
    }

    private void AssertSubjectNotInUseBecauseInConstructor()
    {
    }

    //*****************************
    // CompatibilityServices
    //*****************************

    // Properties and Methods needed to act like a ToolblockEditV2 or PMAlignEditV2
    private IPellaRioData InputImage
    {
      get
      {
        // Returns the tool's input image, or null when no tool is attached. Enable checks use this
        // null as their first guard.
        AssertSafe();
        if (Subject != null)
        {
          return Subject.InputImage; 
        }
        return null;
      }
    }
    
    protected override void SubjectInUseChanged()
    {
      // The find result grid is locked while the tool is busy, so selection changes cannot write
      // CurrentFindResultIndex during a run.
      gridFindResult.Enabled = !SubjectInUse;

      base.SubjectInUseChanged();

      if (mSubjectInUseChangedDelegate != null)
      {
        // This runs after the base, so every handler reads the updated SubjectInUse value.
        mSubjectInUseChangedDelegate(this, new CogChangedEventArgs(-1));
      }
    }

    protected override void EnableDelegateQueuingChanged()
    {
      base.EnableDelegateQueuingChanged();

      // The buttons need their enabled state set when EnableDelegateQueuingChanged
      if (mEnableDelegateQueuingChangedDelegate != null)
        mEnableDelegateQueuingChangedDelegate(this, new CogChangedEventArgs(-1));
    }

    protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
    {
      base.SubjectValuesChanged(sender, e);
      
      if (mSubjectValuesChangedDelegate != null)
      {
        // The args are forwarded unchanged, so the defect grid handler can apply its own 1024 flag
        // test.
        mSubjectValuesChangedDelegate(this, e);
      }
      // Bit 512 of StateFlags triggers a rebuild of the train panel bindings and button states.
      if ((e.StateFlags & 512L) != 0)
      {
        SetupTrainPanel();
      }
    }
    //*****************************

    private void InitializeLblControlState()
    {
      // Pattern : ~BeadInspectTool.Pattern
      // PatternFound : ~Pattern.Found      
      // PatternTrained : ~Pattern.Trained  
      CreateGate("Pattern", "Pattern.Found", "Pattern.Trained").Changed += controlState_Changed; 
    }

    /// <summary>
    /// Updates the status label and the train path label when the pattern, its found state or its
    /// trained state changes. With no Subject the labels are left as they are.
    /// </summary>
    private void controlState_Changed(object sender, CogChangedEventArgs e)
    {
      AssertSafe();
      if (Subject == null)
      {
        return;
      }

      if (Subject.Pattern == null)
      {
        lblControlState.Text = LocalizeString("RkToolStateNoPatternAttached");
        lblResultUsedForTrain.Text = "";
        return;
      }

      // Found and not trained shows the found state. Found and trained shows the trained state.
      // Any not-found pattern shows untrained, even if Trained is true.
      if (Subject.Pattern.Found && !Subject.Pattern.Trained)
      {
        lblControlState.Text = LocalizeString("RkToolStateFound");
        lblResultUsedForTrain.Text = "";
      }
      else if (Subject.Pattern.Found && Subject.Pattern.Trained)
      {
        lblControlState.Text = LocalizeString("RkToolStateTrained");
        string trainCoarsePathIndexText = LocalizeString("RkTrainCoarsePathIndexText");
        // FindResultIndexUsedInTrain is inserted as argument {0} of the localized template.
        lblResultUsedForTrain.Text = String.Format(trainCoarsePathIndexText, Subject.Pattern.FindResultIndexUsedInTrain);
      }
      else
      {
        lblControlState.Text = LocalizeString("RkToolStateUntrained");
        lblResultUsedForTrain.Text = "";
      }
    }   

    protected override void ShowToolTipsChanged()
    {
      base.ShowToolTipsChanged();         
    }

    private void InitializeBtnGrabTrainImage()
    {
      AssertSubjectNotInUseBecauseInConstructor();

      // Gate for button GrabTrainImage's Enable
      // Depends on InputImage and Pattern
      ICogGate btnGrabNotInUseEnable = CreateGate("InputImage", "Pattern");
      // delegate for button GrabTrainImage's Enable
      CogChangedEventHandler btnGrabNotInUseEnable_Changed = delegate(object sender, CogChangedEventArgs e)
      {
        // Same short-circuit as Found_Changed: a null InputImage, including the no-Subject case,
        // makes ok false before Subject.Pattern is read. The start circle editor shares this
        // enable state with the grab button.
        bool ok = (!SubjectInUse && InputImage != null && Subject.Pattern != null);
        btnGrabTrainImage.Enabled = ok;
        mStartCircleEdit.Enabled = ok;
        // also set btnFind
        btnFind.Enabled = (ok && Subject.Pattern.TrainImage != null);
      };

      // The enable handler runs once now, then again on gate changes, SubjectInUse changes and
      // delegate queuing changes.
      InitializeButton(btnGrabTrainImage, btnGrabNotInUseEnable, btnGrabNotInUseEnable_Changed, btnGrabTrainImage_Click);
    }

    private void btnGrabTrainImage_Click(object sender, System.EventArgs e)
    {
      try
      {
        // The input image becomes the train image. An ArgumentException from this assignment is
        // reported to the user instead of propagating.
        Subject.Pattern.TrainImage = InputImage; // ~CogBeadInspectTool.Pattern.TrainImage
      }
      catch (ArgumentException)
      {
        MessageBox.Show(LocalizeString("RkInvalidTrainImage"), LocalizeString("RkInvalidTrainImageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    private void InitializeButton(Button button,
                                  ICogGate enabler, 
                                  CogChangedEventHandler OnEnable, 
                                  EventHandler OnClick)
    {
      InitializeControl(enabler, OnEnable);
      button.Click += OnClick;
    }

    private void InitializeControl(ICogGate enabler, 
                                  CogChangedEventHandler OnEnable)
    {
      AssertSubjectNotInUseBecauseInConstructor();

      // Runs once right away so the control starts in a consistent enabled state before any event
      // fires.
      OnEnable(this, new CogChangedEventArgs(-1));
      enabler.Changed += OnEnable;
      mSubjectInUseChangedDelegate += OnEnable;
      mEnableDelegateQueuingChangedDelegate += OnEnable;
    }

    private void btnFind_Click(object sender, System.EventArgs e)
    {
      CogWaitCursor waitCursor = new CogWaitCursor();
      // Find runs only when a train image exists. An exception from Find is shown with its
      // message, and the wait cursor is released in finally.
      if (Subject != null && Subject.Pattern != null && Subject.Pattern.TrainImage != null)
      {
        try
        {
          Subject.Pattern.Find();
        }
        catch (Exception exception)
        {
          MessageBox.Show(exception.Message, LocalizeString("RkFindFailed"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        finally
        {
          waitCursor.Dispose();
        }
      }
    }

    private void btnTrain_Click(object sender, System.EventArgs e)
    {
      CogWaitCursor waitCursor = new CogWaitCursor();
      // Train needs a found coarse path, the same condition the button's enable state uses.
      if (Subject != null && Subject.Pattern != null && Subject.Pattern.Found)
      {
        try
        {
          Subject.Pattern.Train();
        }
        catch (Exception ex)
        {
          MessageBox.Show(ex.Message, LocalizeString("RkTrainFailed"), MessageBoxButtons.OK, MessageBoxIcon.Hand);         
        }
        finally
        {
          waitCursor.Dispose();
        }
      }
    }

    private void Form1_Closing(object sender, FormClosingEventArgs e)
    {
      // unhook the form so we don't react to its close
      // we could retract this but the reentrancy makes it more than a one liner
      contourEditForm.FormClosing -= Form1_Closing; 

      // Nothing is written back unless the contour was modified. In that case the new coarse
      // contour is pushed to the pattern and the results grid is rebuilt around the current find
      // result.
      if (contourEditForm.ContourModified)
      {
        CogWaitCursor waitCursor = new CogWaitCursor();
        try
        {
          // get the new coarse contour and train
          Subject.Pattern.SetCoarseContour(contourEditForm.UpdatedContour);
          // set the subject for the results grid so it will adjust to the correct number of rows before doing other things. 
          gridFindResult.SetSubjectAndInitialize(null);
          gridFindResult.SetSubjectAndInitialize(Subject.Pattern.FindResults);
          gridFindResult.SelectRow(Subject.Pattern.CurrentFindResultIndex);
        }
        catch(Exception ex)
        {
          // Any failure in SetCoarseContour or in the grid refresh is reported in a message box,
          // and the wait cursor is still released.
          MessageBox.Show(ex.Message, LocalizeString("RkEditFailed"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        finally
        {
          waitCursor.Dispose();
        }
      }
    }

    private void btnEditMaskOrFill_Click(object sender, System.EventArgs e)
    {
      AssertSafe();

      // This starts as the tool's own run params. It is replaced by a new object only when the
      // user accepts the mismatch dialog, so in that path the edit dialog works on the
      // replacement.
      CogBeadInspectRunParams runParams = Subject.RunParams;

      // We need to check to make sure the number of masks returned from the train result match
      // What number of masks is stored in the maskList of run params.
      if (Subject.RunParams.MaskList != null && Subject.Pattern.TrainResult.NumTrainedCalipers != Subject.RunParams.MaskList.Count)
      {
        // Example: 10 trained calipers against 12 masks opens this dialog with 10 and 12, and the
        // user picks how to bring the lists back in line.
        CogLengthMismatchMessageBoxForm lengthMismatchForm = new CogLengthMismatchMessageBoxForm(
          Subject.Pattern.TrainResult.NumTrainedCalipers, Subject.RunParams.MaskList.Count);

        DialogResult lengthMismatchResult = lengthMismatchForm.ShowDialog();
        if (lengthMismatchResult == DialogResult.OK)
        {
          // List changes from here on go to this new object. Subject.RunParams stays as it was
          // until the edit dialog returns OK.
          runParams = new CogBeadInspectRunParams(runParams);
          // Find out what the user chose to do, recreate lists or just update.
          if (lengthMismatchForm.UserSelection == CogLengthMismatchMessageBoxForm.LengthMismatchDialogResult.UpdateLists)
          {
            // Rebuilds the mask and fill lists from the train result's suggested run params.
            runParams.CreateAndCopyMaskAndFillLists(Subject.Pattern.TrainResult.GetSuggestedRunParams());
          }
          else if (lengthMismatchForm.UserSelection == CogLengthMismatchMessageBoxForm.LengthMismatchDialogResult.RecreateDiscard)
          {
            // Recreates lists sized from the train result, dropping the existing entries.
            runParams.CreateMaskAndFillLists(Subject.Pattern.TrainResult);
          }
          else if (lengthMismatchForm.UserSelection == CogLengthMismatchMessageBoxForm.LengthMismatchDialogResult.RecreateCopy)
          {
            // Recreates the lists from the train result, then copies in entries from the tool's
            // current run params.
            runParams.CreateMaskAndFillLists(Subject.Pattern.TrainResult);
            runParams.CopyMaskAndFillLists(Subject.RunParams);
          }
        }
        else if (lengthMismatchResult == DialogResult.Cancel)
        {
          // Cancel disposes the dialog and skips the mask editor entirely.
          lengthMismatchForm.Dispose();
          return;
        }
        // Any dialog result other than OK or Cancel falls through with the tool's own run params.
        lengthMismatchForm.Dispose();
      }

      // The editor gets the train result, the chosen run params and the tooltip setting, and shows
      // the train image.
      CogBeadInspectMaskAndFillEdgeEditForm maskEditDlg = new CogBeadInspectMaskAndFillEdgeEditForm(Subject.Pattern.TrainResult, runParams, ShowToolTips);       
      maskEditDlg.Subject = (ICogImage)Subject.Pattern.TrainImage;
      if (maskEditDlg.ShowDialog() == DialogResult.OK)
      {
        // SubjectInUse is checked after the modal dialog closes, because it can change while the
        // dialog is open. A busy tool gets an error instead of the edits.
        if (SubjectInUse)
        {
          MessageBox.Show(LocalizeString("RkMaskEditFailedSubjectInUse"), LocalizeString("RkEditFailed"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        else if (Subject != null && Subject.RunParams != null)
        {
          // A null mask list in the edited params removes the tool's mask and fill lists.
          // Otherwise the edited lists are copied into the tool's run params.
          if (maskEditDlg.ModifiedRunParameters.MaskList != null)
          {
            Subject.RunParams.CreateAndCopyMaskAndFillLists(maskEditDlg.ModifiedRunParameters);
          }
          else
          {
            Subject.RunParams.DestroyMaskAndFillLists();
          }
        }
      }
      // The dialog is disposed whether it returned OK or not.
      maskEditDlg.Dispose();
    }

    private void mCopySuggestedButton_Click(object sender, EventArgs e)
    {
      // Only one copy form exists at a time. A second click brings the open one to the front.
      if (mCopySuggestedForm != null)
      {
        mCopySuggestedForm.Activate();
        return;
      }

      AssertSafe();
      
      mCopySuggestedForm = new CogCopySuggestedEditForm();

      // Set the delegate queuing before the form is partially parented, since the Bead Inspect edit is already parented
      mCopySuggestedForm.SubcontrolToRegister.EnableDelegateQueuing = EnableDelegateQueuing;

      // Register it with this edit's CogMultithreadedComponent collection to achieve proper edit behavior
      RegisterComponent(mCopySuggestedForm.SubcontrolToRegister);

      // Listen for closing and closed so it can be unregistered from this edit
      mCopySuggestedForm.Closing += mCopySuggestedForm_Closing;
      // Closing and Closed split the cleanup: Closing unregisters the subcontrol, Closed detaches
      // the subject and clears the field.
      mCopySuggestedForm.Closed += mCopySuggestedForm_Closed;

      // Set Subject and show
      mCopySuggestedForm.Subject = Subject;
      mCopySuggestedForm.Show();
    }

    private void mCopySuggestedForm_Closing(object sender, CancelEventArgs e)
    {
      // The subcontrol is unregistered while the form still exists, and the Closing handler
      // unhooks itself.
      UnregisterComponent(mCopySuggestedForm.SubcontrolToRegister);
      mCopySuggestedForm.Closing -= mCopySuggestedForm_Closing;
    }

    private void mCopySuggestedForm_Closed(object sender, EventArgs e)
    {
      mCopySuggestedForm.Closed -= mCopySuggestedForm_Closed;
      mCopySuggestedForm.Subject = null;
      mCopySuggestedForm.Dispose();
      // Clearing the field lets the next click create a fresh form.
      mCopySuggestedForm = null;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Gates are disposed first so no gate handler runs against controls being torn down.
        foreach (ICogGate gate in mGates)
          gate.Dispose();
        if (mLocalDefectSelectorBinding != null)
        {
          mLocalDefectSelectorBinding.Dispose(true, false);
          mLocalDefectSelectorBinding = null;
        }
        if (mCopySuggestedForm != null)
        {
          // Close raises the form's Closing and Closed handlers, which unregister, dispose and
          // clear mCopySuggestedForm.
          mCopySuggestedForm.Close();
        }
        // Detaching the subject goes through SetSubject, so the base can release its hold on the
        // tool before components are disposed.
        Subject = null;
        if (components != null)
        {
          components.Dispose();
        }
      }
      // The base dispose runs last, for both the disposing and finalizer paths.
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogBeadInspectEditV2));
      tpgGraphics = new System.Windows.Forms.TabPage();
      grpResults = new System.Windows.Forms.GroupBox();
      chkShowDefects = new System.Windows.Forms.CheckBox();
      chkShowBeadPath = new System.Windows.Forms.CheckBox();
      grpTrainFeatures = new System.Windows.Forms.GroupBox();
      grpMaskAndFill = new System.Windows.Forms.GroupBox();
      radFromSuggestedRunParams = new System.Windows.Forms.RadioButton();
      radFromRunParams = new System.Windows.Forms.RadioButton();
      chkShowTrainCalipers = new System.Windows.Forms.CheckBox();
      chkShowTrainPath = new System.Windows.Forms.CheckBox();
      chkShowMaskAndFill = new System.Windows.Forms.CheckBox();
      grpGraphicsInputs = new System.Windows.Forms.GroupBox();
      chkShowCurrentCoarsePath = new System.Windows.Forms.CheckBox();
      chkShowCoarsePathUsedInTrain = new System.Windows.Forms.CheckBox();
      chkShowStartCircle = new System.Windows.Forms.CheckBox();
      grpGraphicsDiagnostics = new System.Windows.Forms.GroupBox();
      radShowInputImageNone = new System.Windows.Forms.RadioButton();
      radShowInputImageWithoutCopy = new System.Windows.Forms.RadioButton();
      radShowInputImageWithCopy = new System.Windows.Forms.RadioButton();
      tpgResults = new System.Windows.Forms.TabPage();
      defectGrid = new CogBeadInspectDefectGridEditV2();
      tpgRunParams = new System.Windows.Forms.TabPage();
      mCopySuggestedButton = new System.Windows.Forms.Button();
      btnEditMaskOrFill = new System.Windows.Forms.Button();
      mRunParamsEdit = new Cognex.VisionPro.EdgeInspect.CogBeadInspectRunParamsEditV2();
      mStartCircleEdit = new CogCircleEditV2();
      btnGrabTrainImage = new System.Windows.Forms.Button();
      btnFind = new System.Windows.Forms.Button();
      btnTrain = new System.Windows.Forms.Button();
      grpStartCircle = new System.Windows.Forms.GroupBox();
      btnEditPath = new System.Windows.Forms.Button();
      grpFindParams = new System.Windows.Forms.GroupBox();
      numMaxSkipCount = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      numMaxWidthDeviation = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      numMaxResults = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      lblMaxSkipCount = new System.Windows.Forms.Label();
      lblMaxWidthDeviation = new System.Windows.Forms.Label();
      lblMaxResults = new System.Windows.Forms.Label();
      grpAutoCompute = new System.Windows.Forms.GroupBox();
      lblContrastThresholdFindParam = new System.Windows.Forms.Label();
      lblBeadWidth = new System.Windows.Forms.Label();
      numContrastThresholdFindParam = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      numBeadWidth = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      chkDarkBead = new System.Windows.Forms.CheckBox();
      chkAutoCompute = new System.Windows.Forms.CheckBox();
      grpTrainParams = new System.Windows.Forms.GroupBox();
      chkFixedWidthEnabled = new System.Windows.Forms.CheckBox();
      lblFixedWidth = new System.Windows.Forms.Label();
      numFixedWidth = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      numSmoothingFactor = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      numCaliperSpacing = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      lblSmoothingFactor = new System.Windows.Forms.Label();
      lblCaliperSpacing = new System.Windows.Forms.Label();
      lblResultUsedForTrain = new System.Windows.Forms.Label();
      mTrainInfoBox = new CogInfoBox();
      lblTrainInfo = new System.Windows.Forms.Label();
      gridFindResult = new CogBeadInspectFindResultsGridEditV2();
      ((System.ComponentModel.ISupportInitialize)this.sbpIcon).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.sbpStatusCode).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.sbpStatusMessage).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.sbpProcessingTime).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.sbpTotalTime).BeginInit();
      this.tabControl.SuspendLayout();
      this.tpgSettings.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)this.mainSplitContainer).BeginInit();
      this.mainSplitContainer.Panel1.SuspendLayout();
      this.mainSplitContainer.Panel2.SuspendLayout();
      this.mainSplitContainer.SuspendLayout();
      this.tpgGraphics.SuspendLayout();
      this.grpResults.SuspendLayout();
      this.grpTrainFeatures.SuspendLayout();
      this.grpMaskAndFill.SuspendLayout();
      this.grpGraphicsInputs.SuspendLayout();
      this.grpGraphicsDiagnostics.SuspendLayout();
      this.tpgResults.SuspendLayout();
      this.tpgRunParams.SuspendLayout();
      this.grpStartCircle.SuspendLayout();
      this.grpFindParams.SuspendLayout();
      this.grpAutoCompute.SuspendLayout();
      this.grpTrainParams.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // sbrStatus
      // 
      this.sbrStatus.Location = new System.Drawing.Point(0, 439);
      this.sbrStatus.Size = new System.Drawing.Size(748, 17);
      // 
      // tbrButtons
      // 
      this.tbrButtons.Size = new System.Drawing.Size(748, 28);
      // 
      // sbpStatusMessage
      // 
      this.sbpStatusMessage.Width = 501;
      // 
      // imlButtons
      // 
      this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
      this.imlButtons.Images.SetKeyName(0, "");
      this.imlButtons.Images.SetKeyName(1, "");
      this.imlButtons.Images.SetKeyName(2, "");
      this.imlButtons.Images.SetKeyName(3, "");
      this.imlButtons.Images.SetKeyName(4, "");
      this.imlButtons.Images.SetKeyName(5, "");
      this.imlButtons.Images.SetKeyName(6, "");
      this.imlButtons.Images.SetKeyName(7, "");
      this.imlButtons.Images.SetKeyName(8, "");
      this.imlButtons.Images.SetKeyName(9, "");
      this.imlButtons.Images.SetKeyName(10, "");
      this.imlButtons.Images.SetKeyName(11, "");
      this.imlButtons.Images.SetKeyName(12, "");
      this.imlButtons.Images.SetKeyName(13, "");
      // 
      // tbbSave
      // 
      this.tbbSave.Enabled = true;
      // 
      // sbpProcessingTime
      // 
      this.sbpProcessingTime.Text = "";
      // 
      // tbbSaveAs
      // 
      this.tbbSaveAs.Enabled = true;
      // 
      // sbpTotalTime
      // 
      this.sbpTotalTime.Text = "";
      // 
      // mCogRecordsDisplay
      // 
      this.mCogRecordsDisplay.Size = new System.Drawing.Size(255, 411);
      this.mCogRecordsDisplay.TabIndex = 19;
      // 
      // tabControl
      // 
      this.tabControl.Controls.Add(this.tpgRunParams);
      this.tabControl.Controls.Add(this.tpgGraphics);
      this.tabControl.Controls.Add(this.tpgResults);
      this.tabControl.Size = new System.Drawing.Size(489, 411);
      this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgRunParams, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
      // 
      // tpgSettings
      // 
      this.tpgSettings.Controls.Add(this.lblTrainInfo);
      this.tpgSettings.Controls.Add(this.mTrainInfoBox);
      this.tpgSettings.Controls.Add(this.gridFindResult);
      this.tpgSettings.Controls.Add(this.grpTrainParams);
      this.tpgSettings.Controls.Add(this.grpFindParams);
      this.tpgSettings.Controls.Add(this.btnEditPath);
      this.tpgSettings.Size = new System.Drawing.Size(481, 385);
      this.tpgSettings.Text = "~Train";
      // 
      // lblControlState
      // 
      this.lblControlState.Location = new System.Drawing.Point(9, 356);
      // 
      // mainSplitContainer
      // 
      this.mainSplitContainer.Size = new System.Drawing.Size(748, 411);
      // 
      // tpgGraphics
      // 
      this.tpgGraphics.Controls.Add(this.grpResults);
      this.tpgGraphics.Controls.Add(this.grpTrainFeatures);
      this.tpgGraphics.Controls.Add(this.grpGraphicsInputs);
      this.tpgGraphics.Controls.Add(this.grpGraphicsDiagnostics);
      this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
      this.tpgGraphics.Name = "tpgGraphics";
      this.tpgGraphics.Size = new System.Drawing.Size(481, 325);
      this.tpgGraphics.TabIndex = 1;
      this.tpgGraphics.Text = "~Graphics";
      // 
      // grpResults
      // 
      this.grpResults.Controls.Add(this.chkShowDefects);
      this.grpResults.Controls.Add(this.chkShowBeadPath);
      this.grpResults.Location = new System.Drawing.Point(9, 180);
      this.grpResults.Name = "grpResults";
      this.grpResults.Size = new System.Drawing.Size(459, 44);
      this.grpResults.TabIndex = 10;
      this.grpResults.TabStop = false;
      this.grpResults.Text = "~Results";
      // 
      // chkShowDefects
      // 
      this.chkShowDefects.AutoSize = true;
      this.chkShowDefects.Location = new System.Drawing.Point(6, 19);
      this.mPropertyProvider.SetMask(this.chkShowDefects, 1);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowDefects, true);
      this.chkShowDefects.Name = "chkShowDefects";
      this.mPropertyProvider.SetPath(this.chkShowDefects, "LastRunRecordEnable");
      this.chkShowDefects.Size = new System.Drawing.Size(130, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowDefects,Cognex.VisionPro.CogSubjectInUseModeConstants.UserCanSet);
      this.chkShowDefects.TabIndex = 0;
      this.chkShowDefects.Text = "~Show Defects Areas";
      this.chkShowDefects.UseVisualStyleBackColor = true;
      // 
      // chkShowBeadPath
      // 
      this.chkShowBeadPath.AutoSize = true;
      this.chkShowBeadPath.Location = new System.Drawing.Point(252, 19);
      this.mPropertyProvider.SetMask(this.chkShowBeadPath, 2);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowBeadPath, true);
      this.chkShowBeadPath.Name = "chkShowBeadPath";
      this.mPropertyProvider.SetPath(this.chkShowBeadPath, "LastRunRecordEnable");
      this.chkShowBeadPath.Size = new System.Drawing.Size(113, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowBeadPath,Cognex.VisionPro.CogSubjectInUseModeConstants.UserCanSet);
      this.chkShowBeadPath.TabIndex = 0;
      this.chkShowBeadPath.Text = "~Show Bead Path";
      this.chkShowBeadPath.UseVisualStyleBackColor = true;
      // 
      // grpTrainFeatures
      // 
      this.grpTrainFeatures.Controls.Add(this.grpMaskAndFill);
      this.grpTrainFeatures.Controls.Add(this.chkShowTrainCalipers);
      this.grpTrainFeatures.Controls.Add(this.chkShowTrainPath);
      this.grpTrainFeatures.Controls.Add(this.chkShowMaskAndFill);
      this.grpTrainFeatures.Location = new System.Drawing.Point(9, 86);
      this.grpTrainFeatures.Name = "grpTrainFeatures";
      this.grpTrainFeatures.Size = new System.Drawing.Size(459, 84);
      this.grpTrainFeatures.TabIndex = 8;
      this.grpTrainFeatures.TabStop = false;
      this.grpTrainFeatures.Text = "~Train Features";
      // 
      // grpMaskAndFill
      // 
      this.grpMaskAndFill.Controls.Add(this.radFromSuggestedRunParams);
      this.grpMaskAndFill.Controls.Add(this.radFromRunParams);
      this.grpMaskAndFill.Location = new System.Drawing.Point(246, 19);
      this.grpMaskAndFill.Name = "grpMaskAndFill";
      this.grpMaskAndFill.Size = new System.Drawing.Size(210, 62);
      this.grpMaskAndFill.TabIndex = 9;
      this.grpMaskAndFill.TabStop = false;
      this.grpMaskAndFill.Text = "~Get Mask and Fill Lists From:";
      // 
      // radFromSuggestedRunParams
      // 
      this.radFromSuggestedRunParams.AutoSize = true;
      this.mPropertyProvider.SetBitsToSetMask(this.radFromSuggestedRunParams,128);
      this.radFromSuggestedRunParams.Location = new System.Drawing.Point(6, 39);
      this.radFromSuggestedRunParams.Name = "radFromSuggestedRunParams";
      this.mPropertyProvider.SetPath(this.radFromSuggestedRunParams, "CurrentRecordEnable");
      this.radFromSuggestedRunParams.Size = new System.Drawing.Size(138, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radFromSuggestedRunParams,Cognex.VisionPro.CogSubjectInUseModeConstants.UserCanSet);
      this.radFromSuggestedRunParams.TabIndex = 1;
      this.radFromSuggestedRunParams.Text = "~Sugested Run Params";
      this.radFromSuggestedRunParams.UseVisualStyleBackColor = true;
      // 
      // radFromRunParams
      // 
      this.radFromRunParams.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radFromRunParams,128);
      this.radFromRunParams.Location = new System.Drawing.Point(6, 19);
      this.radFromRunParams.Name = "radFromRunParams";
      this.mPropertyProvider.SetPath(this.radFromRunParams, "CurrentRecordEnable");
      this.radFromRunParams.Size = new System.Drawing.Size(90, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radFromRunParams,Cognex.VisionPro.CogSubjectInUseModeConstants.UserCanSet);
      this.radFromRunParams.TabIndex = 0;
      this.radFromRunParams.Text = "~Run Params";
      this.radFromRunParams.UseVisualStyleBackColor = true;
      // 
      // chkShowTrainCalipers
      // 
      this.chkShowTrainCalipers.AutoSize = true;
      this.chkShowTrainCalipers.Location = new System.Drawing.Point(6, 39);
      this.mPropertyProvider.SetMask(this.chkShowTrainCalipers, 256);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowTrainCalipers, true);
      this.chkShowTrainCalipers.Name = "chkShowTrainCalipers";
      this.mPropertyProvider.SetPath(this.chkShowTrainCalipers, "CurrentRecordEnable");
      this.chkShowTrainCalipers.Size = new System.Drawing.Size(127, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowTrainCalipers,Cognex.VisionPro.CogSubjectInUseModeConstants.UserCanSet);
      this.chkShowTrainCalipers.TabIndex = 1;
      this.chkShowTrainCalipers.Text = "~Show Train Calipers";
      this.chkShowTrainCalipers.UseVisualStyleBackColor = true;
      // 
      // chkShowTrainPath
      // 
      this.chkShowTrainPath.AutoSize = true;
      this.chkShowTrainPath.Location = new System.Drawing.Point(6, 19);
      this.mPropertyProvider.SetMask(this.chkShowTrainPath, 16);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowTrainPath, true);
      this.chkShowTrainPath.Name = "chkShowTrainPath";
      this.mPropertyProvider.SetPath(this.chkShowTrainPath, "CurrentRecordEnable");
      this.chkShowTrainPath.Size = new System.Drawing.Size(112, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowTrainPath,Cognex.VisionPro.CogSubjectInUseModeConstants.UserCanSet);
      this.chkShowTrainPath.TabIndex = 0;
      this.chkShowTrainPath.Text = "~Show Train Path";
      this.chkShowTrainPath.UseVisualStyleBackColor = true;
      // 
      // chkShowMaskAndFill
      // 
      this.chkShowMaskAndFill.AutoSize = true;
      this.chkShowMaskAndFill.Location = new System.Drawing.Point(6, 59);
      this.mPropertyProvider.SetMask(this.chkShowMaskAndFill, 64);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowMaskAndFill, true);
      this.chkShowMaskAndFill.Name = "chkShowMaskAndFill";
      this.mPropertyProvider.SetPath(this.chkShowMaskAndFill, "CurrentRecordEnable");
      this.chkShowMaskAndFill.Size = new System.Drawing.Size(158, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowMaskAndFill,Cognex.VisionPro.CogSubjectInUseModeConstants.UserCanSet);
      this.chkShowMaskAndFill.TabIndex = 0;
      this.chkShowMaskAndFill.Text = "~Show Mask and Fill Edges";
      this.chkShowMaskAndFill.UseVisualStyleBackColor = true;
      // 
      // grpGraphicsInputs
      // 
      this.grpGraphicsInputs.Controls.Add(this.chkShowCurrentCoarsePath);
      this.grpGraphicsInputs.Controls.Add(this.chkShowCoarsePathUsedInTrain);
      this.grpGraphicsInputs.Controls.Add(this.chkShowStartCircle);
      this.grpGraphicsInputs.Location = new System.Drawing.Point(9, 12);
      this.grpGraphicsInputs.Name = "grpGraphicsInputs";
      this.grpGraphicsInputs.Size = new System.Drawing.Size(459, 64);
      this.grpGraphicsInputs.TabIndex = 7;
      this.grpGraphicsInputs.TabStop = false;
      this.grpGraphicsInputs.Text = "~Find Features";
      // 
      // chkShowCurrentCoarsePath
      // 
      this.chkShowCurrentCoarsePath.AutoSize = true;
      this.chkShowCurrentCoarsePath.Location = new System.Drawing.Point(252, 19);
      this.mPropertyProvider.SetMask(this.chkShowCurrentCoarsePath, 32);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowCurrentCoarsePath, true);
      this.chkShowCurrentCoarsePath.Name = "chkShowCurrentCoarsePath";
      this.mPropertyProvider.SetPath(this.chkShowCurrentCoarsePath, "CurrentRecordEnable");
      this.chkShowCurrentCoarsePath.Size = new System.Drawing.Size(158, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowCurrentCoarsePath,Cognex.VisionPro.CogSubjectInUseModeConstants.UserCanSet);
      this.chkShowCurrentCoarsePath.TabIndex = 2;
      this.chkShowCurrentCoarsePath.Text = "~Show Current Coarse Path";
      this.chkShowCurrentCoarsePath.UseVisualStyleBackColor = true;
      // 
      // chkShowCoarsePathUsedInTrain
      // 
      this.chkShowCoarsePathUsedInTrain.AutoSize = true;
      this.chkShowCoarsePathUsedInTrain.Location = new System.Drawing.Point(6, 39);
      this.mPropertyProvider.SetMask(this.chkShowCoarsePathUsedInTrain, 8);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowCoarsePathUsedInTrain, true);
      this.chkShowCoarsePathUsedInTrain.Name = "chkShowCoarsePathUsedInTrain";
      this.mPropertyProvider.SetPath(this.chkShowCoarsePathUsedInTrain, "CurrentRecordEnable");
      this.chkShowCoarsePathUsedInTrain.Size = new System.Drawing.Size(188, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowCoarsePathUsedInTrain,Cognex.VisionPro.CogSubjectInUseModeConstants.UserCanSet);
      this.chkShowCoarsePathUsedInTrain.TabIndex = 1;
      this.chkShowCoarsePathUsedInTrain.Text = "~Show Coarse Path Used In Train";
      this.chkShowCoarsePathUsedInTrain.UseVisualStyleBackColor = true;
      // 
      // chkShowStartCircle
      // 
      this.chkShowStartCircle.AutoSize = true;
      this.chkShowStartCircle.Location = new System.Drawing.Point(6, 19);
      this.mPropertyProvider.SetMask(this.chkShowStartCircle, 4);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowStartCircle, true);
      this.chkShowStartCircle.Name = "chkShowStartCircle";
      this.mPropertyProvider.SetPath(this.chkShowStartCircle, "CurrentRecordEnable");
      this.chkShowStartCircle.Size = new System.Drawing.Size(128, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowStartCircle,Cognex.VisionPro.CogSubjectInUseModeConstants.UserCanSet);
      this.chkShowStartCircle.TabIndex = 0;
      this.chkShowStartCircle.Text = "~Show Starting Circle";
      this.chkShowStartCircle.UseVisualStyleBackColor = true;
      // 
      // grpGraphicsDiagnostics
      // 
      this.grpGraphicsDiagnostics.Controls.Add(this.radShowInputImageNone);
      this.grpGraphicsDiagnostics.Controls.Add(this.radShowInputImageWithoutCopy);
      this.grpGraphicsDiagnostics.Controls.Add(this.radShowInputImageWithCopy);
      this.grpGraphicsDiagnostics.Location = new System.Drawing.Point(9, 234);
      this.grpGraphicsDiagnostics.Name = "grpGraphicsDiagnostics";
      this.grpGraphicsDiagnostics.Size = new System.Drawing.Size(459, 44);
      this.grpGraphicsDiagnostics.TabIndex = 6;
      this.grpGraphicsDiagnostics.TabStop = false;
      this.grpGraphicsDiagnostics.Text = "~Diagnostics";
      // 
      // radShowInputImageNone
      // 
      this.radShowInputImageNone.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImageNone,3);
      this.mElectricProvider.SetElectric(this.radShowInputImageNone, true);
      this.mElectricProvider.SetElectricIconHidden(this.radShowInputImageNone, true);
      this.radShowInputImageNone.Location = new System.Drawing.Point(360, 19);
      this.radShowInputImageNone.Name = "radShowInputImageNone";
      this.mPropertyProvider.SetPath(this.radShowInputImageNone, "LastRunRecordDiagEnable");
      this.radShowInputImageNone.Size = new System.Drawing.Size(58, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageNone,Cognex.VisionPro.CogSubjectInUseModeConstants.UserCanSet);
      this.radShowInputImageNone.TabIndex = 0;
      this.radShowInputImageNone.Text = "~None";
      this.radShowInputImageNone.UseVisualStyleBackColor = true;
      // 
      // radShowInputImageWithoutCopy
      // 
      this.radShowInputImageWithoutCopy.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImageWithoutCopy,2);
      this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImageWithoutCopy,1);
      this.mElectricProvider.SetElectric(this.radShowInputImageWithoutCopy, true);
      this.radShowInputImageWithoutCopy.Location = new System.Drawing.Point(120, 19);
      this.radShowInputImageWithoutCopy.Name = "radShowInputImageWithoutCopy";
      this.mPropertyProvider.SetPath(this.radShowInputImageWithoutCopy, "LastRunRecordDiagEnable");
      this.radShowInputImageWithoutCopy.Size = new System.Drawing.Size(96, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageWithoutCopy,Cognex.VisionPro.CogSubjectInUseModeConstants.UserCanSet);
      this.radShowInputImageWithoutCopy.TabIndex = 0;
      this.radShowInputImageWithoutCopy.Text = "~Without Copy";
      this.radShowInputImageWithoutCopy.UseVisualStyleBackColor = true;
      // 
      // radShowInputImageWithCopy
      // 
      this.radShowInputImageWithCopy.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImageWithCopy,1);
      this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImageWithCopy,2);
      this.mElectricProvider.SetElectric(this.radShowInputImageWithCopy, true);
      this.mElectricProvider.SetElectricIconHidden(this.radShowInputImageWithCopy, true);
      this.radShowInputImageWithCopy.Location = new System.Drawing.Point(250, 19);
      this.radShowInputImageWithCopy.Name = "radShowInputImageWithCopy";
      this.mPropertyProvider.SetPath(this.radShowInputImageWithCopy, "LastRunRecordDiagEnable");
      this.radShowInputImageWithCopy.Size = new System.Drawing.Size(81, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageWithCopy,Cognex.VisionPro.CogSubjectInUseModeConstants.UserCanSet);
      this.radShowInputImageWithCopy.TabIndex = 0;
      this.radShowInputImageWithCopy.Text = "~With Copy";
      this.radShowInputImageWithCopy.UseVisualStyleBackColor = true;
      // 
      // tpgResults
      // 
      this.tpgResults.BackColor = System.Drawing.SystemColors.Control;
      this.tpgResults.Controls.Add(this.defectGrid);
      this.tpgResults.Location = new System.Drawing.Point(4, 22);
      this.tpgResults.Name = "tpgResults";
      this.tpgResults.Padding = new System.Windows.Forms.Padding(3);
      this.tpgResults.Size = new System.Drawing.Size(481, 325);
      this.tpgResults.TabIndex = 2;
      this.tpgResults.Text = "~Results";
      // 
      // defectGrid
      // 
      this.defectGrid.Location = new System.Drawing.Point(6, 19);
      this.defectGrid.Name = "defectGrid";
      this.defectGrid.Size = new System.Drawing.Size(462, 318);
      this.defectGrid.TabIndex = 0;
      // 
      // tpgRunParams
      // 
      this.tpgRunParams.BackColor = System.Drawing.SystemColors.Control;
      this.tpgRunParams.Controls.Add(this.mCopySuggestedButton);
      this.tpgRunParams.Controls.Add(this.btnEditMaskOrFill);
      this.tpgRunParams.Controls.Add(this.mRunParamsEdit);
      this.tpgRunParams.Location = new System.Drawing.Point(4, 22);
      this.tpgRunParams.Name = "tpgRunParams";
      this.tpgRunParams.Padding = new System.Windows.Forms.Padding(3);
      this.tpgRunParams.Size = new System.Drawing.Size(481, 385);
      this.tpgRunParams.TabIndex = 3;
      this.tpgRunParams.Text = "~Run Params";
      // 
      // mCopySuggestedButton
      // 
      this.mCopySuggestedButton.Enabled = false;
      this.mCopySuggestedButton.Location = new System.Drawing.Point(319, 7);
      this.mCopySuggestedButton.Name = "mCopySuggestedButton";
      this.mCopySuggestedButton.Size = new System.Drawing.Size(140, 40);
      this.mCopySuggestedButton.TabIndex = 0;
      this.mCopySuggestedButton.Text = "~Copy Suggested Parameters";
      this.mCopySuggestedButton.UseVisualStyleBackColor = true;
      this.mCopySuggestedButton.Click += new System.EventHandler(this.mCopySuggestedButton_Click);
      // 
      // btnEditMaskOrFill
      // 
      this.btnEditMaskOrFill.Enabled = false;
      this.btnEditMaskOrFill.Location = new System.Drawing.Point(319, 299);
      this.btnEditMaskOrFill.Name = "btnEditMaskOrFill";
      this.btnEditMaskOrFill.Size = new System.Drawing.Size(140, 40);
      this.btnEditMaskOrFill.TabIndex = 45;
      this.btnEditMaskOrFill.Text = "~Edit Mask or Fill Edges";
      this.btnEditMaskOrFill.UseVisualStyleBackColor = true;
      this.btnEditMaskOrFill.Click += new System.EventHandler(this.btnEditMaskOrFill_Click);
      // 
      // mRunParamsEdit
      // 
      this.mRunParamsEdit.Location = new System.Drawing.Point(0, 0);
      this.mRunParamsEdit.Margin = new System.Windows.Forms.Padding(0);
      this.mRunParamsEdit.Name = "mRunParamsEdit";
      this.mRunParamsEdit.Size = new System.Drawing.Size(481, 361);
      this.mRunParamsEdit.TabIndex = 2;
      // 
      // mStartCircleEdit
      // 
      this.mStartCircleEdit.HideFitInImage = false;
      this.mStartCircleEdit.HideSelectedSpaceName = false;
      this.mStartCircleEdit.Location = new System.Drawing.Point(6, 19);
      this.mStartCircleEdit.Name = "mStartCircleEdit";
      this.mStartCircleEdit.ReadOnly = false;
      this.mStartCircleEdit.Size = new System.Drawing.Size(182, 118);
      this.mStartCircleEdit.TabIndex = 1;
      // 
      // btnGrabTrainImage
      // 
      this.btnGrabTrainImage.Location = new System.Drawing.Point(6, 159);
      this.btnGrabTrainImage.Name = "btnGrabTrainImage";
      this.btnGrabTrainImage.Size = new System.Drawing.Size(105, 23);
      this.btnGrabTrainImage.TabIndex = 2;
      this.btnGrabTrainImage.Text = "~Grab Train Image";
      this.btnGrabTrainImage.UseVisualStyleBackColor = true;
      this.btnGrabTrainImage.Click += new System.EventHandler(this.btnGrabTrainImage_Click);
      // 
      // btnFind
      // 
      this.btnFind.Enabled = false;
      this.btnFind.Location = new System.Drawing.Point(346, 160);
      this.btnFind.Name = "btnFind";
      this.btnFind.Size = new System.Drawing.Size(100, 21);
      this.btnFind.TabIndex = 10;
      this.btnFind.Text = "~Find";
      this.btnFind.UseVisualStyleBackColor = true;
      this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
      // 
      // btnTrain
      // 
      this.btnTrain.Enabled = false;
      this.btnTrain.Location = new System.Drawing.Point(110, 79);
      this.btnTrain.Name = "btnTrain";
      this.btnTrain.Size = new System.Drawing.Size(65, 21);
      this.btnTrain.TabIndex = 15;
      this.btnTrain.Text = "~Train";
      this.btnTrain.UseVisualStyleBackColor = true;
      this.btnTrain.Click += new System.EventHandler(this.btnTrain_Click);
      // 
      // grpStartCircle
      // 
      this.grpStartCircle.Controls.Add(this.mStartCircleEdit);
      this.grpStartCircle.Location = new System.Drawing.Point(6, 15);
      this.grpStartCircle.Name = "grpStartCircle";
      this.grpStartCircle.Size = new System.Drawing.Size(200, 142);
      this.grpStartCircle.TabIndex = 1;
      this.grpStartCircle.TabStop = false;
      this.grpStartCircle.Text = "~Start Circle";
      // 
      // btnEditPath
      // 
      this.btnEditPath.Enabled = false;
      this.btnEditPath.Location = new System.Drawing.Point(16, 333);
      this.btnEditPath.Name = "btnEditPath";
      this.btnEditPath.Size = new System.Drawing.Size(65, 21);
      this.btnEditPath.TabIndex = 17;
      this.btnEditPath.Text = "~Edit";
      this.btnEditPath.Click += new System.EventHandler(this.btnEditPath_Click);
      // 
      // grpFindParams
      // 
      this.grpFindParams.Controls.Add(this.numMaxSkipCount);
      this.grpFindParams.Controls.Add(this.btnGrabTrainImage);
      this.grpFindParams.Controls.Add(this.btnFind);
      this.grpFindParams.Controls.Add(this.numMaxWidthDeviation);
      this.grpFindParams.Controls.Add(this.numMaxResults);
      this.grpFindParams.Controls.Add(this.lblMaxSkipCount);
      this.grpFindParams.Controls.Add(this.lblMaxWidthDeviation);
      this.grpFindParams.Controls.Add(this.lblMaxResults);
      this.grpFindParams.Controls.Add(this.grpAutoCompute);
      this.grpFindParams.Controls.Add(this.grpStartCircle);
      this.grpFindParams.Location = new System.Drawing.Point(9, 7);
      this.grpFindParams.Name = "grpFindParams";
      this.grpFindParams.Size = new System.Drawing.Size(458, 188);
      this.grpFindParams.TabIndex = 1;
      this.grpFindParams.TabStop = false;
      this.grpFindParams.Text = "~Find Params";
      // 
      // numMaxSkipCount
      // 
      this.numMaxSkipCount.Location = new System.Drawing.Point(346, 134);
      this.numMaxSkipCount.Maximum = 10;
      this.numMaxSkipCount.Minimum = 0;
      this.numMaxSkipCount.Name = "numMaxSkipCount";
      this.mPropertyProvider.SetPath(this.numMaxSkipCount, "Pattern.FindParams.MaxSkipCount");
      this.numMaxSkipCount.Size = new System.Drawing.Size(100, 20);
      this.numMaxSkipCount.TabIndex = 9;
      // 
      // numMaxWidthDeviation
      // 
      this.numMaxWidthDeviation.Increment = 0.01D;
      this.numMaxWidthDeviation.Location = new System.Drawing.Point(346, 114);
      this.numMaxWidthDeviation.Maximum = 1D;
      this.numMaxWidthDeviation.Minimum = 1E-06D;
      this.numMaxWidthDeviation.Name = "numMaxWidthDeviation";
      this.mPropertyProvider.SetPath(this.numMaxWidthDeviation, "Pattern.FindParams.MaxWidthDeviation");
      this.numMaxWidthDeviation.Size = new System.Drawing.Size(100, 20);
      this.numMaxWidthDeviation.TabIndex = 8;
      this.numMaxWidthDeviation.Value = 1E-06D;
      // 
      // numMaxResults
      // 
      this.numMaxResults.Location = new System.Drawing.Point(346, 94);
      this.numMaxResults.Maximum = 5;
      this.numMaxResults.Minimum = 1;
      this.numMaxResults.Name = "numMaxResults";
      this.mPropertyProvider.SetPath(this.numMaxResults, "Pattern.FindParams.MaxNumResults");
      this.numMaxResults.Size = new System.Drawing.Size(100, 20);
      this.numMaxResults.TabIndex = 7;
      this.numMaxResults.Value = 1;
      // 
      // lblMaxSkipCount
      // 
      this.lblMaxSkipCount.AutoSize = true;
      this.lblMaxSkipCount.Location = new System.Drawing.Point(222, 137);
      this.lblMaxSkipCount.Name = "lblMaxSkipCount";
      this.lblMaxSkipCount.Size = new System.Drawing.Size(89, 13);
      this.lblMaxSkipCount.TabIndex = 9;
      this.lblMaxSkipCount.Text = "~Max Skip Count";
      // 
      // lblMaxWidthDeviation
      // 
      this.lblMaxWidthDeviation.AutoSize = true;
      this.lblMaxWidthDeviation.Location = new System.Drawing.Point(222, 117);
      this.lblMaxWidthDeviation.Name = "lblMaxWidthDeviation";
      this.lblMaxWidthDeviation.Size = new System.Drawing.Size(113, 13);
      this.lblMaxWidthDeviation.TabIndex = 8;
      this.lblMaxWidthDeviation.Text = "~Max Width Deviation";
      // 
      // lblMaxResults
      // 
      this.lblMaxResults.AutoSize = true;
      this.lblMaxResults.Location = new System.Drawing.Point(222, 97);
      this.lblMaxResults.Name = "lblMaxResults";
      this.lblMaxResults.Size = new System.Drawing.Size(72, 13);
      this.lblMaxResults.TabIndex = 7;
      this.lblMaxResults.Text = "~Max Results";
      // 
      // grpAutoCompute
      // 
      this.grpAutoCompute.Controls.Add(this.lblContrastThresholdFindParam);
      this.grpAutoCompute.Controls.Add(this.lblBeadWidth);
      this.grpAutoCompute.Controls.Add(this.numContrastThresholdFindParam);
      this.grpAutoCompute.Controls.Add(this.numBeadWidth);
      this.grpAutoCompute.Controls.Add(this.chkDarkBead);
      this.grpAutoCompute.Controls.Add(this.chkAutoCompute);
      this.grpAutoCompute.Location = new System.Drawing.Point(215, 11);
      this.grpAutoCompute.Name = "grpAutoCompute";
      this.grpAutoCompute.Size = new System.Drawing.Size(237, 78);
      this.grpAutoCompute.TabIndex = 6;
      this.grpAutoCompute.TabStop = false;
      // 
      // lblContrastThresholdFindParam
      // 
      this.lblContrastThresholdFindParam.AutoSize = true;
      this.lblContrastThresholdFindParam.Location = new System.Drawing.Point(7, 39);
      this.lblContrastThresholdFindParam.Name = "lblContrastThresholdFindParam";
      this.lblContrastThresholdFindParam.Size = new System.Drawing.Size(103, 13);
      this.lblContrastThresholdFindParam.TabIndex = 5;
      this.lblContrastThresholdFindParam.Text = "~Contrast Threshold";
      // 
      // lblBeadWidth
      // 
      this.lblBeadWidth.AutoSize = true;
      this.lblBeadWidth.Location = new System.Drawing.Point(7, 19);
      this.lblBeadWidth.Name = "lblBeadWidth";
      this.lblBeadWidth.Size = new System.Drawing.Size(70, 13);
      this.lblBeadWidth.TabIndex = 4;
      this.lblBeadWidth.Text = "~Bead Width";
      // 
      // numContrastThresholdFindParam
      // 
      this.numContrastThresholdFindParam.Location = new System.Drawing.Point(131, 36);
      this.numContrastThresholdFindParam.Maximum = 255;
      this.numContrastThresholdFindParam.Minimum = 1;
      this.numContrastThresholdFindParam.Name = "numContrastThresholdFindParam";
      this.mPropertyProvider.SetPath(this.numContrastThresholdFindParam, "Pattern.FindParams.ContrastThreshold");
      this.numContrastThresholdFindParam.Size = new System.Drawing.Size(100, 20);
      this.numContrastThresholdFindParam.TabIndex = 5;
      this.numContrastThresholdFindParam.Value = 1D;
      // 
      // numBeadWidth
      // 
      this.numBeadWidth.Location = new System.Drawing.Point(131, 16);
      this.numBeadWidth.Maximum = 3.4028234663852886E+38D;
      this.numBeadWidth.Minimum = 0D;
      this.numBeadWidth.MinimumInclusive = false;
      this.numBeadWidth.Name = "numBeadWidth";
      this.mPropertyProvider.SetPath(this.numBeadWidth, "Pattern.FindParams.BeadWidth");
      this.numBeadWidth.Size = new System.Drawing.Size(100, 20);
      this.numBeadWidth.TabIndex = 4;
      this.numBeadWidth.Value = 1D;
      // 
      // chkDarkBead
      // 
      this.chkDarkBead.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkDarkBead, true);
      this.mElectricProvider.SetElectricIconHidden(this.chkDarkBead, true);
      this.chkDarkBead.Location = new System.Drawing.Point(12, 59);
      this.chkDarkBead.Name = "chkDarkBead";
      this.mPropertyProvider.SetPath(this.chkDarkBead, "Pattern.FindParams.DarkBead");
      this.chkDarkBead.Size = new System.Drawing.Size(84, 17);
      this.chkDarkBead.TabIndex = 6;
      this.chkDarkBead.Text = "~Dark Bead";
      this.chkDarkBead.UseVisualStyleBackColor = true;
      // 
      // chkAutoCompute
      // 
      this.chkAutoCompute.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkAutoCompute, true);
      this.mElectricProvider.SetElectricIconHidden(this.chkAutoCompute, true);
      this.chkAutoCompute.Location = new System.Drawing.Point(10, -1);
      this.chkAutoCompute.Name = "chkAutoCompute";
      this.mPropertyProvider.SetPath(this.chkAutoCompute, "Pattern.FindParams.AutoCompute");
      this.chkAutoCompute.Size = new System.Drawing.Size(100, 17);
      this.chkAutoCompute.TabIndex = 3;
      this.chkAutoCompute.Text = "~Auto Compute";
      this.chkAutoCompute.UseVisualStyleBackColor = true;
      // 
      // grpTrainParams
      // 
      this.grpTrainParams.Controls.Add(this.chkFixedWidthEnabled);
      this.grpTrainParams.Controls.Add(this.lblFixedWidth);
      this.grpTrainParams.Controls.Add(this.numFixedWidth);
      this.grpTrainParams.Controls.Add(this.numSmoothingFactor);
      this.grpTrainParams.Controls.Add(this.numCaliperSpacing);
      this.grpTrainParams.Controls.Add(this.lblSmoothingFactor);
      this.grpTrainParams.Controls.Add(this.lblCaliperSpacing);
      this.grpTrainParams.Controls.Add(this.lblResultUsedForTrain);
      this.grpTrainParams.Controls.Add(this.btnTrain);
      this.grpTrainParams.Location = new System.Drawing.Point(289, 197);
      this.grpTrainParams.Name = "grpTrainParams";
      this.grpTrainParams.Size = new System.Drawing.Size(181, 130);
      this.grpTrainParams.TabIndex = 9;
      this.grpTrainParams.TabStop = false;
      this.grpTrainParams.Text = "~Train Params";
      // 
      // chkFixedWidthEnabled
      // 
      this.chkFixedWidthEnabled.AutoSize = true;
      this.chkFixedWidthEnabled.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkFixedWidthEnabled.Location = new System.Drawing.Point(93, 59);
      this.chkFixedWidthEnabled.Name = "chkFixedWidthEnabled";
      this.mPropertyProvider.SetPath(this.chkFixedWidthEnabled, "Pattern.FixedWidthEnabled");
      this.chkFixedWidthEnabled.Size = new System.Drawing.Size(15, 14);
      this.chkFixedWidthEnabled.TabIndex = 13;
      this.chkFixedWidthEnabled.UseVisualStyleBackColor = true;
      // 
      // lblFixedWidth
      // 
      this.lblFixedWidth.AutoSize = true;
      this.lblFixedWidth.Location = new System.Drawing.Point(6, 59);
      this.lblFixedWidth.Name = "lblFixedWidth";
      this.lblFixedWidth.Size = new System.Drawing.Size(70, 13);
      this.lblFixedWidth.TabIndex = 13;
      this.lblFixedWidth.Text = "~Fixed Width";
      // 
      // numFixedWidth
      // 
      this.numFixedWidth.Location = new System.Drawing.Point(110, 57);
      this.numFixedWidth.Minimum = 0D;
      this.numFixedWidth.MinimumInclusive = false;
      this.numFixedWidth.Name = "numFixedWidth";
      this.mPropertyProvider.SetPath(this.numFixedWidth, "Pattern.FixedWidth");
      this.numFixedWidth.Size = new System.Drawing.Size(65, 20);
      this.numFixedWidth.TabIndex = 14;
      this.numFixedWidth.Value = 1D;
      // 
      // numSmoothingFactor
      // 
      this.numSmoothingFactor.Location = new System.Drawing.Point(110, 35);
      this.numSmoothingFactor.Minimum = 1;
      this.numSmoothingFactor.Name = "numSmoothingFactor";
      this.mPropertyProvider.SetPath(this.numSmoothingFactor, "Pattern.SmoothingFactor");
      this.numSmoothingFactor.Size = new System.Drawing.Size(65, 20);
      this.numSmoothingFactor.TabIndex = 12;
      this.numSmoothingFactor.Value = 1;
      // 
      // numCaliperSpacing
      // 
      this.numCaliperSpacing.Location = new System.Drawing.Point(110, 13);
      this.numCaliperSpacing.Minimum = 0.00001D;
      this.numCaliperSpacing.Name = "numCaliperSpacing";
      this.mPropertyProvider.SetPath(this.numCaliperSpacing, "Pattern.CaliperSpacing");
      this.numCaliperSpacing.Size = new System.Drawing.Size(65, 20);
      this.numCaliperSpacing.TabIndex = 11;
      this.numCaliperSpacing.Value = 1D;
      // 
      // lblSmoothingFactor
      // 
      this.lblSmoothingFactor.AutoSize = true;
      this.lblSmoothingFactor.Location = new System.Drawing.Point(6, 39);
      this.lblSmoothingFactor.Name = "lblSmoothingFactor";
      this.lblSmoothingFactor.Size = new System.Drawing.Size(97, 13);
      this.lblSmoothingFactor.TabIndex = 8;
      this.lblSmoothingFactor.Text = "~Smoothing Factor";
      // 
      // lblCaliperSpacing
      // 
      this.lblCaliperSpacing.AutoSize = true;
      this.lblCaliperSpacing.Location = new System.Drawing.Point(6, 20);
      this.lblCaliperSpacing.Name = "lblCaliperSpacing";
      this.lblCaliperSpacing.Size = new System.Drawing.Size(88, 13);
      this.lblCaliperSpacing.TabIndex = 7;
      this.lblCaliperSpacing.Text = "~Caliper Spacing";
      // 
      // lblResultUsedForTrain
      // 
      this.lblResultUsedForTrain.AutoSize = true;
      this.lblResultUsedForTrain.Location = new System.Drawing.Point(6, 109);
      this.lblResultUsedForTrain.Name = "lblResultUsedForTrain";
      this.lblResultUsedForTrain.Size = new System.Drawing.Size(63, 13);
      this.lblResultUsedForTrain.TabIndex = 5;
      this.lblResultUsedForTrain.Text = "~Train Path";
      // 
      // mTrainInfoBox
      // 
      this.mTrainInfoBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.mTrainInfoBox.Location = new System.Drawing.Point(164, 333);
      this.mTrainInfoBox.Name = "mTrainInfoBox";
      this.mTrainInfoBox.Size = new System.Drawing.Size(314, 134);
      this.mTrainInfoBox.TabIndex = 18;
      // 
      // lblTrainInfo
      // 
      this.lblTrainInfo.Location = new System.Drawing.Point(84, 337);
      this.lblTrainInfo.Name = "lblTrainInfo";
      this.lblTrainInfo.Size = new System.Drawing.Size(80, 13);
      this.lblTrainInfo.TabIndex = 14;
      this.lblTrainInfo.Text = "~Info:";
      this.lblTrainInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // gridFindResult
      // 
      this.gridFindResult.Location = new System.Drawing.Point(12, 194);
      this.gridFindResult.Name = "gridFindResult";
      this.gridFindResult.Size = new System.Drawing.Size(270, 135);
      this.gridFindResult.TabIndex = 16;
      // 
      // CogBeadInspectEditV2
      // 
      this.Name = "CogBeadInspectEditV2";
      this.Size = new System.Drawing.Size(748, 456);
      ((System.ComponentModel.ISupportInitialize)this.sbpIcon).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.sbpStatusCode).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.sbpStatusMessage).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.sbpProcessingTime).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.sbpTotalTime).EndInit();
      this.tabControl.ResumeLayout(false);
      this.tpgSettings.ResumeLayout(false);
      this.mainSplitContainer.Panel1.ResumeLayout(false);
      this.mainSplitContainer.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)this.mainSplitContainer).EndInit();
      this.mainSplitContainer.ResumeLayout(false);
      this.tpgGraphics.ResumeLayout(false);
      this.grpResults.ResumeLayout(false);
      this.grpResults.PerformLayout();
      this.grpTrainFeatures.ResumeLayout(false);
      this.grpTrainFeatures.PerformLayout();
      this.grpMaskAndFill.ResumeLayout(false);
      this.grpMaskAndFill.PerformLayout();
      this.grpGraphicsInputs.ResumeLayout(false);
      this.grpGraphicsInputs.PerformLayout();
      this.grpGraphicsDiagnostics.ResumeLayout(false);
      this.grpGraphicsDiagnostics.PerformLayout();
      this.tpgResults.ResumeLayout(false);
      this.tpgRunParams.ResumeLayout(false);
      this.grpStartCircle.ResumeLayout(false);
      this.grpFindParams.ResumeLayout(false);
      this.grpFindParams.PerformLayout();
      this.grpAutoCompute.ResumeLayout(false);
      this.grpAutoCompute.PerformLayout();
      this.grpTrainParams.ResumeLayout(false);
      this.grpTrainParams.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }

}
