/*
 * Edits a CNLSearch tool by tracking its Pattern and RunParams objects in mPattern and mRunParams
 * and subscribing to their Changed events. InitializeFromSubject runs a full refresh of tabs,
 * enablement and the pattern preview. SubjectValuesChanged, Pattern_Changed and RunParams_Changed
 * run partial refreshes chosen by bits of StateFlags. The two handlers first marshal to the UI
 * thread with Invoke, then hold mSafeFlag while the Setup and Update methods, which call
 * AssertSafe, run. An added toolbar button opens an image-mask editor form whose Apply event
 * writes the mask into the pattern, at once or through the delegate queue while the tool is in
 * use; pattern files are loaded and saved with CogSerializer.
 */
namespace Cognex.VisionPro.CNLSearch
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Runtime.Serialization.Formatters.Binary;
    using Cognex.VisionPro;
    using Cognex.VisionPro.CNLSearch.Implementation;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    using Cognex.VisionPro.Display;
    using Cognex.VisionPro.CNLSearch.Implementation.Internal;

    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(CogCNLSearchEditV2))]
    public partial class CogCNLSearchEditV2 : CogToolEditControlBaseV2
    {
        /// <summary>
        /// Run parameters this control is subscribed to; UpdateRunParams moves the Changed handler
        /// to each newly read Subject.RunParams, so the old object stops notifying this control.
        /// </summary>
        CogCNLSearchRunParams mRunParams;
        /// <summary>
        /// Pattern this control is subscribed to; UpdateTrainParams moves the Changed handler the
        /// same way when Subject.Pattern is read again.
        /// </summary>
        CogCNLSearchPattern mPattern;
        /// <summary>
        /// Links the composite result graphics on the last-run input image to the results control's
        /// selector; created in the constructor and released in Dispose.
        /// </summary>
        CogSelectorBinding mLocalResultSelectorBinding;
        /// <summary>
        /// Same link for the composite result graphics on the last-run transformed region image,
        /// sharing the same ResultSelector.
        /// </summary>
        CogSelectorBinding mLocalResultSelectorBinding2;
        /// <summary>
        /// Exists only while a floating results window is open: created in OnFloatingResultsOpened,
        /// released and nulled in OnFloatingResultsClosed.
        /// </summary>
        CogSelectorBinding mFloatingResultSelectorBinding;

        /// <summary>
        /// Toggle button added at run time; its Pushed state decides whether the mask editor opens
        /// or closes.
        /// </summary>
        ToolBarButton tbbImageMaskEditor;
        /// <summary>
        /// Null whenever no mask-editor form is open; mImageMaskEditor_Closed resets it.
        /// </summary>
        CogCNLSearchIMEForm mImageMaskEditor;

        /// <summary>
        /// InitializeComponent must run first, because every later step uses the designer's
        /// controls: the toolbar, the region editors and ctrlCNLSearchRslt.
        /// </summary>
        public CogCNLSearchEditV2()
            : base(true)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            tbbImageMaskEditor = new ToolBarButton();
            // Index 11 is the image keyed maskeditor.ico in InitializeComponent.
            tbbImageMaskEditor.ImageIndex = 11;
            tbbImageMaskEditor.Name = "tbbImageMaskEditor";
            tbbImageMaskEditor.Style = ToolBarButtonStyle.ToggleButton;
            tbbImageMaskEditor.Tag = "ImageMaskEdit";
            // tbrButtons_ButtonClick recognises this button by reference, so the insert position
            // only affects where it appears.
            tbrButtons.Buttons.Insert(10, tbbImageMaskEditor);
            // No subject is set yet, so TrainImage reads as null and the button starts disabled.
            UpdateTbbImageMaskEditorEnablement();

            // The designer puts grpSPE at x 80 and grpETUP at x 8; sharing one column works
            // because SetRunParamsSubControls never shows both in any of its calls.
            grpSPE.Left = grpETUP.Left;

            // The train-region editor is registered with both flags false, the search-region
            // editor with the method's defaults.
            this.RegisterComponent(ctrlToolRegionTrainShape, false, false);
            this.RegisterComponent(ctrlToolRegionShape);
            // The selector adapters take paths relative to this control's subject, so they keep
            // following the last-run images as runs replace them.
            mLocalResultSelectorBinding = new CogSelectorBinding(new CogGraphicCollectionToIDSelectorAdapter(this, "LastRun.InputImage.CompositeResultGraphics"), ctrlCNLSearchRslt.ResultSelector);
            mLocalResultSelectorBinding2 = new CogSelectorBinding(new CogGraphicCollectionToIDSelectorAdapter(this, "LastRun.TransformedRegionImage.CompositeResultGraphics2"), ctrlCNLSearchRslt.ResultSelector);
            // Runs after InitializeComponent, so the localized texts replace the tilde-prefixed
            // designer texts.
            LocalizeStrings();
        }

        /// <summary>
        /// Looks the key up in the CNLSearch resource key table through CogLocalizer.
        /// </summary>
        string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(Cognex.VisionPro.CNLSearch.Implementation.Resources.CogResourceKeys), key);
        }

        /// <summary>
        /// Overwrites the designer texts, fills the combo-box Tags, then sets tool tips. Keys are
        /// shared where labels match: the same key labels Up, Down, Left and Right in both
        /// partial-match groups, X and Y in the origin and search-point groups, and High and Low in
        /// both edge-threshold groups.
        /// </summary>
        void LocalizeStrings()
        {
            grpTrFeatures.Text = LocalizeString("Rk1007");
            chkShowMask.Text = LocalizeString("Rk1008");
            chkShowTrEdges.Text = LocalizeString("Rk1009");
            btnCenterOrg.Text = LocalizeString("Rk1010");
            grpDiagnostics.Text = LocalizeString("Rk1011");
            chkShowDiagSearchRegion.Text = LocalizeString("Rk1012");
            chkShowDiagSearchPoint.Text = LocalizeString("Rk1013");
            grpTrRgn.Text = LocalizeString("Rk1015");
            cboRegionMode.Text = LocalizeString("Rk1016");
            grpTrainEdgeThresholds.Text = LocalizeString("Rk1017");
            lblLeftTrEdgeHigh.Text = LocalizeString("Rk1018");
            lblLeftTrEdgeLow.Text = LocalizeString("Rk1019");
            grpAccuracy.Text = LocalizeString("Rk1020");
            chkCoarse.Text = LocalizeString("Rk1021");
            chkFine.Text = LocalizeString("Rk1022");
            chkVeryFine.Text = LocalizeString("Rk1023");
            grpAlg.Text = LocalizeString("Rk1024");
            chkLinearCnlpas.Text = LocalizeString("Rk1025");
            chkNonLinearCnlpas.Text = LocalizeString("Rk1026");
            chkLinear.Text = LocalizeString("Rk1027");
            grpOrigin.Text = LocalizeString("Rk1028");
            lblLeftOriginY.Text = LocalizeString("Rk1029");
            lblLeftOriginX.Text = LocalizeString("Rk1030");
            // Same key as the tpgResults caption further down.
            grpRslts.Text = LocalizeString("Rk1006");
            chkShowResultMatchRegions.Text = LocalizeString("Rk1032");
            chkShowBoundingBox.Text = LocalizeString("Rk1033");
            chkShowResultOrigins.Text = LocalizeString("Rk1034");
            chkReducePMS.Text = LocalizeString("Rk1035");
            chkEdgePattern.Text = LocalizeString("Rk1036");
            lblLeftEdgeHigh.Text = LocalizeString("Rk1018");
            lblLeftEdgeLow.Text = LocalizeString("Rk1019");
            chkAdvTrainingEnabled.Text = LocalizeString("Rk1039");
            chkPMUPattern.Text = LocalizeString("Rk1040");
            lblLeftPMUPUp.Text = LocalizeString("Rk1041");
            lblLeftPMUPDown.Text = LocalizeString("Rk1042");
            lblLeftPMUPLeft.Text = LocalizeString("Rk1043");
            lblLeftPMUPRight.Text = LocalizeString("Rk1044");
            lblLeftSearchY.Text = LocalizeString("Rk1029");
            lblLeftSearchX.Text = LocalizeString("Rk1030");
            chkSearchEnabled.Text = LocalizeString("Rk1047");
            grpTrainPML.Text = LocalizeString("Rk1048");
            lblLeftTrPMLRight.Text = LocalizeString("Rk1044");
            lblLeftTrPMLLeft.Text = LocalizeString("Rk1043");
            lblLeftTrPMLDown.Text = LocalizeString("Rk1042");
            lblLeftTrPMLUp.Text = LocalizeString("Rk1041");
            lblTopRegionMode.Text = LocalizeString("Rk1016");
            lblTopSearchRegionMode.Text = LocalizeString("Rk1016");
            lblTopRunAlg.Text = LocalizeString("Rk1059");
            lblTopRunAccuracy.Text = LocalizeString("Rk1060");
            btnLoadPattern.Text = LocalizeString("Rk1053");
            btnSavePattern.Text = LocalizeString("Rk1054");
            btnTrain.Text = LocalizeString("Rk1055");
            btnGrabTrainImage.Text = LocalizeString("Rk1056");
            chkIgnorePolarity.Text = LocalizeString("Rk1057");
            cboRunAlg.Text = LocalizeString("Rk1059");
            cboRunAccuracy.Text = LocalizeString("Rk1060");
            lblLeftAcceptThreshold.Text = LocalizeString("Rk1061");
            lblLeftConfusion.Text = LocalizeString("Rk1062");
            lblLeftMaxResults.Text = LocalizeString("Rk1063");
            lblLeftOverlap.Text = LocalizeString("Rk1064");
            lblPattern.Text = LocalizeString("Rk1065");
            lblShowInputImg.Text = LocalizeString("Rk1159");
            radShowInputImage.Text = LocalizeString("Rk1153");
            radShowInputImage1.Text = LocalizeString("Rk1154");
            radShowInputImage2.Text = LocalizeString("Rk1171");
            chkShowTrRgnImg.Text = LocalizeString("Rk1152");
            lblGrMsg.Text = LocalizeString("Rk1100");
            tpgSettings.Text = LocalizeString("Rk1001");
            tpgTrainRegionOrigin.Text = LocalizeString("Rk1002");
            tpgRunParams.Text = LocalizeString("Rk1003");
            tpgSearchRegion.Text = LocalizeString("Rk1004");
            tpgGraphics.Text = LocalizeString("Rk1005");
            tpgResults.Text = LocalizeString("Rk1006");
            // Combo-box display texts are built here, with the other localized strings, before the
            // tool tips are set.
            UpdateComboBoxes();
            // The toolbar button was created in the constructor before this method runs, so it can
            // take its tool tip here.
            tbbImageMaskEditor.ToolTipText = LocalizeString("Rk1167");
            mToolTips.SetToolTip(lblPattern, LocalizeString("Rk1104"));
            mToolTips.SetToolTip(grpAlg, LocalizeString("Rk1078"));
            mToolTips.SetToolTip(grpAccuracy, LocalizeString("Rk1157"));
            mToolTips.SetToolTip(grpTrRgn, LocalizeString("Rk1111"));
            mToolTips.SetToolTip(grpOrigin, LocalizeString("Rk1112"));
            mToolTips.SetToolTip(btnCenterOrg, LocalizeString("Rk1115"));
            mToolTips.SetToolTip(grpTrainPML, LocalizeString("Rk1117"));
            mToolTips.SetToolTip(grpTrainEdgeThresholds, LocalizeString("Rk1122"));
            mToolTips.SetToolTip(btnLoadPattern, LocalizeString("Rk1125"));
            mToolTips.SetToolTip(btnSavePattern, LocalizeString("Rk1126"));
            mToolTips.SetToolTip(btnTrain, LocalizeString("Rk1080"));
            mToolTips.SetToolTip(btnGrabTrainImage, LocalizeString("Rk1127"));
            mToolTips.SetToolTip(grpTrFeatures, LocalizeString("Rk1146"));
            mToolTips.SetToolTip(grpRslts, LocalizeString("Rk1147"));
            mToolTips.SetToolTip(grpDiagnostics, LocalizeString("Rk1148"));
            mToolTips.SetToolTip(chkLinearCnlpas, LocalizeString("Rk1105"));
            mToolTips.SetToolTip(chkLinear, LocalizeString("Rk1106"));
            mToolTips.SetToolTip(chkNonLinearCnlpas, LocalizeString("Rk1107"));
            mToolTips.SetToolTip(chkCoarse, LocalizeString("Rk1108"));
            mToolTips.SetToolTip(chkFine, LocalizeString("Rk1109"));
            mToolTips.SetToolTip(chkVeryFine, LocalizeString("Rk1110"));
            mToolTips.SetToolTip(lblLeftOriginX, LocalizeString("Rk1113"));
            mToolTips.SetToolTip(numOriginX, LocalizeString("Rk1113"));
            mToolTips.SetToolTip(lblLeftOriginY, LocalizeString("Rk1114"));
            mToolTips.SetToolTip(numOriginY, LocalizeString("Rk1114"));
            mToolTips.SetToolTip(chkIgnorePolarity, LocalizeString("Rk1079"));
            mToolTips.SetToolTip(chkAdvTrainingEnabled, LocalizeString("Rk1116"));
            mToolTips.SetToolTip(lblLeftTrPMLUp, LocalizeString("Rk1118"));
            mToolTips.SetToolTip(numTrPMLUp, LocalizeString("Rk1118"));
            mToolTips.SetToolTip(lblLeftTrPMLDown, LocalizeString("Rk1119"));
            mToolTips.SetToolTip(numTrPMLDown, LocalizeString("Rk1119"));
            mToolTips.SetToolTip(lblLeftTrPMLLeft, LocalizeString("Rk1120"));
            mToolTips.SetToolTip(numTrPMLLeft, LocalizeString("Rk1120"));
            mToolTips.SetToolTip(lblLeftTrPMLRight, LocalizeString("Rk1121"));
            mToolTips.SetToolTip(numTrPMLRight, LocalizeString("Rk1121"));
            mToolTips.SetToolTip(lblLeftTrEdgeLow, LocalizeString("Rk1123"));
            mToolTips.SetToolTip(numTrEdgeLow, LocalizeString("Rk1123"));
            mToolTips.SetToolTip(lblLeftTrEdgeHigh, LocalizeString("Rk1124"));
            mToolTips.SetToolTip(numTrEdgeHigh, LocalizeString("Rk1124"));
            mToolTips.SetToolTip(cboRegionMode, LocalizeString("Rk1081"));
            mToolTips.SetToolTip(lblTopRegionMode, LocalizeString("Rk1081"));
            mToolTips.SetToolTip(cboSearchRegionMode, LocalizeString("Rk1081"));
            mToolTips.SetToolTip(lblTopSearchRegionMode, LocalizeString("Rk1081"));
            mToolTips.SetToolTip(lblLeftSearchX, LocalizeString("Rk1128"));
            mToolTips.SetToolTip(numSearchX, LocalizeString("Rk1128"));
            mToolTips.SetToolTip(lblLeftSearchY, LocalizeString("Rk1129"));
            mToolTips.SetToolTip(numSearchY, LocalizeString("Rk1129"));
            mToolTips.SetToolTip(chkSearchEnabled, LocalizeString("Rk1130"));
            mToolTips.SetToolTip(lblLeftPMUPUp, LocalizeString("Rk1131"));
            mToolTips.SetToolTip(numPMUPUp, LocalizeString("Rk1131"));
            mToolTips.SetToolTip(lblLeftPMUPDown, LocalizeString("Rk1132"));
            mToolTips.SetToolTip(numPMUPDown, LocalizeString("Rk1132"));
            mToolTips.SetToolTip(lblLeftPMUPLeft, LocalizeString("Rk1133"));
            mToolTips.SetToolTip(numPMUPLeft, LocalizeString("Rk1133"));
            mToolTips.SetToolTip(lblLeftPMUPRight, LocalizeString("Rk1134"));
            mToolTips.SetToolTip(numPMUPRight, LocalizeString("Rk1134"));
            mToolTips.SetToolTip(chkPMUPattern, LocalizeString("Rk1135"));
            mToolTips.SetToolTip(cboRunAlg, LocalizeString("Rk1136"));
            mToolTips.SetToolTip(lblTopRunAlg, LocalizeString("Rk1136"));
            mToolTips.SetToolTip(cboRunAccuracy, LocalizeString("Rk1137"));
            mToolTips.SetToolTip(lblTopRunAccuracy, LocalizeString("Rk1137"));
            mToolTips.SetToolTip(lblLeftAcceptThreshold, LocalizeString("Rk1138"));
            mToolTips.SetToolTip(numAcceptThreshold, LocalizeString("Rk1138"));
            mToolTips.SetToolTip(lblLeftConfusion, LocalizeString("Rk1139"));
            mToolTips.SetToolTip(numConfusion, LocalizeString("Rk1139"));
            mToolTips.SetToolTip(lblLeftMaxResults, LocalizeString("Rk1140"));
            mToolTips.SetToolTip(numMaxResults, LocalizeString("Rk1140"));
            mToolTips.SetToolTip(lblLeftEdgeLow, LocalizeString("Rk1141"));
            mToolTips.SetToolTip(numEdgeLow, LocalizeString("Rk1141"));
            mToolTips.SetToolTip(lblLeftEdgeHigh, LocalizeString("Rk1142"));
            mToolTips.SetToolTip(numEdgeHigh, LocalizeString("Rk1142"));
            mToolTips.SetToolTip(chkEdgePattern, LocalizeString("Rk1143"));
            mToolTips.SetToolTip(lblLeftOverlap, LocalizeString("Rk1144"));
            mToolTips.SetToolTip(numOverlap, LocalizeString("Rk1144"));
            mToolTips.SetToolTip(chkReducePMS, LocalizeString("Rk1145"));
            mToolTips.SetToolTip(chkShowMask, LocalizeString("Rk1082"));
            mToolTips.SetToolTip(chkShowTrEdges, LocalizeString("Rk1083"));
            mToolTips.SetToolTip(chkShowResultOrigins, LocalizeString("Rk1084"));
            mToolTips.SetToolTip(chkShowBoundingBox, LocalizeString("Rk1085"));
            mToolTips.SetToolTip(chkShowResultMatchRegions, LocalizeString("Rk1086"));
            mToolTips.SetToolTip(lblShowInputImg, LocalizeString("RkTipShowInputImage"));
            mToolTips.SetToolTip(radShowInputImage1, LocalizeString("Rk1014"));
            mToolTips.SetToolTip(radShowInputImage, LocalizeString("Rk1103"));
            mToolTips.SetToolTip(radShowInputImage2, LocalizeString("Rk1158"));
            mToolTips.SetToolTip(chkShowDiagSearchRegion, LocalizeString("Rk1087"));
            mToolTips.SetToolTip(chkShowDiagSearchPoint, LocalizeString("Rk1088"));
            mToolTips.SetToolTip(chkShowTrRgnImg, LocalizeString("Rk1156"));
        }

        /// <summary>
        /// Each Hashtable maps an enum constant to its localized text and goes into that combo
        /// box's Tag. The texts reuse the keys of the matching train controls, for example Linear
        /// uses the same key as chkLinear and VeryFine the same as chkVeryFine.
        /// </summary>
        void UpdateComboBoxes()
        {
            // first one is RegionModeConstants
            System.Collections.Hashtable tagHash = new System.Collections.Hashtable();
            tagHash.Add(CogRegionModeConstants.PixelAlignedBoundingBox, LocalizeString("Rk1089"));
            tagHash.Add(CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask, LocalizeString("Rk1090"));
            tagHash.Add(CogRegionModeConstants.AffineTransform, LocalizeString("Rk1091"));
            cboRegionMode.Tag = tagHash;

            // second one is CogCNLSearchAlgorithmConstants
            tagHash = new System.Collections.Hashtable();
            tagHash.Add(CogCNLSearchAlgorithmConstants.Linear, LocalizeString("Rk1027"));
            tagHash.Add(CogCNLSearchAlgorithmConstants.LinearCnlpas, LocalizeString("Rk1025"));
            tagHash.Add(CogCNLSearchAlgorithmConstants.NonlinearCnlpas, LocalizeString("Rk1026"));
            cboRunAlg.Tag = tagHash;

            // third one is CogCNLSearchAccuracyConstants
            tagHash = new System.Collections.Hashtable();
            tagHash.Add(CogCNLSearchAccuracyConstants.VeryFine, LocalizeString("Rk1023"));
            tagHash.Add(CogCNLSearchAccuracyConstants.Fine, LocalizeString("Rk1022"));
            tagHash.Add(CogCNLSearchAccuracyConstants.Coarse, LocalizeString("Rk1021"));
            cboRunAccuracy.Tag = tagHash;

            // fourth one is RegionModeConstants
            tagHash = new System.Collections.Hashtable();
            // Unlike the train-region table, this one has no PixelAlignedBoundingBox entry, so it
            // holds two modes instead of three.
            tagHash.Add(CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask, LocalizeString("Rk1090"));
            tagHash.Add(CogRegionModeConstants.AffineTransform, LocalizeString("Rk1091"));
            cboSearchRegionMode.Tag = tagHash;
        }

        /// <summary>
        /// Hides the base Subject with the typed tool; the get uses as, so a subject of another
        /// type reads as null, and the attributes keep it out of the property grid and designer
        /// serialization.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public CogCNLSearchTool Subject
        {
            get
            {
                return GetSubject() as CogCNLSearchTool;
            }
            set
            {
                base.SetSubject(value);
            }
        }

        /// <summary>
        /// Pattern and RunParams are read again first so that mPattern and mRunParams hold the new
        /// subject's objects before any tab is set up; an open mask editor is pointed at the new
        /// subject too.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            UpdateTrainParams();
            UpdateRunParams();

            UpdateTbbImageMaskEditorEnablement();
            if (mImageMaskEditor != null)
            {
                mImageMaskEditor.SetSubjectAndInitialize(Subject);
            }
            SetupTrainTab();
            SetupTrainRegionTab();
            UpdatePatternDisplay();
            SetupRunParamsTab();
            SetupSearchRegionTab();
            SetupResultTab();
        }

        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();

            // In design mode the button stays enabled; otherwise it needs a train image and a tool
            // that is not in use, the same rule as UpdateTbbImageMaskEditorEnablement.
            tbbImageMaskEditor.Enabled = DesignMode || (TrainImage != null && !SubjectInUse);

            // Button and tab enablement both depend on SubjectInUse, so both are recomputed here.
            SetupTrainTab();
            SetupTrainRegionTabEnablement();

            if (mImageMaskEditor != null)
            {
                // The editor's buttons are active only while the tool is not in use.
                mImageMaskEditor.ChangeButtonStates(!SubjectInUse);
            }
        }

        /// <summary>
        /// A change can carry several flag bits, and every branch whose bit is set runs, so one
        /// event may refresh several tabs.
        /// </summary>
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            if ((e.StateFlags & 512L) != 0)
            {
                UpdateTbbImageMaskEditorEnablement();
            }
            if ((e.StateFlags & 256L) != 0)
            {
                SetupTrainTab();
            }
            // The pattern is read again before the train tabs and preview refresh, so they use the
            // current Subject.Pattern object.
            if ((e.StateFlags & 512L) != 0) // Train
            {
                UpdateTrainParams();
                SetupTrainTab();
                SetupTrainRegionTab();
                UpdatePatternDisplay();
            }

            // Run params are read again before the tab refresh, so SetupRunParamsTab sees the
            // current object.
            if ((e.StateFlags & 1024L) != 0) // RunParams
            {
                UpdateRunParams();
                SetupRunParamsTab();
            }

            // Either of the two bits refreshes the search-region editor's subject and input image.
            if ((e.StateFlags & 4096L) != 0 || (e.StateFlags & 256L) != 0)
            {
                SetupSearchRegionTab();
            }

            // Points the docked and floating results views at the current Results.
            if ((e.StateFlags & 2048L) != 0)
            {
                SetupResultTab();
            }
        }

        /// <summary>
        /// Only the added mask-editor button is handled here; a pushed button opens or activates
        /// the editor, an unpushed one closes the open editor, and every other button goes to the
        /// base handler.
        /// </summary>
        protected override void tbrButtons_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            if (e.Button == tbbImageMaskEditor)
            {
                if (tbbImageMaskEditor.Pushed)
                {
                    ShowImageMaskEditor();
                }
                else if (mImageMaskEditor != null)
                {
                    mImageMaskEditor.Close();
                }
            }
            else
            {
                base.tbrButtons_ButtonClick(sender, e);
            }
        }

        /// <summary>
        /// Same type as the docked results control, which the cast in OnFloatingResultsOpened
        /// relies on.
        /// </summary>
        protected override Control CreateFloatingResultsControl()
        {
            return new CogCNLSearchResultsCtrl();
        }

        protected override void InitializeFloatingResults()
        {
            // With no subject the floating view gets null results.
            SetFloatingResultsSubject(Subject != null ? Subject.Results : null);
        }

        protected override void OnFloatingResultsOpened(Control resultsControl)
        {
            // Links the docked and floating results selectors before the base class finishes
            // opening the window.
            mFloatingResultSelectorBinding = new CogSelectorBinding(ctrlCNLSearchRslt.ResultSelector, ((CogCNLSearchResultsCtrl)resultsControl).ResultSelector);
            base.OnFloatingResultsOpened(resultsControl);
        }

        protected override void OnFloatingResultsClosed(Control resultsControl)
        {
            // Released and nulled here so Dispose, which checks for null, does not release it a
            // second time.
            mFloatingResultSelectorBinding.Dispose(false, false);
            mFloatingResultSelectorBinding = null;
            base.OnFloatingResultsClosed(resultsControl);
        }

        /// <summary>
        /// Opens the help topic for this control with a localized title.
        /// </summary>
        protected override void OnHelpClick()
        {
            ShowBrowsigatorHelp("CogCNLSearchEditV2", CogLocalizer.GetString(typeof(Cognex.VisionPro.CNLSearch.Implementation.Resources.CogResourceKeys), "RkBrowsigatorCogCNLSearchEditV2"), "ControlReference.chm", "CognexCNLSearch.CNLSearch.html");
        }

        /// <summary>
        /// Changed may be raised off the UI thread; Invoke calls this handler again on the UI
        /// thread, and the early return stops the first call from touching controls.
        /// </summary>
        void RunParams_Changed(object sender, CogChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new CogChangedEventHandler(RunParams_Changed), new object[] { sender, e });
                return; // function will be reentered on the proper thread
            }

            // Holding mSafeFlag here is what lets the AssertSafe checks in the called methods
            // pass.
            using (mSafeFlag.StartUsing())
            {
                SetupRunParamsTab();

                // Bit 8 also recomputes the maximum-results enablement in
                // ChangeDiagnosticGraphSettings.
                if ((e.StateFlags & 8L) != 0)
                {
                    ChangeDiagnosticGraphSettings();
                }
            }
        }

        /// <summary>
        /// Same thread marshalling as RunParams_Changed; bit 4 refreshes the mask button and
        /// train-region tab, bit 4 or 262144 refreshes the train tab, and the preview is redrawn on
        /// every change.
        /// </summary>
        void Pattern_Changed(object sender, CogChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new CogChangedEventHandler(Pattern_Changed), new object[] { sender, e });
                return; // function will be reentered on the proper thread
            }

            using (mSafeFlag.StartUsing())
            {
                if ((e.StateFlags & 4L) != 0)
                {
                    UpdateTbbImageMaskEditorEnablement();
                    SetupTrainRegionTab();
                }
                if ((e.StateFlags & 4L) != 0 || (e.StateFlags & 262144L) != 0)
                {
                    SetupTrainTab();
                }

                UpdatePatternDisplay();
            }
        }

        /// <summary>
        /// Picks one of three status texts: a trained pattern gives one, an untrained pattern with
        /// a train image another, and no pattern or no train image the third.
        /// </summary>
        void UpdateTrainParamState()
        {
            AssertSafe();

            if (Subject == null)
                return;

            lblControlState.Text = mPattern != null && mPattern.Trained ? LocalizeString("Rk1069")
                : mPattern != null && mPattern.TrainImage != null ? LocalizeString("Rk1000")
                : LocalizeString("Rk1068") ;
        }

        /// <summary>
        /// The handler is removed before mPattern is reassigned, so it comes off the old object and
        /// goes onto the new one.
        /// </summary>
        void UpdateTrainParams()
        {
            AssertSafe();

            if (mPattern != null)
                mPattern.Changed -= new CogChangedEventHandler(Pattern_Changed);

            // Yields null when there is no subject, otherwise Subject.Pattern, which may itself be
            // null.
            mPattern = Subject == null || Subject.Pattern == null ? null : Subject.Pattern;

            if (mPattern != null)
                mPattern.Changed += new CogChangedEventHandler(Pattern_Changed);

            UpdateTrainParamState();
        }

        /// <summary>
        /// Buttons that change the pattern need a subject that is not in use and an existing
        /// pattern; the groups are enabled by the pattern's presence alone.
        /// </summary>
        void SetupTrainTab()
        {
            AssertSafe();

            bool enabled = !SubjectInUse && Subject != null && mPattern != null;

            btnSavePattern.Enabled = enabled;

            // Short-circuiting keeps mPattern from being read when enabled is false, which covers
            // a null mPattern.
            btnTrain.Enabled = enabled && mPattern.TrainImage != null;
            btnGrabTrainImage.Enabled = enabled && Subject != null && Subject.InputImage != null;

            // Loading needs no existing pattern, since it replaces Subject.Pattern.
            btnLoadPattern.Enabled = !SubjectInUse && Subject != null;

            grpAlg.Enabled = mPattern != null;
            grpAccuracy.Enabled = grpAlg.Enabled;
            grpTrainPML.Enabled = grpAlg.Enabled;
            grpTrainEdgeThresholds.Enabled = grpAlg.Enabled;
            lblPattern.Enabled = grpAlg.Enabled;

            // Stops before Algorithms is read when there is no pattern.
            if (mPattern == null)
                return;

            // Tests the NonlinearCnlpas bit alone, so Algorithms holding Linear plus
            // NonlinearCnlpas still shows the edge-threshold group.
            grpTrainEdgeThresholds.Visible = (mPattern.Algorithms & CogCNLSearchAlgorithmConstants.NonlinearCnlpas) == CogCNLSearchAlgorithmConstants.NonlinearCnlpas;

            // The status text is refreshed only when the pattern can be edited.
            if (enabled)
                UpdateTrainParamState();
        }

        /// <summary>
        /// The train-region editor draws on the pattern's train image, or on nothing when there is
        /// no subject or pattern.
        /// </summary>
        void SetupTrainRegionTab()
        {
            ctrlToolRegionTrainShape.Subject = Subject;
            ctrlToolRegionTrainShape.Image = Subject != null && mPattern != null ? mPattern.TrainImage : null;
            SetupTrainRegionTabEnablement();
        }

        /// <summary>
        /// Shared with SubjectInUseChanged, which only needs enablement and not a new image.
        /// </summary>
        void SetupTrainRegionTabEnablement()
        {
            bool enabled = !SubjectInUse && mPattern != null && Subject != null;

            btnCenterOrg.Enabled = enabled;
            grpOrigin.Enabled = enabled;
            grpTrRgn.Enabled = enabled;
        }


        #region RunParamsSupport

        /// <summary>
        /// state shows the edge-threshold group; rest shows the search-point group, the
        /// partial-match group and the reduce-score box. The manual edit boxes are disabled while
        /// their use-pattern box is checked, and the maximum-results enablement is recomputed last.
        /// </summary>
        void SetRunParamsSubControls(bool state, bool rest)
        {
            grpETUP.Visible = state;
            numEdgeLow.Enabled = !chkEdgePattern.Checked;
            numEdgeHigh.Enabled = !chkEdgePattern.Checked;

            grpSPE.Visible = rest;
            grpPMUP.Visible = rest;
            numPMUPUp.Enabled = !chkPMUPattern.Checked;
            numPMUPDown.Enabled = !chkPMUPattern.Checked;
            numPMUPLeft.Enabled = !chkPMUPattern.Checked;
            numPMUPRight.Enabled = !chkPMUPattern.Checked;
            chkReducePMS.Visible = rest;

            ChangeDiagnosticGraphSettings();
        }

        /// <summary>
        /// Same unsubscribe, reassign, subscribe order as UpdateTrainParams, for RunParams_Changed.
        /// </summary>
        void UpdateRunParams()
        {
            AssertSafe();

            if (mRunParams != null)
                mRunParams.Changed -= new CogChangedEventHandler(RunParams_Changed);

            mRunParams = Subject == null || Subject.RunParams == null ? null : Subject.RunParams;

            if (mRunParams != null)
                mRunParams.Changed += new CogChangedEventHandler(RunParams_Changed);
        }

        void SetupRunParamsTab()
        {
            AssertSafe();

            // Both tabs edit run parameters, so both are disabled when there are none.
            tpgRunParams.Enabled = mRunParams != null;
            tpgSearchRegion.Enabled = mRunParams != null;

            if (Subject == null || mRunParams == null)
                return;

            // The Linear bit is tested first, so Linear plus NonlinearCnlpas shows the Linear
            // controls; NonlinearCnlpas without Linear shows only the edge thresholds, and
            // LinearCnlpas alone hides all three groups.
            if ((mRunParams.Algorithm & CogCNLSearchAlgorithmConstants.Linear) != 0)
            {
                SetRunParamsSubControls(false, true);
            }
            else if ((mRunParams.Algorithm & CogCNLSearchAlgorithmConstants.NonlinearCnlpas) != 0)
            {
                SetRunParamsSubControls(true, false);
            }
            else
            {
                SetRunParamsSubControls(false, false);
            }
        }
        #endregion

        /// <summary>
        /// The search-region editor works on the tool's current input image, or on nothing when
        /// there is no subject.
        /// </summary>
        void SetupSearchRegionTab()
        {
            AssertSafe();

            ctrlToolRegionShape.Subject = Subject;
            ctrlToolRegionShape.Image = Subject != null ? Subject.InputImage : null;
        }

        /// <summary>
        /// The docked results view and the floating one are given the same Results object.
        /// </summary>
        void SetupResultTab()
        {
            ctrlCNLSearchRslt.Subject = Subject != null ? Subject.Results : null;

            SetupFloatingResults();
        }

        void SetupFloatingResults()
        {
            SetFloatingResultsSubject(Subject != null ? Subject.Results : null);
        }

        /// <summary>
        /// Needs a train image and a tool that is not in use; SubjectInUseChanged adds the
        /// design-mode case.
        /// </summary>
        void UpdateTbbImageMaskEditorEnablement()
        {
            tbbImageMaskEditor.Enabled = TrainImage != null && !SubjectInUse;
        }
        /// <summary>
        /// Updates the pattern display.
        /// </summary>
        void UpdatePatternDisplay()
        {
            AssertSafe(); // called from both main window thread and worker thread

            // With no subject only the image is cleared; the overlays are left as they were.
            if (Subject == null)
            {
                PatternDisplay.Image = null;
                return;
            }

            // Overlays are cleared on every call so repeated refreshes do not stack graphics.
            PatternDisplay.StaticGraphics.Clear();

            // An untrained pattern goes to the else branch, which leaves the display without an
            // image.
            if (mPattern != null && mPattern.Trained)
            {
                PatternDisplay.Image = mPattern.GetTrainedPatternImage();

                if (mPattern.GetTrainedPatternImageMask() != null)
                {
                    CogMaskGraphic maskGraphic = new CogMaskGraphic();
                    // Values 1 to 254 are made fully transparent, so only pixels of 0 or 255 can
                    // show, with the graphic's own settings for those two values.
                    for (int i = 1; i < 255; i++)
                    {
                        maskGraphic.SetColorMap((byte)i, CogColorConstants.Yellow);
                        maskGraphic.SetTransparencyMap((byte)i, CogMaskGraphicTransparencyConstants.Full);
                    }

                    maskGraphic.Image = mPattern.GetTrainedPatternImageMask();
                    maskGraphic.Color = CogColorConstants.None;
                    // When the train image's selected space is "#", the overlay is placed in
                    // "_TrainImage#"; the region and origin below use the same rule, with an added
                    // Trained check.
                    if (mPattern.TrainImage.SelectedSpaceName == "#")
                        maskGraphic.SelectedSpaceName = "_TrainImage#";

                    PatternDisplay.StaticGraphics.Add(maskGraphic, "Mask");
                }

                // Edges are drawn only for patterns with the NonlinearCnlpas bit that have a
                // trained edge image.
                if (((mPattern.Algorithms & CogCNLSearchAlgorithmConstants.NonlinearCnlpas) == CogCNLSearchAlgorithmConstants.NonlinearCnlpas) && (mPattern.TrainedEdgeImage != null))
                {
                    CogMaskGraphic edgeOverlay = new CogMaskGraphic();
                    for (int i = 1; i < 255; i++)
                    {
                        edgeOverlay.SetColorMap((byte)i, CogColorConstants.Yellow);
                        edgeOverlay.SetTransparencyMap((byte)i, CogMaskGraphicTransparencyConstants.Full);
                    }

                    edgeOverlay.Image = mPattern.TrainedEdgeImage;
                    edgeOverlay.Color = CogColorConstants.None;
                    // With the loop above, pixels of 255 draw half-transparent yellow and every
                    // other value draws nothing.
                    edgeOverlay.SetColorMap(255, CogColorConstants.Yellow);
                    edgeOverlay.SetTransparencyMap(0, CogMaskGraphicTransparencyConstants.Full);
                    edgeOverlay.SetTransparencyMap(255, CogMaskGraphicTransparencyConstants.Half);
                    if (mPattern.TrainImage.SelectedSpaceName == "#")
                        edgeOverlay.SelectedSpaceName = "_TrainImage#";

                    PatternDisplay.StaticGraphics.Add(edgeOverlay, "Edges");
                }

                if (mPattern.TrainRegion != null)
                {
                    // Clone it because we modify it below.
                    ICogRegion region = mPattern.TrainRegion.Clone() as ICogRegion;
                    // The copy is made non-interactive so the preview cannot drag the pattern's
                    // own region.
                    region.Interactive = false;
                    // The region's space name is resolved against the train image's selected
                    // space, and only a result of "#" on a trained pattern moves it to
                    // "_TrainImage#".
                    if (mPattern.TrainImage.CoordinateSpaceTree.ResolvePartialName(mPattern.TrainImage.SelectedSpaceName, region.SelectedSpaceName) == "#" &&
                        mPattern.Trained)
                    {
                        region.SelectedSpaceName = "_TrainImage#";
                    }

                    // Clone it because it must have a unique parent for serialization.
                    PatternDisplay.StaticGraphics.Add(region as ICogGraphic, "Pattern Region");
                }

                // Non-interactive marker at the pattern origin, captioned with a localized label.
                CogPointMarker origin = new CogPointMarker();
                origin.GraphicType = CogPointMarkerGraphicTypeConstants.OriginPositive;
                origin.Interactive = false;
                origin.X = mPattern.OriginX;
                origin.Y = mPattern.OriginY;
                if (mPattern.TrainImage.SelectedSpaceName == "#" && mPattern.Trained)
                {
                    origin.SelectedSpaceName = "_TrainImage#";
                }
                PatternDisplay.StaticGraphics.Add(origin, LocalizeString("Rk1073"));

                // Fits the view to the content after every redraw.
                PatternDisplay.Fit(true);
            }
            else
            {
                // StaticGraphics was already cleared above, so an untrained pattern leaves the
                // display empty.
                PatternDisplay.Image = null;
            }
        }

        /// <summary>
        /// Any exception from Train is shown in a message box instead of propagating, and the
        /// default cursor is restored on both paths.
        /// </summary>
        void btnTrain_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                mPattern.Train();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, LocalizeString("RkCogCNLSearchCtl"));
            }
            Cursor.Current = Cursors.Default;
        }

        void btnGrabTrainImage_Click(object sender, EventArgs e)
        {
            // Assigns the tool's current input image as the pattern's train image; nothing happens
            // without a subject or input image.
            if (Subject != null && Subject.InputImage != null)
                mPattern.TrainImage = Subject.InputImage;
        }

        void btnLoadPattern_Click(object sender, EventArgs e)
        {
            // Loading replaces Subject.Pattern, so only a subject is required.
            if (Subject == null)
                return;

            openFileDialog1.Title = LocalizeString("Rk1075");
            // The dialog lets only existing files be chosen.
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.Filter = LocalizeString("Rk1149");
            DialogResult result = openFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Kept so a failed load can put back the pattern the tool had before.
                CogCNLSearchPattern oldPattern = mPattern;
                try
                {
                    // The cast to CogCNLSearchPattern sits inside the try, so a file holding
                    // another type is reported the same way as a read error.
                    Subject.Pattern = (CogCNLSearchPattern)CogSerializer.LoadObjectFromFile(openFileDialog1.FileName);
                }
                catch (Exception)
                {
                    // The message uses a localized format string filled with the file name, titled
                    // with the tool's name.
                    MessageBox.Show(string.Format(LocalizeString("Rk1150"), openFileDialog1.FileName),
                        Subject.Name);
                    Subject.Pattern = oldPattern;
                } 
            }
        }

        void btnSavePattern_Click(object sender, EventArgs e)
        {
            // Without a pattern there is nothing to serialize.
            if (Subject == null || mPattern == null)
                return;

            saveFileDialog1.Title = LocalizeString("Rk1076");
            // The dialog adds the default extension and requires an existing folder.
            saveFileDialog1.AddExtension = true;
            saveFileDialog1.CheckPathExists = true;
            saveFileDialog1.Filter = LocalizeString("Rk1151");
            DialogResult result = saveFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                try
                {
                    // Saved with BinaryFormatter as the formatter type; errors are reported with
                    // the file name and do not propagate.
                    CogSerializer.SaveObjectToFile(mPattern, saveFileDialog1.FileName, typeof(BinaryFormatter));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(saveFileDialog1.FileName + " " + ex.Message, Subject.Name);
                }
            }
        }

        void chkNonLinearCnlpas_CheckedChanged(object sender, EventArgs e)
        {
            // Gives immediate feedback on the click; SetupTrainTab sets the same visibility from
            // Pattern.Algorithms when the pattern changes.
            grpTrainEdgeThresholds.Visible = chkNonLinearCnlpas.Checked;
        }

        void chkLinear_CheckedChanged(object sender, EventArgs e)
        {
            // The three Linear-only train controls follow the Linear box.
            chkIgnorePolarity.Visible = chkLinear.Checked;
            chkAdvTrainingEnabled.Visible = chkLinear.Checked;
            grpTrainPML.Visible = chkLinear.Checked;
        }

        void btnCenterOrg_Click(object sender, EventArgs e)
        {
            // Centering needs a pattern with a train region.
            if (Subject == null || mPattern == null || mPattern.TrainRegion == null)
                return;

            if (mPattern.TrainImage != null)
            {
                // Transform from the region's selected space into the train image's "." space, so
                // the origin is stored in that space.
                ICogTransform2D xform = mPattern.TrainImage.GetTransform(".", mPattern.TrainRegion.SelectedSpaceName);
                ICogShape mappedShape = mPattern.TrainRegion.Map(xform, CogCopyShapeConstants.All);
                // The origin is the centre of the mapped region's enclosing rectangle; a box
                // spanning x 10 to 30 and y 20 to 60 gives OriginX 20 and OriginY 40.
                mPattern.OriginX = mappedShape.EnclosingRectangle(CogCopyShapeConstants.GeometryOnly).CenterX;
                mPattern.OriginY = mappedShape.EnclosingRectangle(CogCopyShapeConstants.GeometryOnly).CenterY;
            }
        }

        /// <summary>
        /// Maximum results can be edited unless both the search point is enabled and the Linear bit
        /// is set: SearchPointEnabled true with Algorithm Linear forces numMaxResults disabled,
        /// while NonlinearCnlpas alone leaves it on.
        /// </summary>
        void ChangeDiagnosticGraphSettings()
        {
            if (Subject == null || mRunParams == null)
                return;

            // The null checks come before AssertSafe, so a missing subject or run params returns
            // without asserting.
            AssertSafe();

            bool leftMaxResultsState = !mRunParams.SearchPointEnabled || (mRunParams.Algorithm & CogCNLSearchAlgorithmConstants.Linear) == 0;
            mPropertyProvider.SetForceDisabled(numMaxResults, !leftMaxResultsState);
            lblLeftMaxResults.Enabled = leftMaxResultsState;
        }

        /// <summary>
        /// Walks two named levels of sub-records below the last-run record and returns the content
        /// as a graphic collection; a missing record at any level, or content of another type,
        /// gives null.
        /// </summary>
        CogGraphicCollection FoundEdgesFromLastRunRecord(ICogRecord lastRunRecord, string name, string subName)
        {
            if (lastRunRecord == null)
                return null;
            ICogRecord record = lastRunRecord.SubRecords[name];
            if (record == null)
                return null;
            record = record.SubRecords[subName];
            if (record == null)
                return null;
            return record.Content as CogGraphicCollection;
        }

        /// <summary>
        /// Selects the first composite shape whose ID matches and stops; other items and shapes are
        /// left unchanged, and a null collection does nothing.
        /// </summary>
        void SelectGraph(CogGraphicCollection graphics, int id)
        {
            if (graphics == null)
                return;
            for (int i = 0; i < graphics.Count; i++)
            {
                CogCompositeShape shape = graphics[i] as CogCompositeShape;
                if (shape != null && shape.ID == id)
                {
                    shape.Selected = true;
                    return;
                }
            }
        }

        /// <summary>
        /// An open mask editor follows the control's tool-tip setting.
        /// </summary>
        protected override void ShowToolTipsChanged()
        {
            if(mImageMaskEditor != null)
            {
                mImageMaskEditor.ShowToolTips = ShowToolTips;
            }
            base.ShowToolTipsChanged();
        }

        /// <summary>
        /// Only one editor form exists at a time; a second request brings the open one to the
        /// front.
        /// </summary>
        void ShowImageMaskEditor()
        {
            if (mImageMaskEditor != null)
            {
                mImageMaskEditor.Activate();
            }
            else
            {
                mImageMaskEditor = new CogCNLSearchIMEForm();
                mImageMaskEditor.Apply += new EventHandler(mImageMaskEditor_Apply);
                mImageMaskEditor.Closed += new EventHandler(mImageMaskEditor_Closed);

                // Given the subject and tool-tip setting before Show, so it opens already filled
                // in.
                mImageMaskEditor.SetSubjectAndInitialize(Subject);
                mImageMaskEditor.ShowToolTips = ShowToolTips;
                mImageMaskEditor.Show();
            }
        }

        /// <summary>
        /// Unpushes the toolbar button, unhooks both handlers, detaches the subject, then disposes
        /// the form and clears the field so the next push creates a new one.
        /// </summary>
        void mImageMaskEditor_Closed(object sender, EventArgs e)
        {
            tbbImageMaskEditor.Pushed = false;
            mImageMaskEditor.Apply -= new EventHandler(mImageMaskEditor_Apply);
            mImageMaskEditor.Closed -= new EventHandler(mImageMaskEditor_Closed);
            mImageMaskEditor.SetSubjectAndInitialize(null);
            mImageMaskEditor.Dispose();
            mImageMaskEditor = null;
        }

        void mImageMaskEditor_Apply(object sender, EventArgs e)
        {
            // Get local copies of the data.
            CogImage8Grey maskImg = mImageMaskEditor.imeControl.MaskImage;
            int xOffset, yOffset;
            // While the tool is in use the data is queued on mPropertyProvider's DelegateQueue;
            // otherwise it is applied at once on this thread.
            mImageMaskEditor.imeControl.GetXYOffsets(out xOffset, out yOffset);

            // Apply them back-end appropriate way.
            if (SubjectInUse)
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new ApplyIMEDataDelegate(ApplyIMEData), maskImg, xOffset, yOffset));
            else
                ApplyIMEData(maskImg, xOffset, yOffset);
        }

        /// <summary>
        /// Signature matching ApplyIMEData, so the queued item can call it with the mask and both
        /// offsets.
        /// </summary>
        delegate void ApplyIMEDataDelegate(CogImage8Grey mask, int offsetX, int offsetY);
        /// <summary>
        /// Reads Subject.Pattern through the Pattern property rather than mPattern; with no pattern
        /// nothing is written.
        /// </summary>
        void ApplyIMEData(CogImage8Grey mask, int offsetX, int offsetY)
        {
            AssertSafe();

            if (Pattern != null)
            {
                // The mask is always assigned; each offset is written only when it differs from
                // the pattern's current value.
                Pattern.TrainImageMask = mask;
                if (offsetX != TrainImageMaskOffsetX)
                    Pattern.TrainImageMaskOffsetX = offsetX;
                if (offsetY != TrainImageMaskOffsetY)
                    Pattern.TrainImageMaskOffsetY = offsetY;
            }
        }

        /// <summary>
        /// The helper properties below return null or 0 when there is no subject or pattern, so
        /// callers need no null checks of their own.
        /// </summary>
        CogImage8Grey TrainImage
        {
            get
            {
                if (Pattern == null)
                    return null;
                return Pattern.TrainImage;
            }
        }
        CogImage8Grey TrainImageMask
        {
            get
            {
                if (Pattern == null)
                    return null;
                return Pattern.TrainImageMask;
            }
        }
        int TrainImageMaskOffsetX
        {
            get
            {
                if (Pattern == null)
                    return 0;
                return Pattern.TrainImageMaskOffsetX;
            }
        }
        int TrainImageMaskOffsetY
        {
            get
            {
                if (Pattern == null)
                    return 0;
                return Pattern.TrainImageMaskOffsetY;
            }
        }
        /// <summary>
        /// Reads Subject.Pattern live, unlike mPattern, which is updated only by UpdateTrainParams.
        /// </summary>
        CogCNLSearchPattern Pattern
        {
            get
            {
                if (Subject == null)
                    return null;
                return Subject.Pattern;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the selector bindings, removes the Changed handlers from the pattern and
            // run parameters so those objects stop calling this control, and closes an open mask
            // editor, whose Closed handler disposes it.
            if (disposing)
            {
                if (mFloatingResultSelectorBinding != null)
                {
                    mFloatingResultSelectorBinding.Dispose(false, false);
                    mFloatingResultSelectorBinding = null;
                }
                if (mLocalResultSelectorBinding != null)
                {
                    mLocalResultSelectorBinding.Dispose(true, false);
                    mLocalResultSelectorBinding = null;
                }
                if (mLocalResultSelectorBinding2 != null)
                {
                    mLocalResultSelectorBinding2.Dispose(true, false);
                    mLocalResultSelectorBinding2 = null;
                }
                if (mRunParams != null)
                    mRunParams.Changed -= new CogChangedEventHandler(RunParams_Changed);
                if (mPattern != null)
                    mPattern.Changed -= new CogChangedEventHandler(Pattern_Changed);

                if (mImageMaskEditor != null)
                {
                    mImageMaskEditor.Close();
                }

                if (components != null)
                    components.Dispose();

            }
            // The base class is disposed whether or not managed cleanup ran.
            base.Dispose(disposing);
        }
    } // CogCNLSearchEditV2
} // Cognex.VisionPro.CNLSearch
