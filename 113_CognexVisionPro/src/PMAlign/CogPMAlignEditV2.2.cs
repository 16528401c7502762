/*
 * Part of the pattern-alignment tool's edit control. It localizes captions and tooltips, shows or
 * hides groups of advanced train and run parameters, and adds two toolbar toggle buttons whose
 * enablement follows the pattern's training inputs. It also tears down the floating results view,
 * the image mask editor and the model maker form when they close. Build methods fill the control
 * lists such as mAdvancedTrainParams and mAdvancedRunParams, and Show methods walk them, with each
 * advanced button's ImageIndex (0 or 1) acting as the shared on/off flag. Enablement and status
 * handlers are hooked to gates on Pattern property paths and to the subject-in-use delegate, and
 * mask edits made while the subject is in use are queued rather than applied at once.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.PMAlign.Controls.Resources;

namespace Cognex.VisionPro.PMAlign
{
	public partial class CogPMAlignEditV2 : CogToolEditControlBaseV2
	{
		//==============================================================================
		#region FloatingResults Methods

		override protected void OnFloatingResultsClosed(Control resultsControl)
		{
			// Removes the closed results control from the component and subcontrol-path
			// registrations. The two casts require the control to implement
			// ICogMultithreadedComponent and derive from CogEditControlBaseV2; otherwise they
			// throw InvalidCastException before any cleanup is done.
			UnregisterComponent((ICogMultithreadedComponent)resultsControl);
			UnregisterSubcontrolPath((CogEditControlBaseV2)resultsControl);
			// Requires mFloatingResultSelectorBinding to be set when the results close. It is
			// disposed and then nulled, so this control keeps no reference to the binding after
			// the floating results are gone.
			mFloatingResultSelectorBinding.Dispose(false, false);
			mFloatingResultSelectorBinding = null;
			// The base handler runs last, after this control's own registrations and binding have
			// been released.
			base.OnFloatingResultsClosed(resultsControl);
		}

		#endregion FloatingResults Methods

		//==============================================================================
		#region Public Methods

		override protected void OnToolTipsClick(bool pressed)
		{
			// Adds nothing beyond the base behavior; the pressed state is passed through
			// unchanged.
			base.OnToolTipsClick(pressed);
		}

		/// <summary>
		/// Opens the help browser for this control, passing the base helper the control name, the
		/// localized title, the help file and the topic page.
		/// </summary>
		override protected void OnHelpClick()
		{
			base.ShowBrowsigatorHelp("CogPMAlignEditV2", LocalizeString(CogResourceKeys.RkBrowsigatorCogPMAlignEditV2), "ControlReference.chm", "Cognex.PMAlign.html");
		}

		#endregion Public Methods

		//==============================================================================
		#region Private Event Handlers

		private void btnAdvTrain_Click(object sender, System.EventArgs e)
		{
			// Toggles the index between 0 and 1: (0 + 1) % 2 = 1 and (1 + 1) % 2 = 0. Index 1
			// marks the advanced state, so the button's image is the on/off flag that
			// ShowAdvancedTrainParams reads here and that BuildAdvancedTrainParamsList reads at
			// setup.
			btnAdvTrain.ImageIndex = (btnAdvTrain.ImageIndex + 1) % 2;
			ShowAdvancedTrainParams((btnAdvTrain.ImageIndex == 1));
		}

		private void btnAdvRun_Click(object sender, System.EventArgs e)
		{
			// Uses the same 0/1 toggle as the train button. The list is then rebuilt rather than
			// only shown, because which controls count as advanced depends on the current run
			// algorithm. The rebuild ends by applying visibility from the new index.
			btnAdvRun.ImageIndex = (btnAdvRun.ImageIndex + 1) % 2;
			BuildAdvancedRunParamsList();
		}

		private void mImageMaskEditor_Closed(object sender, EventArgs e)
		{
			// Releases the toolbar toggle so it matches the closed window. Both handlers are then
			// detached, so the disposed form raises nothing back into this control.
			tbbImageMaskEditor.Pushed = false;
			mImageMaskEditor.Apply -= new System.EventHandler(this.mImageMaskEditor_Apply);
			mImageMaskEditor.Closed -= new System.EventHandler(this.mImageMaskEditor_Closed);
			// The editor is given a null subject before it is disposed. The field is then nulled,
			// so no later code reaches the disposed form.
			mImageMaskEditor.SetSubjectAndInitialize(null);
			mImageMaskEditor.Dispose();
			mImageMaskEditor = null;
		}

		private void mImageMaskEditor_Apply(object sender, EventArgs e)
		{
			// Reads the mask reference and the X/Y offsets here, so a queued call receives the
			// values as they stood when Apply was pressed.
			CogImage8Grey mask = mImageMaskEditor.imeControl.MaskImage;
			int xOffset, yOffset;
			mImageMaskEditor.imeControl.GetXYOffsets(out xOffset, out yOffset);
			// While the subject is in use, ApplyIMEData is not called directly. It is wrapped with
			// its three arguments in a queue item on the property provider's delegate queue and
			// runs later; otherwise it runs immediately. The argument array order (mask, xOffset,
			// yOffset) must match ApplyIMEDataDelegate's parameters.
			if (SubjectInUse)
			{
				mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new ApplyIMEDataDelegate(ApplyIMEData), new object[] { mask, xOffset, yOffset }));
			}
			else
			{
				ApplyIMEData(mask, xOffset, yOffset);
			}
		}

		private void mModelMakerV2_Closed(object sender, EventArgs e)
		{
			// Same teardown order as the mask editor: release the toggle, detach the Closed
			// handler, then dispose the form.
			tbbModelMakerV2.Pushed = false;
			mModelMakerFormV2.Closed -= new System.EventHandler(this.mModelMakerV2_Closed);
			// Nulling the field after Dispose leaves no reference to the disposed form for later
			// code to use.
			mModelMakerFormV2.Dispose();
			mModelMakerFormV2 = null;
		}

		#endregion Private Event Handlers

		//==============================================================================
		#region Private Methods

		internal protected static string LocalizeString(String key)
		{
			// Looks up the key in the resources tied to CogResourceKeys through CogLocalizer. The
			// method is static and internal protected, so code in the same assembly or in derived
			// types can call it without an instance.
			return CogLocalizer.GetString(typeof(CogResourceKeys), key);
		}

		//--------------------------------------------------------------------------
		private void SetToolTip(Control ctl, String rkey)
		{
			// Sets the tooltip of the control to the localized text for the key through the shared
			// mToolTips component. Calling it again for the same control replaces the earlier tip.
			mToolTips.SetToolTip(ctl, LocalizeString(rkey));
		}

		//--------------------------------------------------------------------------
		private void LocalizeStrings()
		{
			// Captions are set first, then tooltips. Several keys are shared across controls:
			// Rk1014 labels both the run and train algorithm labels and combo boxes, and
			// Rk1017/Rk1018 serve both the run-time and train grain limit labels. Changing one
			// resource text therefore changes every control that uses it.
			grpDiagnostics.Text = LocalizeString(CogResourceKeys.Rk1009);
			chkShowSearchRegion.Text = LocalizeString(CogResourceKeys.Rk1010);
			chkShowMatchFeatures.Text = LocalizeString(CogResourceKeys.Rk1011);

			chkShowFlexDeformationGrid.Text = LocalizeString(CogResourceKeys.Rk1234);
			chkShowFlexUnwarpedImages.Text = LocalizeString(CogResourceKeys.Rk1235);

			lblTopRegionMode.Text = LocalizeString(CogResourceKeys.Rk1013);
			cboRunAlg.Text = LocalizeString(CogResourceKeys.Rk1014);
			chkIgnorePolarity.Text = LocalizeString(CogResourceKeys.Rk1015);
			chkGrainLimitsUsePattern.Text = LocalizeString(CogResourceKeys.Rk1016);

			lblLeftRunTimeCoarse.Text = LocalizeString(CogResourceKeys.Rk1017);
			lblLeftRunTimeFine.Text = LocalizeString(CogResourceKeys.Rk1018);
			btnClearPCP.Text = LocalizeString(CogResourceKeys.Rk1019);
			grpme5.Text = LocalizeString(CogResourceKeys.Rk1020);
			btnCenterOrigin.Text = LocalizeString(CogResourceKeys.Rk1021);

			grpme4.Text = LocalizeString(CogResourceKeys.Rk1022);
			lblTopSearchRegionMode.Text = LocalizeString(CogResourceKeys.Rk1013);

			btnGrabTrainImage.Text = LocalizeString(CogResourceKeys.Rk1025);
			grpmeTrainGrainLimits.Text = LocalizeString(CogResourceKeys.Rk1026);
			chkAutoSelect.Text = LocalizeString(CogResourceKeys.Rk1027);
			lblLeftCoarseLimit.Text = LocalizeString(CogResourceKeys.Rk1017);
			lblLeftFineLimit.Text = LocalizeString(CogResourceKeys.Rk1018);
			btnTrain.Text = LocalizeString(CogResourceKeys.Rk1030);
			grpTrainFeatures.Text = LocalizeString(CogResourceKeys.Rk1032);
			chkShowCoarseFeatures.Text = LocalizeString(CogResourceKeys.Rk1033);
			chkShowFineFeatures.Text = LocalizeString(CogResourceKeys.Rk1034);

			grpResults.Text = LocalizeString(CogResourceKeys.Rk1008);
			chkShowCoordinateAxes.Text = LocalizeString(CogResourceKeys.Rk1036);
			chkShowResultOrigins.Text = LocalizeString(CogResourceKeys.Rk1037);
			chkShowResultRegions.Text = LocalizeString(CogResourceKeys.Rk1038);

			chkShowResultShapeModels.Text = LocalizeString(CogResourceKeys.Rk1218);
			//--------
			chkTimeoutEnabled.Text = LocalizeString(CogResourceKeys.Rk1042);

			lblDOFZone.Text = LocalizeString(CogResourceKeys.Rk1044);
			lblAngle.Text = LocalizeString(CogResourceKeys.Rk1045);
			lblScaleY.Text = LocalizeString(CogResourceKeys.Rk1046);
			lblScaleX.Text = LocalizeString(CogResourceKeys.Rk1047);
			lblScale.Text = LocalizeString(CogResourceKeys.Rk1048);
			lblLeftContrastThreshold.Text = LocalizeString(CogResourceKeys.Rk1049);

			lblLeftOutsideRegionThreshold.Text = LocalizeString(CogResourceKeys.Rk1239);

			grpOutsideRegion.Text = LocalizeString(CogResourceKeys.Rk1241);

			lblTopRunAlg.Text = LocalizeString(CogResourceKeys.Rk1014);
			lblRightTimeout.Text = LocalizeString(CogResourceKeys.Rk1051);
			lblLeftAcceptThreshold.Text = LocalizeString(CogResourceKeys.Rk1052);
			chkeScoreUsingClutter.Text = LocalizeString(CogResourceKeys.Rk1053);
			lblLeftXYOverlap.Text = LocalizeString(CogResourceKeys.Rk1054);

			lblLeftMaxDeformation.Text = LocalizeString(CogResourceKeys.Rk1227);

			lblTopRefinement.Text = LocalizeString(CogResourceKeys.Rk1228);

			lblLeftNumberToFind.Text = LocalizeString(CogResourceKeys.Rk1055);
			lblLeftElasticity.Text = LocalizeString(CogResourceKeys.Rk1056);

			lblTopTrainAlg.Text = LocalizeString(CogResourceKeys.Rk1014);
			cboTrainAlg.Text = LocalizeString(CogResourceKeys.Rk1014);

			lblTopTrainMode.Text = LocalizeString(CogResourceKeys.Rk1211);
			cboTrainMode.Text = LocalizeString(CogResourceKeys.Rk1211);

			lblTrainInfo.Text = LocalizeString(CogResourceKeys.Rk1058);
			lblPCP.Text = LocalizeString(CogResourceKeys.Rk1059);
			lblPattern.Text = LocalizeString(CogResourceKeys.Rk1060);

			lblDOFNominal.Text = LocalizeString(CogResourceKeys.Rk1063);
			lblDOFLow.Text = LocalizeString(CogResourceKeys.Rk1064);
			lblDOFHigh.Text = LocalizeString(CogResourceKeys.Rk1065);
			lblDOFOverlap.Text = LocalizeString(CogResourceKeys.Rk1066);
			btnSavePattern.Text = LocalizeString(CogResourceKeys.Rk1067);
			btnLoadPattern.Text = LocalizeString(CogResourceKeys.Rk1068);
			btnLoadPCP.Text = LocalizeString(CogResourceKeys.Rk1069);

			//--------
			radShowInputImage1.Text = LocalizeString(CogResourceKeys.Rk1075);
			radShowInputImage.Text = LocalizeString(CogResourceKeys.Rk1071);
			lblShowInputImg.Text = LocalizeString(CogResourceKeys.Rk1164);
			chkShowDiagSearchImgMask.Text = LocalizeString(CogResourceKeys.Rk1190);
			chkShowTrainImgMask.Text = LocalizeString(CogResourceKeys.Rk1191);
			chkShowTrainShapeModels.Text = LocalizeString(CogResourceKeys.Rk1220);
			chkShowSearchImgMask.Text = LocalizeString(CogResourceKeys.Rk1192);
			radShowInputImage2.Text = LocalizeString(CogResourceKeys.Rk1232);

			//--------
			tpgSettings.Text = LocalizeString(CogResourceKeys.Rk1003);
			tpgTrainRegionOrigin.Text = LocalizeString(CogResourceKeys.Rk1004);
			tpgRunParams.Text = LocalizeString(CogResourceKeys.Rk1005);
			tpgSearchRegion.Text = LocalizeString(CogResourceKeys.Rk1006);
			tpgGraphics.Text = LocalizeString(CogResourceKeys.Rk1007);
			tpgResults.Text = LocalizeString(CogResourceKeys.Rk1008);

			// From here on the keys are named rather than numbered. The train and run
			// auto-edge-threshold check boxes share one caption key.
			chkCoarseAcceptThreshold.Text = LocalizeString(CogResourceKeys.RkCoarseAcceptThresholdEnabled);
			chkRunAutoEdgeThreshold.Text = LocalizeString(CogResourceKeys.RkAutoEdgeThreshold);
			chkTrainAutoEdgeThreshold.Text = LocalizeString(CogResourceKeys.RkAutoEdgeThreshold);
			chkRepeatingPatterns.Text = LocalizeString(CogResourceKeys.RkRepeatingPatterns);
			lblRunMode.Text = LocalizeString(CogResourceKeys.RkRunMode);
            lblDeformationFit.Text = LocalizeString(CogResourceKeys.RkDeformationFit);
            lblSmoothness.Text = LocalizeString(CogResourceKeys.RkSmoothness);
            lblControlPointsX.Text = LocalizeString(CogResourceKeys.RkControlPointsX);
            lblControlPointsY.Text = LocalizeString(CogResourceKeys.RkControlPointsY);

			cboRunMode.Text = LocalizeString(CogResourceKeys.RkSearchImage);
			cboDeformationFit.Text = LocalizeString(CogResourceKeys.RkSurfaceFlex);
			chkPartialMatch.Text = LocalizeString(CogResourceKeys.RkPartialMatch);
            
            lblRuntimeScoringMethod.Text = LocalizeString(CogResourceKeys.RkRuntimeScoringMethod);

			btnDeepCopyTrainImage.Text = LocalizeString(CogResourceKeys.RKDeepCopyTrainImage);

			// Toolbar buttons take their tip through ToolTipText because ToolBarButton is not a
			// Control and cannot be passed to SetToolTip. Every other tip below goes through
			// SetToolTip.
			tbbImageMaskEditor.ToolTipText = LocalizeString(CogResourceKeys.Rk1114);
			tbbModelMakerV2.ToolTipText = LocalizeString(CogResourceKeys.Rk1213);
			// A label or group usually gets the same tooltip key as the input it describes, so
			// hovering over either shows the same help. For example, grpme4 and cogToolRegionTrain
			// both use Rk1089.
			SetToolTip(grpTrainFeatures, CogResourceKeys.Rk1099);
			SetToolTip(grpResults, CogResourceKeys.Rk1102);
			SetToolTip(grpme4, CogResourceKeys.Rk1089);
			SetToolTip(cogToolRegionTrain, CogResourceKeys.Rk1089);
			SetToolTip(grpme5, CogResourceKeys.Rk1086);
			SetToolTip(cogTrainOriginCoordinateAxesEdit, CogResourceKeys.Rk1086);
			SetToolTip(grpDiagnostics, CogResourceKeys.Rk1072);
			SetToolTip(btnLoadPattern, CogResourceKeys.Rk1041);
			SetToolTip(btnSavePattern, CogResourceKeys.Rk1112);
			SetToolTip(btnLoadPCP, CogResourceKeys.Rk1113);
			SetToolTip(btnClearPCP, CogResourceKeys.Rk1085);
			SetToolTip(btnCenterOrigin, CogResourceKeys.Rk1087);
			SetToolTip(btnGrabTrainImage, CogResourceKeys.Rk1092);
			SetToolTip(grpmeTrainGrainLimits, CogResourceKeys.Rk1093);
			SetToolTip(btnTrain, CogResourceKeys.Rk1097);
			// btnAngle, btnScaleY, btnScaleX and btnScale all share Rk1111, while each of their
			// labels has its own key.
			SetToolTip(btnAngle, CogResourceKeys.Rk1111);
			SetToolTip(lblAngle, CogResourceKeys.Rk1132);
			SetToolTip(btnScaleY, CogResourceKeys.Rk1111);
			SetToolTip(lblScaleY, CogResourceKeys.Rk1133);
			SetToolTip(btnScaleX, CogResourceKeys.Rk1111);
			SetToolTip(lblScaleX, CogResourceKeys.Rk1134);
			SetToolTip(lblScale, CogResourceKeys.Rk1135);
			SetToolTip(btnScale, CogResourceKeys.Rk1111);
			SetToolTip(lblTrainInfo, CogResourceKeys.Rk1150);
			SetToolTip(lblPCP, CogResourceKeys.Rk1098);
			SetToolTip(txtPCPString, CogResourceKeys.Rk1098);
			SetToolTip(lblPattern, CogResourceKeys.Rk1152);
			SetToolTip(txtTrainInfo, CogResourceKeys.Rk1150);
			SetToolTip(btnAdvTrain, CogResourceKeys.Rk1024);
			SetToolTip(chkShowSearchRegion, CogResourceKeys.Rk1073);
			SetToolTip(chkShowMatchFeatures, CogResourceKeys.Rk1074);

			SetToolTip(chkShowFlexDeformationGrid, CogResourceKeys.Rk1222);
			SetToolTip(chkShowFlexUnwarpedImages, CogResourceKeys.Rk1226);

			SetToolTip(lblTopSearchRegionMode, CogResourceKeys.Rk1078);
			SetToolTip(cboSearchRegionMode, CogResourceKeys.Rk1078);
			SetToolTip(btnAdvRun, CogResourceKeys.Rk1024);
			SetToolTip(lblTopRunAlg, CogResourceKeys.Rk1079);
			SetToolTip(cboRunAlg, CogResourceKeys.Rk1079);
			SetToolTip(chkIgnorePolarity, CogResourceKeys.Rk1080);
			SetToolTip(chkGrainLimitsUsePattern, CogResourceKeys.Rk1082);
			SetToolTip(lblLeftRunTimeCoarse, CogResourceKeys.Rk1083);
			SetToolTip(numRunTimeCoarse, CogResourceKeys.Rk1083);
			SetToolTip(lblLeftRunTimeFine, CogResourceKeys.Rk1084);
			SetToolTip(numRunTimeFine, CogResourceKeys.Rk1084);
			SetToolTip(lblTopRegionMode, CogResourceKeys.Rk1091);
			SetToolTip(cboRegionMode, CogResourceKeys.Rk1091);
			SetToolTip(chkAutoSelect, CogResourceKeys.Rk1094);
			SetToolTip(lblLeftCoarseLimit, CogResourceKeys.Rk1095);
			SetToolTip(numCoarseLimit, CogResourceKeys.Rk1095);
			SetToolTip(lblLeftFineLimit, CogResourceKeys.Rk1096);
			SetToolTip(numFineLimit, CogResourceKeys.Rk1096);
			SetToolTip(chkShowCoarseFeatures, CogResourceKeys.Rk1100);
			SetToolTip(chkShowFineFeatures, CogResourceKeys.Rk1101);
			SetToolTip(chkShowCoordinateAxes, CogResourceKeys.Rk1103);
			SetToolTip(chkShowResultOrigins, CogResourceKeys.Rk1104);
			SetToolTip(chkShowResultRegions, CogResourceKeys.Rk1105);
			SetToolTip(chkShowResultShapeModels, CogResourceKeys.Rk1219);
			SetToolTip(chkTimeoutEnabled, CogResourceKeys.Rk1109);
			SetToolTip(numAngleLow, CogResourceKeys.Rk1115);
			SetToolTip(numScaleLow, CogResourceKeys.Rk1116);
			SetToolTip(numScaleXLow, CogResourceKeys.Rk1117);
			SetToolTip(numScaleYLow, CogResourceKeys.Rk1118);
			SetToolTip(numAngleHigh, CogResourceKeys.Rk1119);
			SetToolTip(numScaleHigh, CogResourceKeys.Rk1120);
			SetToolTip(numScaleXHigh, CogResourceKeys.Rk1121);
			SetToolTip(numScaleYHigh, CogResourceKeys.Rk1122);
			SetToolTip(numAngleOverlap, CogResourceKeys.Rk1123);
			SetToolTip(numScaleOverlap, CogResourceKeys.Rk1124);
			SetToolTip(numScaleXOverlap, CogResourceKeys.Rk1124);
			SetToolTip(numAngleNominal, CogResourceKeys.Rk1126);
			SetToolTip(numScaleNominal, CogResourceKeys.Rk1127);
			SetToolTip(numScaleXNominal, CogResourceKeys.Rk1128);
			SetToolTip(numScaleYNominal, CogResourceKeys.Rk1129);
			SetToolTip(numScaleYOverlap, CogResourceKeys.Rk1124);
			SetToolTip(lblLeftContrastThreshold, CogResourceKeys.Rk1140);
			SetToolTip(numContrastThreshold, CogResourceKeys.Rk1140);

			SetToolTip(lblLeftOutsideRegionThreshold, CogResourceKeys.Rk1240);
			SetToolTip(numOutsideRegionThreshold, CogResourceKeys.Rk1240);

			SetToolTip(lblRightTimeout, CogResourceKeys.Rk1141);
			SetToolTip(numTimeout, CogResourceKeys.Rk1141);
			SetToolTip(lblLeftAcceptThreshold, CogResourceKeys.Rk1142);
			SetToolTip(numAcceptThreshold, CogResourceKeys.Rk1142);
			SetToolTip(chkeScoreUsingClutter, CogResourceKeys.Rk1143);
			SetToolTip(lblLeftXYOverlap, CogResourceKeys.Rk1144);
			SetToolTip(numXYOverlap, CogResourceKeys.Rk1144);
			SetToolTip(lblLeftMaxDeformation, CogResourceKeys.Rk1229);
			SetToolTip(numMaxDeformation, CogResourceKeys.Rk1229);
			SetToolTip(lblTopRefinement, CogResourceKeys.Rk1230);
			SetToolTip(cboRefinement, CogResourceKeys.Rk1230);
			SetToolTip(lblLeftNumberToFind, CogResourceKeys.Rk1145);
			SetToolTip(numNumberToFind, CogResourceKeys.Rk1145);
			SetToolTip(lblLeftElasticity, CogResourceKeys.Rk1148);
			SetToolTip(numElasticity, CogResourceKeys.Rk1148);
			SetToolTip(lblTopTrainAlg, CogResourceKeys.Rk1031);
			SetToolTip(cboTrainAlg, CogResourceKeys.Rk1031);
			SetToolTip(lblTopTrainMode, CogResourceKeys.Rk1212);
			SetToolTip(cboTrainMode, CogResourceKeys.Rk1212);
			SetToolTip(radShowInputImage1, CogResourceKeys.Rk1188);
			SetToolTip(lblShowInputImg, CogResourceKeys.RkTipShowInputImage);
			SetToolTip(radShowInputImage, CogResourceKeys.Rk1189);
			SetToolTip(radShowInputImage2, CogResourceKeys.Rk1204);
			SetToolTip(chkShowDiagSearchImgMask, CogResourceKeys.Rk1193);
			SetToolTip(chkShowSearchImgMask, CogResourceKeys.Rk1194);
			SetToolTip(chkShowTrainImgMask, CogResourceKeys.Rk1195);
			SetToolTip(chkShowTrainShapeModels, CogResourceKeys.Rk1221);

			SetToolTip(chkRepeatingPatterns, CogResourceKeys.RkRepeatingPatternsTip);
			SetToolTip(chkTrainAutoEdgeThreshold, CogResourceKeys.RkAutoEdgeThresholdTip);
			SetToolTip(chkRunAutoEdgeThreshold, CogResourceKeys.RkAutoEdgeThresholdTip);
			SetToolTip(chkCoarseAcceptThreshold, CogResourceKeys.RkCoarseAcceptThresholdEnabledTip);
			SetToolTip(numTrainEdgeThreshold, CogResourceKeys.RkTrainEdgeThresholdTip);
			SetToolTip(numRunEdgeThreshold, CogResourceKeys.RkRunEdgeThresholdTip);
			SetToolTip(numCoarseAcceptThreshold, CogResourceKeys.RkCoarseAcceptThresholdTip);
			SetToolTip(lblDeformationFit, CogResourceKeys.RkTipDeformationFit);
			SetToolTip(cboDeformationFit, CogResourceKeys.RkTipDeformationFit);
			SetToolTip(lblControlPointsX, CogResourceKeys.RkTipControlPointsX);
			SetToolTip(lblControlPointsY, CogResourceKeys.RkTipControlPointsY);
			SetToolTip(numControlPointsX, CogResourceKeys.RkTipControlPointsX);
			SetToolTip(numControlPointsY, CogResourceKeys.RkTipControlPointsY);
			SetToolTip(lblSmoothness, CogResourceKeys.RkTipSmoothness);
			SetToolTip(numSmoothness, CogResourceKeys.RkTipSmoothness);
			SetToolTip(chkPartialMatch, CogResourceKeys.RkPartialMatchEnabledTip);
			SetToolTip(numPartialMatch, CogResourceKeys.RkPartialMatchCoverageThresholdTip);
			SetToolTip(btnDeepCopyTrainImage, CogResourceKeys.RKDeepCopyTrainImageToolTip);
			// For AUTO composite model
			lblImageFraction.Text = LocalizeString(CogResourceKeys.RkImageFrac);
			lblCompositeElasticity.Text = LocalizeString(CogResourceKeys.RkTuningElasticity);
			chkCompositeTimeout.Text = LocalizeString(CogResourceKeys.RkTimeout);
			lblms.Text = LocalizeString(CogResourceKeys.Rkms);
			btnFindAPose.Text = LocalizeString(CogResourceKeys.RkFind);
			btnFindAllPoses.Text = LocalizeString(CogResourceKeys.RkFindAll);
			btnTrainComposite.Text = LocalizeString(CogResourceKeys.RkTrainComposite);
			radAlign.Text = LocalizeString(CogResourceKeys.RkAlignmentSetup);
			radTrain.Text = LocalizeString(CogResourceKeys.RkTuneAndTrainSetup);
			grpItemGraphics.Text = LocalizeString(CogResourceKeys.RkCompositeItemGraphics);
			grpTrainGraphics.Text = LocalizeString(CogResourceKeys.RkTrainGraphics);
			chkCompositeAlignment.Text = LocalizeString(CogResourceKeys.RkShowAlignmentGraphics);
			chkCompositeCoarseUnused.Text = LocalizeString(CogResourceKeys.RkShowCompositeCoarseUnused);
			chkCompositeCoarseUsed.Text = LocalizeString(CogResourceKeys.RkShowCompositeCoarseUsed);
			chkCompositeFineUnused.Text = LocalizeString(CogResourceKeys.RkShowCompositeFineUnused);
			chkCompositeFineUsed.Text = LocalizeString(CogResourceKeys.RkShowCompositeFineUsed);
			chkCompositeIgnorePolarity.Text = LocalizeString(CogResourceKeys.RkCompositeIgnorePolarity);
			grpRangeImage.Text = LocalizeString(CogResourceKeys.RkRangeImage);
			// The composite-model tooltips follow the same pairing, one key per label and its
			// numeric input, as with numImageFraction and numCompositeElasticity.
			SetToolTip(lblImageFraction, CogResourceKeys.RkImageFracTip);
			SetToolTip(numImageFraction, CogResourceKeys.RkImageFracTip);
			SetToolTip(lblCompositeElasticity, CogResourceKeys.RkTuningElasticityTip);
			SetToolTip(numCompositeElasticity, CogResourceKeys.RkTuningElasticityTip);
			SetToolTip(chkCompositeTimeout, CogResourceKeys.RkTimeoutTip);
			SetToolTip(numCompositeTimeout, CogResourceKeys.RkmsTip);
			SetToolTip(btnFindAPose, CogResourceKeys.RkFindTip);
			SetToolTip(btnFindAllPoses, CogResourceKeys.RkFindAllTip);
			SetToolTip(btnTrainComposite, CogResourceKeys.RkTrainCompositeTip);
			SetToolTip(chkCompositeCoarseUnused, CogResourceKeys.RkShowCompositeCoarseUnusedTip);
			SetToolTip(chkCompositeCoarseUsed,CogResourceKeys.RkShowCompositeCoarseUsedTip);
			SetToolTip(chkCompositeFineUnused, CogResourceKeys.RkShowCompositeFineUnusedTip);
			SetToolTip(chkCompositeFineUsed, CogResourceKeys.RkShowCompositeFineUsedTip);
			SetToolTip(grpItemGraphics, CogResourceKeys.RkCompositeItemGraphicsTip);
			SetToolTip(grpTrainGraphics, CogResourceKeys.RkTrainGraphicsTip);
			SetToolTip(chkCompositeAlignment, CogResourceKeys.RkShowAlignmentGraphicsTip);
			SetToolTip(radTrain, CogResourceKeys.RkTuneAndTrainSetupTip);
			SetToolTip(radAlign, CogResourceKeys.RkAlignmentSetupTip);
			SetToolTip(chkCompositeIgnorePolarity, CogResourceKeys.RkCompositeIgnorePolarityTip);
			SetToolTip(lblRuntimeScoringMethod, CogResourceKeys.RkRuntimeScoringMethodTip);
			SetToolTip(cboRuntimeScoringMethod, CogResourceKeys.RkRuntimeScoringMethodTip);
		}

		//--------------------------------------------------------------------------
		private void ShowAdvancedTrainParams(bool showAdvanced)
		{
			// Sets Visible on each control in mAdvancedTrainParams to the flag. With an empty
			// list, nothing changes.
			foreach (Control advControl in mAdvancedTrainParams)
			{
				advControl.Visible = showAdvanced;
			}
		}

		//--------------------------------------------------------------------------
		private void ShowAdvancedRunParams(bool showAdvanced)
		{
			// First sets each advanced run control's visibility, then resizes pnlZoneParams so it
			// ends just below the lowest row still shown.
			foreach (Control advControl in mAdvancedRunParams)
			{
				advControl.Visible = showAdvanced;
			}

			// The panel height is a row control's Top plus mGrpZoneParamsBottomParamHeightOffset.
			// With advanced shown and the scale rows present, the ScaleY row is last: if
			// numScaleYNominal.Top is 200 and the offset is 30, the height becomes 230. If
			// numScaleNominal is hidden, the panel stops at the angle row instead.
			if (showAdvanced)
			{
				if (numScaleNominal.Visible)
				{
					pnlZoneParams.Height = numScaleYNominal.Top + mGrpZoneParamsBottomParamHeightOffset;
				}
				else
				{
					pnlZoneParams.Height = numAngleNominal.Top + mGrpZoneParamsBottomParamHeightOffset;
				}
			}
			else
			{
				// With advanced hidden, the panel ends below the uniform scale row. If
				// mShowFlexRunParams is set, the second assignment overrides the first and the
				// panel ends at the angle row.
				pnlZoneParams.Height = numScaleNominal.Top + mGrpZoneParamsBottomParamHeightOffset;
				if (mShowFlexRunParams)
				{
					pnlZoneParams.Height = numAngleNominal.Top + mGrpZoneParamsBottomParamHeightOffset;
				}
			}
		}

		//--------------------------------------------------------------------------
		private void BuildAdvancedTrainParamsList()
		{
			// Appends the fixed set of advanced train controls to mAdvancedTrainParams; unlike the
			// run list, it is not cleared first.
			mAdvancedTrainParams.AddRange(new Control[]{
														   grpmeTrainGrainLimits,
														   lblLeftElasticity,
														   numElasticity,
														   lblPCP,
														   txtPCPString,
														   btnLoadPCP,
														   btnClearPCP,
														   chkTrainAutoEdgeThreshold,
														   numTrainEdgeThreshold,
														   chkRepeatingPatterns,
														   lblRuntimeScoringMethod,
														   cboRuntimeScoringMethod,
														   grpRangeImage
													   });

			// Applies the current button state at once, so these controls start hidden when
			// ImageIndex is 0 and shown when it is 1.
			ShowAdvancedTrainParams((btnAdvTrain.ImageIndex == 1));
		}

		//--------------------------------------------------------------------------
		private void BuildAdvancedRunParamsList()
		{
			// Cleared first because this runs on every advanced run click and the set it builds
			// depends on the run algorithm.
			mAdvancedRunParams.Clear();
			// The set is chosen by comparing the combo box's text with the PatFlex constant's
			// name. Any other text takes the first set.
			if (cboRunAlg.Text != CogPMAlignRunAlgorithmConstants.PatFlex.ToString())
			{
				// Non-PatFlex set: the overlap, per-axis scale, grain, contrast, XY overlap,
				// coarse-accept and run edge-threshold controls.
				mAdvancedRunParams.AddRange(new Control[]{
															 lblDOFOverlap,
															 numAngleOverlap,
															 btnAngleOverlap,
															 numScaleOverlap,
															 lblScaleX,
															 lblScaleY,
															 numScaleXNominal,
															 numScaleYNominal,
															 numScaleXLow,
															 numScaleYLow,
															 numScaleXHigh,
															 numScaleYHigh,
															 numScaleXOverlap,
															 numScaleYOverlap,
															 chkGrainLimitsUsePattern,
															 numRunTimeCoarse,
															 numRunTimeFine,
															 numContrastThreshold,
															 numXYOverlap,
															 btnScaleX,
															 btnScaleY,
															 grpmeRuntimeGrainLimitSel,
															 lblLeftContrastThreshold,
															 lblLeftXYOverlap,
															 chkCoarseAcceptThreshold,
															 numCoarseAcceptThreshold,
															 chkRunAutoEdgeThreshold,
															 numRunEdgeThreshold
													 });

				// Controls that were in the previous list but not in this one are not touched
				// here, so they keep whatever visibility they last had.
				ShowAdvancedRunParams((btnAdvRun.ImageIndex == 1));
			}
			else
			{
				// PatFlex set: drops the overlap and per-axis scale controls and adds the
				// smoothness, control-point and partial-match controls.
				mAdvancedRunParams.AddRange(new Control[]{
															 chkGrainLimitsUsePattern,
															 numRunTimeCoarse,
															 numRunTimeFine,
															 numContrastThreshold,
															 numXYOverlap,
															 lblLeftContrastThreshold,
															 lblLeftXYOverlap,
															 chkCoarseAcceptThreshold,
															 numCoarseAcceptThreshold,
															 chkRunAutoEdgeThreshold,
															 numRunEdgeThreshold,
															 grpmeRuntimeGrainLimitSel,
															 lblSmoothness,
															 numSmoothness,
															 lblControlPointsX,
															 lblControlPointsY,
															 numControlPointsX,
															 numControlPointsY,
															 chkPartialMatch,
                         numPartialMatch
													 });

				// Both branches end by applying visibility from the same button state, ImageIndex
				// 1 meaning shown.
				ShowAdvancedRunParams((btnAdvRun.ImageIndex == 1));
			}
		}

		//--------------------------------------------------------------------------
		private void BuildFlexRunParamsList()
		{
			// Appends the flex-only run controls to mFlexRunParams without clearing it. The
			// overlap label, input and button also appear in the non-PatFlex advanced list, so the
			// same controls can sit in two lists at once.
			mFlexRunParams.AddRange(new Control[]
			{
				lblTopRefinement,
				cboRefinement,
				lblDeformationFit,
				cboDeformationFit,
				lblLeftMaxDeformation,
				numMaxDeformation,
				pnlDeformInfoDeformRateSmooth,
				pnlRefineDeformFitCtrlPntsXY,
				lblDOFOverlap,
				numAngleOverlap,
				btnAngleOverlap
			});
		}

		//--------------------------------------------------------------------------
		private void BuildBasicRunParamsList()
		{
			// Appends the uniform scale row controls to mBasicRunParams, after whatever the list
			// already holds.
			mBasicRunParams.AddRange(new Control[]
			{
				lblScale,
				numScaleNominal,
				numScaleLow,
				numScaleHigh,
				btnScale
			});
		}

		//--------------------------------------------------------------------------
		private bool Is32BitWindows()
		{
			// True when pointers are 4 bytes, which is the case for a 32-bit process, including
			// one running on a 64-bit system.
			return IntPtr.Size == 4;
		}


		//--------------------------------------------------------------------------------
		private void InitializeToolbar()
		{
			// add one to our toolbar for the mask anchor point editor
			tbbImageMaskEditor = new System.Windows.Forms.ToolBarButton();

			// Buttons.Insert shifts every later button one place. The fixed positions 10, 12 and
			// 14 used here therefore depend on the buttons already in tbrButtons and on this
			// insertion order. ToggleButton style keeps the button pushed until it is released,
			// which the editor's Closed handler does.
			tbbImageMaskEditor.ImageIndex = 13;
			tbbImageMaskEditor.Name = "tbbImageMaskEditor";
			tbbImageMaskEditor.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			tbbImageMaskEditor.Tag = "ImageMaskEdit";
			tbrButtons.Buttons.Insert(10, tbbImageMaskEditor);

			// The gate raises Changed when any of the four Pattern paths changes. The same
			// listener is also added to the subject-in-use delegate, so starting or ending a run
			// refreshes the button too.
			CogChangedEventHandler enabledChangedListener = new CogChangedEventHandler(tbbImageMaskEditor_EnablementChanged);
			((ICogChangedEvent)CreateGate("Pattern.TrainImage", "Pattern.TrainShapeModels", "Pattern.TrainMode", "Pattern.TrainShapeModelsTransform")).Changed += enabledChangedListener;
			this.mSubjectInUseChangedDelegate += enabledChangedListener;
			// Called once directly so the button starts with the right enablement instead of
			// waiting for the first change. The handler never reads its sender, so passing Pattern
			// here and this below makes no difference.
			enabledChangedListener(Pattern, new CogChangedEventArgs(-1));

			// add a separator for our new button
			ToolBarButton sep = new ToolBarButton();
			// The separator is inserted at 12, ahead of the model maker button inserted at 14.
			sep.Style = ToolBarButtonStyle.Separator;
			tbrButtons.Buttons.Insert(12, sep);

			// add one to our toolbar for the Model Maker
			tbbModelMakerV2 = new System.Windows.Forms.ToolBarButton();

			// Same setup as the mask editor button: a toggle style with a tag and name, inserted
			// at a fixed position.
			tbbModelMakerV2.ImageIndex = 14;
			tbbModelMakerV2.Name = "tbbModelMakerV2";
			tbbModelMakerV2.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			tbbModelMakerV2.Tag = "ModelMaker";
			tbrButtons.Buttons.Insert(14, tbbModelMakerV2);
			// Disabled up front; the direct listener call below then sets the real state.
			tbbModelMakerV2.Enabled = false;

			// A second gate on the same four paths drives the model maker button through its own
			// listener, which is also tied to the subject-in-use delegate.
			CogChangedEventHandler modelmakerEnablementListener = new CogChangedEventHandler(tbbModelMakerV2_EnablementChanged);
			((ICogChangedEvent)CreateGate("Pattern.TrainImage", "Pattern.TrainShapeModels", "Pattern.TrainMode", "Pattern.TrainShapeModelsTransform")).Changed += modelmakerEnablementListener;
			this.mSubjectInUseChangedDelegate += modelmakerEnablementListener;
			modelmakerEnablementListener.Invoke(this, new CogChangedEventArgs(-1));

		}

		//--------------------------------------------------------------------------------
		private void tbbImageMaskEditor_EnablementChanged(object sender, CogChangedEventArgs args)
		{
			// Checks AssertSafe first. The button is disabled outright while the subject is in use
			// or there is no Pattern, and TrainMode is read only after that.
			AssertSafe();
			if (SubjectInUse)
			{
				tbbImageMaskEditor.Enabled = false;
				return;
			}
			if (Pattern == null)
			{
				tbbImageMaskEditor.Enabled = false;
				return;
			}

			// Only Image mode can enable the mask editor, and only when a train image exists. A
			// TrainMode value not listed in the switch leaves Enabled as it was.
			switch (Pattern.TrainMode)
			{
				case CogPMAlignTrainModeConstants.Image:
					tbbImageMaskEditor.Enabled = (!SubjectInUse && TrainImage != null);
					break;
				case CogPMAlignTrainModeConstants.ShapeModelsWithImage:
				case CogPMAlignTrainModeConstants.ShapeModelsWithTransform:
					tbbImageMaskEditor.Enabled = false;
					break;
			}
		}

		private void tbbModelMakerV2_EnablementChanged(object sender, CogChangedEventArgs args)
		{
			// Same early exits as the mask editor handler: disabled while the subject is in use or
			// when there is no Pattern.
			AssertSafe();

			if (SubjectInUse)
			{
				tbbModelMakerV2.Enabled = false;
				return;
			}

			if (Pattern == null)
			{
				tbbModelMakerV2.Enabled = false;
				return;
			}

			// The model maker mirrors the mask editor. It is off in Image mode; in the shape-model
			// modes it needs shape models plus either a train image or a transform, according to
			// TrainMode.
			switch (Pattern.TrainMode)
			{
				case CogPMAlignTrainModeConstants.Image:
					tbbModelMakerV2.Enabled = false;
					break;
				case CogPMAlignTrainModeConstants.ShapeModelsWithImage:
					// For example, ShapeModelsWithImage with shape models set but TrainImage null
					// leaves the button disabled.
					tbbModelMakerV2.Enabled = (TrainShapeModels != null && TrainImage != null);
					break;
				case CogPMAlignTrainModeConstants.ShapeModelsWithTransform:
					tbbModelMakerV2.Enabled = (TrainShapeModels != null && TrainShapeModelsTransform != null);
					break;
			}
		}

		//--------------------------------------------------------------------------------
		private void InitializeLblControlState()
		{
			// The status label follows Pattern, Pattern.Trained and Pattern.TrainImage. Unlike the
			// toolbar listeners, this handler is not invoked at setup, so the label changes only
			// when the gate fires.
			Cognex.VisionPro.Implementation.Internal.ICogGate gate = CreateGate("Pattern", "Pattern.Trained", "Pattern.TrainImage");
			((ICogChangedEvent)gate).Changed += new CogChangedEventHandler(controlStateChanged_Changed);
		}

		//--------------------------------------------------------------------------------
		private void controlStateChanged_Changed(object sender, CogChangedEventArgs e)
		{
			AssertSafe();
			if (Subject == null)
			{
				//a gate rundown due to subject change changes the state to **Not Connected**, we can safely skip it as the state will be overwritten after it due to subject change
				return;
			}
			// Checks run in order and the first match wins: no Pattern, then trained, then no
			// train image, then the remaining text. A trained pattern shows the trained text even
			// when TrainImage is null, because Trained is tested before the image.
			if (Pattern == null)
			{
				lblControlState.Text = LocalizeString(CogResourceKeys.Rk1225);
			}
			else if (Pattern.Trained)
			{
				lblControlState.Text = LocalizeString(CogResourceKeys.Rk1160);
			}
			else if (Pattern.TrainImage == null)
			{
				lblControlState.Text = LocalizeString(CogResourceKeys.Rk1157);
			}
			else
			{
				lblControlState.Text = LocalizeString(CogResourceKeys.Rk1002);
			}
		}

		//--------------------------------------------------------------------------------
		private void InitializeControl(CogChangedEventHandler OnEnable)
		{
			// Must be called while the constructor is running, which the assertion checks.
			// OnEnable runs once now, then again whenever subject-in-use, delegate queuing or
			// initialization from a new subject is signalled.
			AssertSubjectNotInUseBecauseInConstructor();
			OnEnable(this, new CogChangedEventArgs(-1));
			this.mSubjectInUseChangedDelegate += OnEnable;
			this.mEnableDelegateQueuingChangedDelegate += OnEnable;
			this.mInitializeFromSubjectDelegate += OnEnable;
		}

		//--------------------------------------------------------------------------------
		private void InitializeControl(Cognex.VisionPro.Implementation.Internal.ICogGate enabler, CogChangedEventHandler OnEnable)
		{
			// Same as the overload above, except that the handler is also hooked to the gate's
			// Changed event and is not added to mInitializeFromSubjectDelegate.
			AssertSubjectNotInUseBecauseInConstructor();
			OnEnable(this, new CogChangedEventArgs(-1));
			((ICogChangedEvent)enabler).Changed += OnEnable;
			this.mSubjectInUseChangedDelegate += OnEnable;
			this.mEnableDelegateQueuingChangedDelegate += OnEnable;
		}

		#endregion Private Methods
	}
}
