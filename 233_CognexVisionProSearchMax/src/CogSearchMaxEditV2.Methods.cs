/*
 * Sets up the SearchMax edit control's behaviour: localized captions and tooltips, show/hide sets
 * for advanced train, run and search parameters, an extra toolbar toggle for image-mask editing,
 * and the enablement, status and preview logic tied to the subject's pattern. Most setup methods
 * pair a handler with a gate created from pattern property paths, so the handler reruns whenever
 * one of those properties changes. Several also hook the subject-in-use and subject-initialization
 * delegates, so controls refresh when the tool starts or stops running. Pattern loading and saving
 * go through CogSerializer behind file dialogs, and failures are shown in message boxes instead of
 * being thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Display.Internal;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System.Runtime.Serialization.Formatters.Binary;

namespace Cognex.VisionPro.SearchMax
{
    #region CogSearchMaxEditV2

    /// <summary>
    /// Edit control for <see cref="T:CogSearchMaxV2" />. 
    /// </summary>	

    public partial class CogSearchMaxEditV2 : CogToolEditControlBaseV2
    {
        #region Private Functions

        /// <summary>
        /// Assigns each caption from a resource key through LocalizeString, then attaches tooltips
        /// by key through SetToolTip. Train-side and run-side controls that play the same role
        /// share a caption key, for example lblAngle and lblAngleTrain both use Rk1045, so one
        /// resource edit changes both.
        /// </summary>
        private void LocalizeStrings()
        {
            // group boxes
            grpRunMode.Text = LocalizeString("RkAdvancedSearchModes");
            grpDiagnostics.Text = LocalizeString("Rk1009");

            // tab pages
            tpgSettings.Text = LocalizeString("Rk1003");
            tpgSearchRegion.Text = LocalizeString("Rk1006");
            tpgTrainRegionOrigin.Text = LocalizeString("Rk1004");
            tpgRunParams.Text = LocalizeString("Rk1005");
            tpgGraphics.Text = LocalizeString("Rk1007");
            tpgResults.Text = LocalizeString("Rk1008");

            // labels (do not include words that need to be translated spanning multiple controls)
            lblRunAlgorithm.Text = LocalizeString("RkRunAlgorithm");

            // Search Setting check boxes
            chkShowSearchRegion.Text = LocalizeString("Rk1010");

            // Search Setting lables
            lblTopSearchRegionMode.Text = LocalizeString("Rk1013");

            // Mode check boxes
            chkIgnorePolarity.Text = LocalizeString("Rk1015");
            chkBright.Text = LocalizeString("Rk1016");

            // Train Region
            grpme5.Text = LocalizeString("Rk1020");
            btnCenterOrigin.Text = LocalizeString("Rk1021");

            // Mode Command
            grpme4.Text = LocalizeString("Rk1022");
            // Shares Rk1013 with lblTopSearchRegionMode, so the train-region and search-region
            // mode labels always read the same.
            lblTopRegionMode.Text = LocalizeString("Rk1013");

            // Train Mode
            lblTopTrainMode.Text = LocalizeString("Rk1211");

            // Train Features
            grpTrainFeatures.Text = LocalizeString("Rk1032");
            lblPattern.Text = LocalizeString("Rk1060");
            btnGrabTrainImage.Text = LocalizeString("Rk1025");
            btnLoadPattern.Text = LocalizeString("Rk1068");
            btnSavePattern.Text = LocalizeString("Rk1067");
            btnTrain.Text = LocalizeString("Rk1030");

            // TrainGranularity
            grpTrainGrainLimits.Text = LocalizeString("Rk1026");
            lblDOFNominalTrain.Text = LocalizeString("Rk1063");
            lblDOFLowTrain.Text = LocalizeString("Rk1064");
            lblDOFHighTrain.Text = LocalizeString("Rk1065");
            lblDOFOverlapTrain.Text = LocalizeString("Rk1066");
            lblDOFZoneTrain.Text = LocalizeString("Rk1044");
            lblAngleTrain.Text = LocalizeString("Rk1045");
            lblScaleYTrain.Text = LocalizeString("Rk1046");
            lblScaleXTrain.Text = LocalizeString("Rk1047");
            lblScaleTrain.Text = LocalizeString("Rk1048");
            lblSkewTrain.Text = LocalizeString("RkSkew");
            lblCompressionQuality.Text = LocalizeString("RkQuality");
            lblShowInputImg.Text = LocalizeString("Rk1164");

            // Run Parameters
            // Run Accept/Confusion
            lblLeftAcceptThreshold.Text = LocalizeString("Rk1052");
            lblLeftConfusionThreshold.Text = LocalizeString("Rk1049");
            // Run Occurrences
            lblLeftNumberToFind.Text = LocalizeString("Rk1055");
            lblLeftXYOverlap.Text = LocalizeString("Rk1054");
            // Run Limits
            chkAutoSelect.Text = LocalizeString("Rk1027");
            lblLeftCoarseLimit.Text = LocalizeString("Rk1017");
            lblLeftFineLimit.Text = LocalizeString("Rk1018");

            // Run Timeout
            chkTimeoutEnabled.Text = LocalizeString("Rk1042");
            lblRightTimeout.Text = LocalizeString("Rk1051");
            // The train timeout row reuses the run timeout keys Rk1042 and Rk1051, so both rows
            // show identical captions; only their tooltips differ further down.
            chkTrainTimeoutEnabled.Text = LocalizeString("Rk1042");
            lblRightTrainTimeout.Text = LocalizeString("Rk1051");

            // Run Range
            lblDOFZone.Text = LocalizeString("Rk1044");
            lblDOFNominal.Text = LocalizeString("Rk1063");
            lblDOFLow.Text = LocalizeString("Rk1064");
            lblDOFHigh.Text = LocalizeString("Rk1065");
            lblDOFOverlap.Text = LocalizeString("Rk1066");
            lblAngle.Text = LocalizeString("Rk1045");
            lblScaleY.Text = LocalizeString("Rk1046");
            lblScaleX.Text = LocalizeString("Rk1047");
            lblScale.Text = LocalizeString("Rk1048");
            lblSkew.Text = LocalizeString("RkSkew");

            // Additional Run Parmaeter Checkboxes
            lblCompression.Text = LocalizeString("Rk1014");
            chkContrast.Text = LocalizeString("RkContrastLimits");
            lblLow.Text = LocalizeString("Rk1064");
            lblHigh.Text = LocalizeString("Rk1065");

            // Diagnostics
            grpResults.Text = LocalizeString("Rk1008");
            chkShowCoordinateAxes.Text = LocalizeString("Rk1036");
            chkShowResultOrigins.Text = LocalizeString("Rk1037");
            chkShowResultRegions.Text = LocalizeString("Rk1038");

            // Graphics
            chkShowDiagSearchImgMask.Text = LocalizeString("Rk1190");
            chkShowTrainImgMask.Text = LocalizeString("Rk1191");
            chkShowSearchImgMask.Text = LocalizeString("Rk1192");
            chkZoneUsePattern.Text = LocalizeString("RkUsePatternDOFs");
            radShowInputImage.Text = LocalizeString("Rk1071");
            radShowInputImage1.Text = LocalizeString("Rk1075");
            radShowInputImage2.Text = LocalizeString("Rk1232");

            // Generation Tab
            lblTranslationX.Text = LocalizeString("RkTranslationUncertaintyX");
            lblTranslationY.Text = LocalizeString("RkTranslationUncertaintyY");
            lblGenerationMode.Text = LocalizeString("RkGenerationMode");
            lblGranularityLimits.Text = LocalizeString("RkLimits");
            lblRunMode.Text = LocalizeString("RkRunMode");
            chkCompressionForScore.Text = LocalizeString("RkCompressionForScore");

            // Granualarity Tooltips
            SetToolTip(grpTrainFeatures, "Rk1099");
            SetToolTip(grpResults, "Rk1102");
            SetToolTip(grpme4, "Rk1089");
            SetToolTip(cogToolRegionTrain, "Rk1089");
            SetToolTip(grpme5, "Rk1086");
            SetToolTip(cogTrainOriginCoordinateAxesEdit, "Rk1086");
            SetToolTip(grpDiagnostics, "Rk1072"); ;
            SetToolTip(btnLoadPattern, "Rk1041");
            SetToolTip(btnSavePattern, "Rk1112");
            SetToolTip(btnCenterOrigin, "Rk1087");
            SetToolTip(btnGrabTrainImage, "Rk1092");
            SetToolTip(grpTrainGrainLimits, "Rk1093");
            SetToolTip(btnTrain, "Rk1097");
            // The DOF buttons given a tooltip here (btnAngle, btnScale, btnScaleX, btnScaleY,
            // btnSkew and their Train twins) all share Rk1111.
            SetToolTip(btnAngle, "Rk1111");
            SetToolTip(lblAngle, "Rk1132");
            SetToolTip(btnScaleY, "Rk1111");
            SetToolTip(lblScaleY, "Rk1133");
            SetToolTip(btnScaleX, "Rk1111");
            SetToolTip(lblScaleX, "Rk1134");
            SetToolTip(lblScale, "Rk1135");
            SetToolTip(btnScale, "Rk1111");
            SetToolTip(btnAngleTrain, "Rk1111");
            SetToolTip(lblAngleTrain, "Rk2132");
            SetToolTip(btnScaleYTrain, "Rk1111");
            SetToolTip(lblScaleYTrain, "Rk2133");
            SetToolTip(btnScaleXTrain, "Rk1111");
            SetToolTip(lblScaleXTrain, "Rk2134");
            SetToolTip(lblScaleTrain, "Rk2135");
            SetToolTip(btnScaleTrain, "Rk1111");
            SetToolTip(lblPattern, "Rk1152");
            SetToolTip(btnAdvTrain, "Rk1024");
            SetToolTip(chkShowSearchRegion, "Rk1073");
            SetToolTip(lblTopSearchRegionMode, "Rk1078");
            SetToolTip(cboSearchRegionMode, "Rk1078");
            SetToolTip(btnAdvRun, "Rk1024");
            SetToolTip(chkIgnorePolarity, "Rk1080");
            SetToolTip(chkBright, "Rk1082");
            SetToolTip(numBrightLow, "Rk1083");
            SetToolTip(numBrightHigh, "Rk1084");
            SetToolTip(lblTopRegionMode, "Rk1091");
            SetToolTip(cboRegionMode, "Rk1091");
            SetToolTip(chkAutoSelect, "Rk1094");
            SetToolTip(lblLeftCoarseLimit, "Rk1095");
            SetToolTip(numCoarseLimit, "Rk1095");
            SetToolTip(lblLeftFineLimit, "Rk1096");
            SetToolTip(numFineLimit, "Rk1096");
            SetToolTip(chkShowCoordinateAxes, "Rk1103");
            SetToolTip(chkShowResultOrigins, "Rk1104");
            SetToolTip(chkShowResultRegions, "Rk1105");
            SetToolTip(chkTimeoutEnabled, "Rk1109");
            SetToolTip(chkTrainTimeoutEnabled, "RkTipTrainTimeoutEnabled");
            SetToolTip(numAngleLow, "Rk1115");
            SetToolTip(numScaleLow, "Rk1116");
            SetToolTip(numScaleXLow, "Rk1117");
            SetToolTip(numScaleYLow, "Rk1118");
            SetToolTip(numAngleHigh, "Rk1119");
            SetToolTip(numScaleHigh, "Rk1120");
            SetToolTip(numScaleXHigh, "Rk1121");
            SetToolTip(numScaleYHigh, "Rk1122");
            SetToolTip(numAngleOverlap, "Rk1123");
            SetToolTip(numScaleOverlap, "Rk1124");
            // The three scale overlap boxes, numScaleOverlap, numScaleXOverlap and
            // numScaleYOverlap, share Rk1124.
            SetToolTip(numScaleXOverlap, "Rk1124");
            SetToolTip(numAngleNominal, "Rk1126");
            SetToolTip(numScaleNominal, "Rk1127");
            SetToolTip(numScaleXNominal, "Rk1128");
            SetToolTip(numScaleYNominal, "Rk1129");
            SetToolTip(numScaleYOverlap, "Rk1124");

            // Train-side numeric boxes repeat the run-side keys one for one, so each train DOF
            // field shows the same tooltip as its run counterpart. The train labels do differ:
            // lblAngleTrain uses Rk2132 where lblAngle uses Rk1132.
            SetToolTip(numAngleLowTrain, "Rk1115");
            SetToolTip(numScaleLowTrain, "Rk1116");
            SetToolTip(numScaleXLowTrain, "Rk1117");
            SetToolTip(numScaleYLowTrain, "Rk1118");
            SetToolTip(numAngleHighTrain, "Rk1119");
            SetToolTip(numScaleHighTrain, "Rk1120");
            SetToolTip(numScaleXHighTrain, "Rk1121");
            SetToolTip(numScaleYHighTrain, "Rk1122");
            SetToolTip(numAngleOverlapTrain, "Rk1123");
            SetToolTip(numScaleOverlapTrain, "Rk1124");
            SetToolTip(numScaleXOverlapTrain, "Rk1124");
            SetToolTip(numAngleNominalTrain, "Rk1126");
            SetToolTip(numScaleNominalTrain, "Rk1127");
            SetToolTip(numScaleXNominalTrain, "Rk1128");
            SetToolTip(numScaleYNominalTrain, "Rk1129");
            SetToolTip(numScaleYOverlapTrain, "Rk1124");

            SetToolTip(lblLeftConfusionThreshold, "Rk1140");
            SetToolTip(numConfusionThreshold, "Rk1140");
            SetToolTip(lblRightTimeout, "Rk1141");
            SetToolTip(numTimeout, "Rk1141");
            SetToolTip(numTrainTimeout, "RkTipTrainTimeout");
            SetToolTip(lblRightTrainTimeout, "RkTipTrainTimeout");
            SetToolTip(lblLeftAcceptThreshold, "Rk1142");
            SetToolTip(numAcceptThreshold, "Rk1142");
            SetToolTip(lblLeftXYOverlap, "Rk1144");
            SetToolTip(numXYOverlap, "Rk1144");
            SetToolTip(lblLeftNumberToFind, "Rk1145");
            SetToolTip(numNumberToFind, "Rk1145");
            SetToolTip(lblCompression, "Rk1031");
            SetToolTip(lblTopTrainMode, "Rk1212");
            SetToolTip(cboTrainMode, "Rk1212");
            SetToolTip(lblShowInputImg, "RkTipShowInputImage");
            SetToolTip(radShowInputImage1, "Rk1188");
            SetToolTip(radShowInputImage, "Rk1189");
            SetToolTip(radShowInputImage2, "Rk1204");
            SetToolTip(chkShowDiagSearchImgMask, "Rk1193");
            SetToolTip(chkShowSearchImgMask, "Rk1194");
            SetToolTip(chkShowTrainImgMask, "Rk1195");
            SetToolTip(chkContrast, "RkContrastLimitsToolTip");
            SetToolTip(numContrastLow, "RkContrastLimitsLow");
            SetToolTip(numContrastHigh, "RkContrastLimitsHigh");
            SetToolTip(lblRunMode, "RkRunModeToolTip");
            SetToolTip(cboRunMode, "RkRunModeToolTip");
            SetToolTip(lblRunAlgorithm, "RkRunAlgorithmTip");
            SetToolTip(cboRunAlgorithm, "RkRunAlgorithmTip");

            SetToolTip(lblSkewTrain, "RkSkewTrain");
            SetToolTip(lblSkew, "RkSkewTip");

            // Each DOF column label and its Train twin share one key, so the run and train grids
            // explain their columns identically.
            SetToolTip(lblDOFZone, "RkDOFZone");
            SetToolTip(lblDOFZoneTrain, "RkDOFZone");

            SetToolTip(lblDOFNominal, "RkDOFNominal");
            SetToolTip(lblDOFNominalTrain, "RkDOFNominal");

            SetToolTip(lblDOFLow, "RkDOFLow");
            SetToolTip(lblDOFLowTrain, "RkDOFLow");

            SetToolTip(lblDOFHigh, "RkDOFHigh");
            SetToolTip(lblDOFHighTrain, "RkDOFHigh");

            SetToolTip(lblDOFOverlap, "RkDOFOverlap");
            SetToolTip(lblDOFOverlapTrain, "RkDOFOverlap");
            SetToolTip(btnSkew, "Rk1111");
            SetToolTip(btnSkewTrain, "Rk1111");
            SetToolTip(numSkewNominalTrain, "RkSkewNominalTrainTip");
            SetToolTip(numSkewLowTrain, "RkSkewLowTrainTip");
            SetToolTip(numSkewHighTrain, "RkSkewHighTrainTip");
            SetToolTip(numSkewOverlapTrain, "RkSkewOverlapTrainTip");
            SetToolTip(numSkewNominal, "RkSkewNominalTip");
            SetToolTip(numSkewLow, "RkSkewLowTip");
            SetToolTip(numSkewHigh, "RkSkewHighTip");
            SetToolTip(numSkewOverlap, "RkSkewOverlapTip");

            // grpTrainGrainLimits and, a few lines below, lblCompression already received tooltips
            // earlier in this method (Rk1093 and Rk1031). Here each is passed a second key.
            SetToolTip(lblGranularityLimits, "RkGranularityLimitsTip");
            SetToolTip(grpTrainGrainLimits, "RkGranularityLimitsTip");
            SetToolTip(lblGenerationMode, "RkGenerationModeTip");
            SetToolTip(cboGenerationMode, "RkGenerationModeTip");
            SetToolTip(cboCompression, "RkCompressionModeTip");
            SetToolTip(lblCompression, "RkCompressionModeTip");
            SetToolTip(lblCompressionQuality, "RkQualityTip");
            SetToolTip(numQuality, "RkQualityTip");
            SetToolTip(chkZoneUsePattern, "RkUsePatternTip");
            SetToolTip(lblTranslationX, "RkTranslationUncertaintyTip");
            SetToolTip(lblTranslationY, "RkTranslationUncertaintyTip");
            SetToolTip(numTranslationX, "RkTranslationUncertaintyTip");
            SetToolTip(numTranslationY, "RkTranslationUncertaintyTip");
            SetToolTip(chkCompressionForScore, "RkCompressionForScoreTip");
        }

        #region Properties

        /// <summary>
        /// Shows or hides every control in mAdvancedTrainParams, then resizes panel1 so its bottom
        /// sits a fixed offset below the last visible row: the skew row when advanced, the scale
        /// row otherwise. The enclosing group box keeps its size. Because the height comes from a
        /// row's Top, moving those rows in the designer moves the panel's bottom with them.
        /// Example: with numScaleNominalTrain.Top at 120 and an offset of 30, collapsing sets
        /// panel1.Height to 150.
        /// </summary>
        private void ShowAdvancedTrainParams(bool showAdvanced)
        {
            foreach (Control ctrl in mAdvancedTrainParams)
            {
                ctrl.Visible = showAdvanced;
            }
            // Keep the group box the same size but resize the panel inside to contain the maximum number of params
            if (showAdvanced)
            {
                panel1.Height = numSkewNominalTrain.Top + mGrpTrainZoneParamsBottomParamHeightOffset;
            }
            else
            {
                panel1.Height = numScaleNominalTrain.Top + mGrpTrainZoneParamsBottomParamHeightOffset;
            }

        }

        /// <summary>
        /// Run-side counterpart of ShowAdvancedTrainParams. It toggles mAdvancedRunParams and sizes
        /// pnlZoneParams from numSkewNominal or numScaleNominal plus
        /// mGrpZoneParamsBottomParamHeightOffset.
        /// </summary>
        private void ShowAdvancedRunParams(bool showAdvanced)
        {
            foreach (Control ctrl in mAdvancedRunParams)
            {
                ctrl.Visible = showAdvanced;
            }
            // Keep the group box the same size but resize the panel inside to contain the maximum number of params
            if (showAdvanced)
            {
                pnlZoneParams.Height = numSkewNominal.Top + mGrpZoneParamsBottomParamHeightOffset;
            }
            else
            {
                pnlZoneParams.Height = numScaleNominal.Top + mGrpZoneParamsBottomParamHeightOffset;
            }

        }

        /// <summary>
        /// Only toggles visibility. No panel is resized here because the list built for it holds
        /// just grpRunMode.
        /// </summary>
        private void ShowAdvancedSearchParams(bool showAdvanced)
        {
            foreach (Control ctrl in mAdvancedSearchParams)
            {
                ctrl.Visible = showAdvanced;
            }
        }

        /// <summary>
        /// Appends the controls that belong only to the advanced train view, then applies the
        /// current state. The list must be filled first, because ShowAdvancedTrainParams touches
        /// only controls already in it. The ImageIndex of btnAdvTrain serves as the
        /// expanded/collapsed state.
        /// </summary>
        private void BuildAdvancedTrainParamsList()
        {
            mAdvancedTrainParams.AddRange(new Control[] {
                grpTrainGrainLimits,
                numAngleOverlapTrain, numScaleOverlapTrain, numScaleXOverlapTrain, numScaleYOverlapTrain,
                numScaleXHighTrain, numScaleYHighTrain, numScaleXLowTrain, numScaleYLowTrain,
                numScaleXNominalTrain, numScaleYNominalTrain, btnScaleXTrain, btnScaleYTrain,
                btnAngleOverlapTrain,
                numSkewNominalTrain,numSkewOverlapTrain,numSkewLowTrain,numSkewHighTrain,btnSkewTrain,
                btnSkewHighTrain,btnSkewLowTrain,btnSkewNominalTrain,btnSkewOverlapTrain,
                lblDOFOverlapTrain,lblCompression,lblCompressionQuality,cboCompression,
                numQuality});

            // An ImageIndex of 1 selects the advanced view; any other index collapses it.
            ShowAdvancedTrainParams(btnAdvTrain.ImageIndex == 1);

        }

        /// <summary>
        /// Run-side list. Besides the extra DOF rows, it includes the bright and contrast limit
        /// controls, panel8, the XY overlap row and chkCompressionForScore, so all of these hide
        /// together in the basic view.
        /// </summary>
        private void BuildAdvancedRunParamsList()
        {
            mAdvancedRunParams.AddRange(new Control[] {
                // labels
                lblDOFOverlap,
                // numeric up downs
                numAngleOverlap, btnAngleOverlap, numScaleOverlap, 
                lblScaleX, lblScaleY, 
                numScaleXNominal, numScaleYNominal, numScaleXLow, numScaleYLow,
                numScaleXHigh, numScaleYHigh, numScaleXOverlap, numScaleYOverlap,
                // check boxes
                chkBright, numBrightLow, numBrightHigh, numXYOverlap, btnScaleX, btnScaleY,
                lblLeftXYOverlap,
                // mode parameters
                numContrastHigh, numContrastLow, lblHigh, lblLow, chkContrast, panel8,
                lblSkew, btnSkew, btnSkewHigh, btnSkewLow, btnSkewNominal, btnSkewOverlap,
                numSkewHigh, numSkewLow, numSkewNominal, numSkewOverlap, 
                // additional training features
                chkCompressionForScore,});

            // As on the train side, btnAdvRun.ImageIndex equal to 1 means the advanced run view is
            // shown.
            ShowAdvancedRunParams(btnAdvRun.ImageIndex == 1);
        }

        /// <summary>
        /// The search-side list has a single control, grpRunMode, which is visible only while
        /// btnAdvSearch.ImageIndex is 1.
        /// </summary>
        private void BuildAdvancedSearchParamsList()
        {
            mAdvancedSearchParams.AddRange(new Control[] {  grpRunMode });

            ShowAdvancedSearchParams(btnAdvSearch.ImageIndex == 1);
        }

        /// <summary>
        /// Adds a toggle button for the image-mask editor to the existing toolbar. Its enabled
        /// state is tied to the training image and to subject-in-use changes.
        /// </summary>
        private void InitializeToolbar()
        {
            tbbImageMaskEditor = new ToolBarButton();
            tbbImageMaskEditor.ImageIndex = 13;
            tbbImageMaskEditor.Name = "tbbImageMaskEditor";
            tbbImageMaskEditor.Style = ToolBarButtonStyle.ToggleButton;
            tbbImageMaskEditor.Tag = "ImageMaskEdit";
            // Inserting at index 10 shifts the button previously at 10, and every button after it,
            // one place to the right.
            this.tbrButtons.Buttons.Insert(10, tbbImageMaskEditor);

            // One handler serves two triggers: changes to Pattern.TrainImage through the gate, and
            // subject-in-use changes through mSubjectInUseChangedDelegate.
            CogChangedEventHandler eventHandler = new CogChangedEventHandler(tbbImageMaskEditor_EnablementChanged);
            CreateGate("Pattern.TrainImage").Changed += eventHandler;
            mSubjectInUseChangedDelegate += eventHandler;
            // initialize with the current state
            eventHandler(Pattern, new CogChangedEventArgs(-1L));

            // Add a seperator between the ROI buttons and the image mask button
            ToolBarButton seperator = new ToolBarButton();
            seperator.Style = ToolBarButtonStyle.Separator;
            // Index 12 is counted after the earlier insert. The mask button is at 10, the button
            // that was at 10 is now at 11, and the separator lands at 12, after that button.
            this.tbrButtons.Buttons.Insert(12, seperator);
        }

        /// <summary>
        /// Enabled only while a training image exists and the subject is not running. A null
        /// TrainImage or a running subject disables the button.
        /// </summary>
        private void tbbImageMaskEditor_EnablementChanged(object sender, CogChangedEventArgs args)
        {
            tbbImageMaskEditor.Enabled = TrainImage != null && !SubjectInUse;
        }

        /// <summary>
        /// Refreshes lblControlState whenever the pattern object, its Trained flag or its
        /// TrainImage changes. The handler is not called here, so the label is first set on the
        /// gate's first Changed.
        /// </summary>
        private void InitializeLblControlState()
        {
            ICogGate gate = CreateGate(
                "Pattern",
                "Pattern.Trained",
                "Pattern.TrainImage");
            gate.Changed += new CogChangedEventHandler(controlStateChanged_Changed);
        }

        /// <summary>
        /// Picks one status string by precedence: no pattern gives Rk1225, trained gives Rk1160,
        /// untrained without a training image gives Rk1157, and untrained with an image gives
        /// Rk1002. Trained wins even if TrainImage is null. When Subject is null the label keeps
        /// whatever text it had.
        /// </summary>
        private void controlStateChanged_Changed(object sender, CogChangedEventArgs e)
        {
            AssertSafe();

            if (Subject != null)
            {
                if (Pattern == null)
                {
                    lblControlState.Text = LocalizeString("Rk1225");
                }
                else
                {
                    if (Pattern.Trained)
                    {
                        lblControlState.Text = LocalizeString("Rk1160");
                    }
                    else
                    {
                        if (Pattern.TrainImage == null)
                        {
                            lblControlState.Text = LocalizeString("Rk1157");
                        }
                        else
                        {
                            lblControlState.Text = LocalizeString("Rk1002");
                        }
                    }
                }
            }
        }

        #endregion

        #region Control Event Initialization

        /// <summary>
        /// Registers an enable handler at the general refresh points. It is called once now with
        /// -1L, then again on subject-in-use changes, on delegate-queuing changes, and when the
        /// control initializes from a subject. The assertion requires that the subject not be in
        /// use, as in the constructor.
        /// </summary>
        private void InitializeControl(CogChangedEventHandler OnEnable)
        {
            AssertSubjectNotInUseBecauseInConstructor();
            OnEnable(this, new CogChangedEventArgs(-1L));
            mSubjectInUseChangedDelegate += OnEnable;
            mEnableDelegateQueuingChangedDelegate += OnEnable;
            mInitializeFromSubjectDelegate += OnEnable;
        }

        /// <summary>
        /// Gate-driven variant. The gate's Changed takes the place of the subject-initialization
        /// delegate as the extra trigger, so the handler reruns when the watched pattern properties
        /// change. It still listens to subject-in-use and queuing changes.
        /// </summary>
        private void InitializeControl(ICogGate enabler, CogChangedEventHandler OnEnable)
        {
            AssertSubjectNotInUseBecauseInConstructor();
            OnEnable(this, new CogChangedEventArgs(-1L));
            enabler.Changed += OnEnable;
            mSubjectInUseChangedDelegate += OnEnable;
            mEnableDelegateQueuingChangedDelegate += OnEnable;
        }

        /// <summary>
        /// Sets up enablement through InitializeControl first, then attaches OnClick to the
        /// button's Click event.
        /// </summary>
        private void InitializeButton(Button button, CogChangedEventHandler OnEnable, EventHandler OnClick)
        {
            InitializeControl(OnEnable);
            button.Click += OnClick;
        }

        private void InitializeButton(Button button, ICogGate enabler, CogChangedEventHandler OnEnable, EventHandler OnClick)
        {
            InitializeControl(enabler, OnEnable);
            button.Click += OnClick;
        }

        #endregion

        #region Button OnChanged and OnClick Event handlers

        // btnLoadPattern
        private void InitializeBtnLoadPattern()
        {
            // Enabled whenever a subject exists and is idle, whether or not it has a pattern,
            // since loading replaces the pattern. It uses the gate-less overload, so it reruns on
            // subject changes rather than pattern property changes.
            CogChangedEventHandler OnEnable = delegate (object sender, CogChangedEventArgs e)
            {
                btnLoadPattern.Enabled = !SubjectInUse && Subject != null;
            };
            EventHandler OnClick = btnLoadPattern_Click;

            InitializeButton(btnLoadPattern, OnEnable, OnClick);
        }
        /// <summary>
        /// Lets the user pick an existing file, deserializes it, and assigns it as the subject's
        /// pattern only if the object is a CogSearchMaxPattern. A wrong-type file and an exception
        /// during loading both show the same error text; the exception case appends ex.Message. The
        /// pattern is left untouched on either failure.
        /// </summary>
        private void btnLoadPattern_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfileDialog1 = new OpenFileDialog();
            openfileDialog1.Title = LocalizeString("Rk1196");
            openfileDialog1.CheckFileExists = true;
            openfileDialog1.Filter = LocalizeString("Rk1197");
            if (openfileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    using (new CogWaitCursor())
                    {

                        Object obj = CogSerializer.LoadObjectFromFile(openfileDialog1.FileName);
                        // Any other deserialized type, including a null result, falls to the error
                        // branch instead of being assigned.
                        if (obj is CogSearchMaxPattern)
                        {
                            this.Subject.Pattern = (CogSearchMaxPattern)obj;
                        }
                        else
                        {
                            string sMsg = LocalizeString("RkLoadError");
                            string sMsg2 = String.Format(LocalizeString("Rk1198"), openfileDialog1.FileName);
                            MessageBox.Show(sMsg2, sMsg, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    } // using (new CogWaitCursor())
                }
                catch (Exception ex)
                {
                    // The catch sits outside the wait-cursor block, so that using scope has
                    // already ended when the message box appears.
                    string sMsg = LocalizeString("RkLoadError");
                    string sMsg2 = String.Format(LocalizeString("Rk1198"), openfileDialog1.FileName);
                    MessageBox.Show(sMsg2 + "\n\r\n\rDetail: " + ex.Message, sMsg, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        // btnSavePattern
        private void InitializeBtnSavePattern()
        {
            // Save is enabled only when a pattern exists and the subject is idle. The "Pattern"
            // gate reruns this check whenever the pattern object is replaced.
            AssertSubjectNotInUseBecauseInConstructor();
            ICogGate patternEnabler = CreateGate("Pattern");
            CogChangedEventHandler OnEnable = delegate (object sender, CogChangedEventArgs e)
            {
                AssertSafe();
                btnSavePattern.Enabled = !SubjectInUse && Pattern != null;
            };
            EventHandler OnClick = btnSavePattern_Click;

            InitializeButton(btnSavePattern, patternEnabler, OnEnable, OnClick);
        }
        /// <summary>
        /// Writes the current pattern through CogSerializer using BinaryFormatter; the dialog asks
        /// before overwriting an existing file. Errors show ex.Message under the RkSaveError
        /// caption. Unlike loading, the try is inside the wait-cursor scope, so the message box is
        /// shown before that scope ends.
        /// </summary>
        private void btnSavePattern_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Title = LocalizeString("Rk1201");
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.Filter = LocalizeString("Rk1202");
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                using (new CogWaitCursor())
                {
                    try
                    {
                        CogSerializer.SaveObjectToFile(Pattern, saveFileDialog1.FileName, typeof(System.Runtime.Serialization.Formatters.Binary.BinaryFormatter));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, LocalizeString("RkSaveError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                } // using( new CogWaitCursor())
            }
        }

        #endregion // Button OnChanged and OnClick Event handlers

        #region ComboBox OnChanged and OnClick Event handlers

        // cboCompression
        private void InitializeCboCompression()
        {
            // Stores a mode-to-text Hashtable on the combo's Tag, keyed by compression mode, then
            // watches Pattern.CompressionMode to lock or unlock numQuality.
            AssertSubjectNotInUseBecauseInConstructor();
            Hashtable rawValuesToScreenText = new Hashtable();
            rawValuesToScreenText[CogSearchMaxCompressionModeConstants.None] = LocalizeString("Rk1214");
            rawValuesToScreenText[CogSearchMaxCompressionModeConstants.Image] = LocalizeString("Rk1215");
            // Image and Image1 map to the same key, Rk1215, so both modes show the same text.
            rawValuesToScreenText[CogSearchMaxCompressionModeConstants.Image1] = LocalizeString("Rk1215");
            this.cboCompression.Tag = rawValuesToScreenText;

            ICogGate gate = CreateGate(
                "Pattern.CompressionMode");
            // This handler runs only when the gate raises Changed. It is not invoked here at
            // setup, so numQuality keeps its default read-only state until then.
            gate.Changed += new CogChangedEventHandler(
                delegate (object e, CogChangedEventArgs args)
                {
                    AssertSafe();
                    // The && binds tighter than ?:, so the whole condition selects true or false.
                    // Example: a pattern with mode None gives true and numQuality is forced
                    // read-only; mode Image gives false and leaves it editable; a null Pattern
                    // also gives false.
                    bool enableCompression = Pattern != null && Pattern.CompressionMode != CogSearchMaxCompressionModeConstants.Image ? true : false;
                    mPropertyProvider.SetForceReadOnly(numQuality, enableCompression);
                });

        }

        // cboTrainMode
        private void InitializeCboTrainMode()
        {
            // Same Tag mapping for train modes. The gate handler shows panel1 only for UserTrained
            // and hides it for Trained or a null pattern. ShowAdvancedTrainParams resizes this
            // same panel, so its visibility and its height are set separately.
            Hashtable rawValuesToScreenText = new Hashtable();
            rawValuesToScreenText[CogSearchMaxTrainModeConstants.UserTrained] = LocalizeString("Rk1214");
            rawValuesToScreenText[CogSearchMaxTrainModeConstants.Trained] = LocalizeString("Rk1215");
            this.cboTrainMode.Tag = rawValuesToScreenText;
            ICogGate gate = CreateGate(
                "Pattern.TrainMode");
            gate.Changed += new CogChangedEventHandler(
                delegate (object e, CogChangedEventArgs args)
                {
                    AssertSafe();
                    bool userTrain = Pattern != null && Pattern.TrainMode == CogSearchMaxTrainModeConstants.UserTrained ? true : false;
                    this.panel1.Visible = userTrain;
                });
        }

        // cboGenerationMode
        private void InitializeCboGenerationMode()
        {
            // Only the mode-to-text mapping is set up here. No gate in this method watches the
            // pattern's granularity mode.
            Hashtable rawValuesToScreenText = new Hashtable();
            rawValuesToScreenText[CogSearchMaxGranularityModeConstants.Default] = LocalizeString("Rk1214");
            rawValuesToScreenText[CogSearchMaxGranularityModeConstants.UserSpecified] = LocalizeString("Rk1215");
            this.cboGenerationMode.Tag = rawValuesToScreenText;
        }

        #endregion // ComboBox OnChanged and OnClick Event handlers

        #region Other Controls OnChanged and OnClick Event handlers

        /// <summary>
        /// The Train button watches the pattern, its train mode, train image and shape-model
        /// inputs. It is enabled only when the subject is idle, a pattern exists and that pattern
        /// has a TrainImage.
        /// </summary>
        private void InitializeBtnTrain()
        {
            AssertSubjectNotInUseBecauseInConstructor();
            ICogGate patternEnabler = CreateGate("Pattern", "Pattern.TrainMode", "Pattern.TrainImage", "Pattern.TrainShapeModels", "Pattern.TrainShapeModelsTransform");
            CogChangedEventHandler OnEnable = delegate (object sender, CogChangedEventArgs e)
            {
                AssertSafe();
                // Pattern is checked for null first, so Pattern.TrainImage is read only on a
                // non-null pattern.
                if (SubjectInUse || Pattern == null)
                {
                    btnTrain.Enabled = false;
                }
                else
                {
                    btnTrain.Enabled = (Pattern.TrainImage != null) ? true : false;
                }
            };
            EventHandler OnClick = btnTrain_Click;

            InitializeButton(btnTrain, patternEnabler, OnEnable, OnClick);
        }

        /// <summary>
        /// Redraws the trained-pattern preview whenever the pattern, its Trained flag or any part
        /// of its origin changes, and turns on PatternDisplay's popup menu. No initial redraw is
        /// made here.
        /// </summary>
        private void InitializePatternDisplay()
        {
            AssertSubjectNotInUseBecauseInConstructor();
            ICogGate patternEnabler = CreateGate(
                "Pattern",
                "Pattern.Trained",
                "Pattern.Origin",
                "Pattern.Origin.Rotation",
                "Pattern.Origin.Skew",
                "Pattern.Origin.Scaling",
                "Pattern.Origin.TranslationX",
                "Pattern.Origin.TranslationY");

            patternEnabler.Changed += new CogChangedEventHandler(patternDisplayWatcher_Changed);
            PatternDisplay.PopupMenu = true;
        }

        /// <summary>
        /// Rebuilds the preview from scratch. It clears the static graphics first, so overlays from
        /// an earlier pattern never sit on a new image. Then it either blanks the display or draws
        /// the trained image with mask, region and origin overlays. Each overlay is added only when
        /// its source is non-null, under the names "Mask", "Pattern Region" and "Pattern Origin".
        /// </summary>
        private void patternDisplayWatcher_Changed(object sender, CogChangedEventArgs e)
        {
            AssertSafe();

            PatternDisplay.StaticGraphics.Clear();

            // do not show anything when subject is null or pattern is not trained
            if (Pattern == null || !Pattern.Trained)
            {
                // For a missing or untrained pattern the display is emptied. No overlays remain
                // because they were cleared above.
                PatternDisplay.Image = null;
                return;
            }
            // get trained images
            using (new CogDrawingSuspender(PatternDisplay))
            {
                // The image is set before the region and origin graphics are built, because both
                // helpers are passed PatternDisplay.Image.
                PatternDisplay.Image = Pattern.GetTrainedPatternImage();

                // Get the Image Mask and Pattern Region
                CogImage8Grey trainedImageMask = Pattern.GetTrainedPatternImageMask();
                if (trainedImageMask != null)
                {
                    CogMaskGraphic maskGraphic = CreateMaskGraphic(trainedImageMask);
                    PatternDisplay.StaticGraphics.Add(maskGraphic, "Mask");
                }

                // region
                if (Pattern.TrainRegion != null)
                {
                    ICogGraphicInteractive patternRegionGraphic = CreateRegionGraphic(Pattern.TrainRegion, PatternDisplay.Image);
                    PatternDisplay.StaticGraphics.Add(patternRegionGraphic, "Pattern Region");
                }

                // origin
                if (Pattern.Origin != null)
                {
                    CogCoordinateAxes originGraphic = CreateOriginGraphic(Pattern.Origin, PatternDisplay.Image);
                    PatternDisplay.StaticGraphics.Add(originGraphic, "Pattern Origin");
                }
                // Fit runs after all overlays are added and still inside the drawing suspender
                // block.
                PatternDisplay.Fit(true);
            }
        }

        #endregion

        #endregion // Private Functions
    }

    #endregion // CogSearchMaxEditV2
}
