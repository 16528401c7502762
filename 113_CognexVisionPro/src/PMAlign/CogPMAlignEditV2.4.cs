/*
 * Binds the PMAlign tool editor's controls to the tool it edits, the Subject, and builds the
 * graphics, dialogs and composite-alignment actions the editor needs. Most setup methods create a
 * gate on a property path and, when it changes, force-disable or re-enable the controls that
 * depend on that property. The diagnostic checkboxes share one wiring routine. Each keeps a
 * LastRunRecordDiagEnable flag and a matching run-parameter setting in step, skips its own updates
 * while mUpdatingControlFromData is in use, and queues user edits through mPropertyProvider while
 * the subject is in use. The Subject-based accessors return null or 0 when no subject or pattern
 * exists.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Core;
using Cognex.VisionPro.Controls;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.PMAlign;
using Cognex.VisionPro.PMAlign.Internal;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Display;

namespace Cognex.VisionPro.PMAlign
{
	public partial class CogPMAlignEditV2 : CogToolEditControlBaseV2
	{
        /// <summary>
        /// Sets up a zone's configuration button, then switches which numeric fields can be edited.
        /// Under the Nominal configuration only the nominal field is editable, and low, high and
        /// overlap are force-disabled. Under any other configuration the reverse holds.
        /// </summary>
        private void InitializeZoneControls(string path, Button mode, CogNumericUpDown nominal, CogNumericUpDown low, CogNumericUpDown high, CogNumericUpDown overlap)
        {
            ICogGate gate = InitializeZoneConfigurationButton(mode, path);
            gate.Changed += delegate
            {
                // Without a connected proxy, reading Value has no meaning, so the enabled states
                // stay as they were.
                if (gate.ValueProxy.IsConnected)
                {
                    bool isFixed = (CogPMAlignZoneConstants)gate.ValueProxy.Value == CogPMAlignZoneConstants.Nominal;
                    mPropertyProvider.SetForceDisabled(nominal, !isFixed);
                    mPropertyProvider.SetForceDisabled(low, isFixed);
                    mPropertyProvider.SetForceDisabled(high, isFixed);
                    mPropertyProvider.SetForceDisabled(overlap, isFixed);
                }
            };
        }

        private void InitializeZoneAngleControls()
        {
            InitializeZoneControls("RunParams.ZoneAngle.Configuration", btnAngle, numAngleNominal, numAngleLow, numAngleHigh, numAngleOverlap);
            // Each angle button is registered in mDegRadMap against its numeric field and also
            // given that field as its NumericControl. Scale zones skip this step.
            mDegRadMap[btnAngleNominal] = numAngleNominal;
            mDegRadMap[btnAngleLow] = numAngleLow;
            mDegRadMap[btnAngleHigh] = numAngleHigh;
            mDegRadMap[btnAngleOverlap] = numAngleOverlap;
            btnAngleNominal.NumericControl = numAngleNominal;
            btnAngleLow.NumericControl = numAngleLow;
            btnAngleHigh.NumericControl = numAngleHigh;
            btnAngleOverlap.NumericControl = numAngleOverlap;
        }

        private void InitializeZoneScaleControls()
        {
            InitializeZoneControls("RunParams.ZoneScale.Configuration", btnScale, numScaleNominal, numScaleLow, numScaleHigh, numScaleOverlap);
        }

        private void InitializeZoneScaleXControls()
        {
            InitializeZoneControls("RunParams.ZoneScaleX.Configuration", btnScaleX, numScaleXNominal, numScaleXLow, numScaleXHigh, numScaleXOverlap);
        }

        private void InitializeZoneScaleYControls()
        {
            InitializeZoneControls("RunParams.ZoneScaleY.Configuration", btnScaleY, numScaleYNominal, numScaleYLow, numScaleYHigh, numScaleYOverlap);
        }

        private void InitializeRunParamsGrainLimitsControls()
        {
            AssertSubjectNotInUseBecauseInConstructor();

            // When the pattern supplies the grain limits, the run-time coarse and fine fields and
            // their labels are disabled. A null RunParams counts as not using the pattern, so the
            // fields stay enabled.
            ICogGate patternGate = CreateGate("RunParams.GrainLimitsUsePattern");
            patternGate.Changed += delegate
            {
                AssertSafe();
                bool patternGrain = RunParams != null && RunParams.GrainLimitsUsePattern;
                lblLeftRunTimeCoarse.Enabled = !patternGrain;
                mPropertyProvider.SetForceDisabled(numRunTimeCoarse, patternGrain);
                lblLeftRunTimeFine.Enabled = !patternGrain;
                mPropertyProvider.SetForceDisabled(numRunTimeFine, patternGrain);
            };
        }

        private void InitializeCboRefinement()
        {
            // Maps each refinement enum value to its localized display text and stores the table
            // on the combo box's Tag. Only the four values listed here have entries.
            Hashtable refinementMap = new Hashtable();
            refinementMap[CogPMAlignFlexRefinementConstants.Flex] = LocalizeString("Rk1232");
            refinementMap[CogPMAlignFlexRefinementConstants.RotationOnly] = LocalizeString("Rk1233");
            refinementMap[CogPMAlignFlexRefinementConstants.Perspective] = LocalizeString("Rk1236");
            refinementMap[CogPMAlignFlexRefinementConstants.SurfaceFlex] = LocalizeString("Rk1237");
            cboRefinement.Tag = refinementMap;
        }

        /// <summary>
        /// Shared wiring for the diagnostic checkboxes. OnDataChanged copies the tool state into
        /// the checkbox whenever LastRunRecordDiagEnable or the dependent property path changes.
        /// OnCheckedChanged writes a user's toggle back to the tool, either at once or through the
        /// delegate queue.
        /// </summary>
        private void InitializeLastRunRecordDiagEnableCheckbox(CheckBox checkbox, string dependentPropertyPath,
            CogChangedEventHandler OnDataChanged, OnCheckedChangedHandler OnCheckedChanged)
        {
            AssertSubjectNotInUseBecauseInConstructor();

            CogChangedEventHandler OnRunParamsChanged = delegate
            {
                // The checkbox is enabled only while RunParams exists and the subject is either
                // idle or able to queue delegates.
                checkbox.Enabled = (!SubjectInUse || EnableDelegateQueuing) && mHasRunParams;
            };

            ICogGate bindingGateNew = CreateGate("RunParams");
            bindingGateNew.Changed += delegate
            {
                AssertSafe();
                // mHasRunParams caches whether RunParams exists, so that the OnRunParamsChanged
                // handler can compute the enabled state without reading the subject again.
                mHasRunParams = RunParams != null;
                checkbox.Enabled = (!SubjectInUse || EnableDelegateQueuing) && mHasRunParams;
            };

            InitializeControl(OnRunParamsChanged);

            // This gate watches both LastRunRecordDiagEnable and the dependent path, so a change
            // to either one refreshes the checkbox.
            ICogGate bindingGate = CreateGate("LastRunRecordDiagEnable", dependentPropertyPath);
            bindingGate.Changed += OnDataChanged;

            checkbox.CheckedChanged += delegate(object sender, EventArgs e1)
            {
                // The data-to-control handlers set Checked inside mUpdatingControlFromData.
                // Returning here stops those programmatic changes from being written back to the
                // tool as if the user had made them.
                if (mUpdatingControlFromData.InUse)
                    return;
                bool isChecked = ((CheckBox)sender).Checked;
                // While the subject is in use, the toggle is queued with its sender and checked
                // state and applied later, not applied now.
                if (SubjectInUse)
                {
                    mPropertyProvider.DelegateQueue.Enqueue(
                        new DelegateQueueItem(OnCheckedChanged, new object[] { sender, isChecked }));
                    return;
                }
                OnCheckedChanged(sender, isChecked);
            };
        }

        private void InitializeChkShowMatchFeatures()
        {
            CogChangedEventHandler DataChanged = delegate(object sender, CogChangedEventArgs e)
            {
                AssertSafe();
                if (RunParams == null)
                    return;
                using (mUpdatingControlFromData.StartUsing())
                {
                    // Shown as checked only when the SearchPattern diagnostic flag and
                    // SaveMatchInfo are both on. If either is off, the box is unchecked.
                    chkShowMatchFeatures.Checked = Subject.LastRunRecordDiagEnable
                        .HasFlag(CogPMAlignLastRunRecordDiagConstants.SearchPattern) && RunParams.SaveMatchInfo;
                }
            };
            OnCheckedChangedHandler OnCheckedChanged = delegate(object sender, bool isChecked)
            {
                AssertSafe();
                if (RunParams == null)
                    return;
                // Both objects have their change events suspended while the flag and SaveMatchInfo
                // are changed together, so they move as a pair.
                using (new CogChangedEventSuspender(Subject))
                using (new CogChangedEventSuspender(RunParams))
                {
                    if (isChecked)
                        Subject.LastRunRecordDiagEnable |= CogPMAlignLastRunRecordDiagConstants.SearchPattern;
                    else
                        Subject.LastRunRecordDiagEnable &= ~CogPMAlignLastRunRecordDiagConstants.SearchPattern;
                    RunParams.SaveMatchInfo = isChecked;
                }
                // When mElectricProvider is active, the tool runs again so the new diagnostics
                // appear at once.
                if (mElectricProvider.Active)
                    Subject.Run();
            };

            InitializeLastRunRecordDiagEnableCheckbox(chkShowMatchFeatures, "RunParams.SaveMatchInfo",
                DataChanged, OnCheckedChanged);
        }

        private void InitializeChkShowFlexDeformationGrid()
        {
            CogChangedEventHandler DataChanged = delegate(object sender, CogChangedEventArgs e)
            {
                AssertSafe();
                if (RunParams == null)
                    return;
                using (mUpdatingControlFromData.StartUsing())
                {
                    // Checked only when the FlexDeformInfo flag is set and SaveDeformationInfo is
                    // anything other than None.
                    chkShowFlexDeformationGrid.Checked = Subject.LastRunRecordDiagEnable
                        .HasFlag(CogPMAlignLastRunRecordDiagConstants.FlexDeformInfo) && !(RunParams.OwnedFlexParams.SaveDeformationInfo == CogPMAlignFlexDeformationInfoConstants.None);
                }
            };
            OnCheckedChangedHandler OnCheckedChanged = delegate(object sender, bool isChecked)
            {
                AssertSafe();
                if (RunParams == null)
                    return;
                using (new CogChangedEventSuspender(Subject))
                using (new CogChangedEventSuspender(RunParams))
                {
                    if (isChecked)
                    {
                        Subject.LastRunRecordDiagEnable |= CogPMAlignLastRunRecordDiagConstants.FlexDeformInfo;
                        // Checking raises SaveDeformationInfo from None to DeformationOnly. A
                        // setting of DeformationAndUnwarpedImages is left alone so the
                        // unwarped-images option keeps working.
                        if (RunParams.OwnedFlexParams != null && RunParams.OwnedFlexParams.SaveDeformationInfo == CogPMAlignFlexDeformationInfoConstants.None)
                            RunParams.OwnedFlexParams.SaveDeformationInfo = CogPMAlignFlexDeformationInfoConstants.DeformationOnly;
                    }
                    else
                    {
                        Subject.LastRunRecordDiagEnable &= ~CogPMAlignLastRunRecordDiagConstants.FlexDeformInfo;
                        // Unchecking lowers only DeformationOnly to None. If
                        // DeformationAndUnwarpedImages is set, it stays, because the
                        // unwarped-images checkbox still needs it.
                        if (RunParams.OwnedFlexParams != null && RunParams.OwnedFlexParams.SaveDeformationInfo == CogPMAlignFlexDeformationInfoConstants.DeformationOnly)
                            RunParams.OwnedFlexParams.SaveDeformationInfo = CogPMAlignFlexDeformationInfoConstants.None;
                    }
                }
                if (mElectricProvider.Active)
                    Subject.Run();
            };

            InitializeLastRunRecordDiagEnableCheckbox(chkShowFlexDeformationGrid, "RunParams.OwnedFlexParams.SaveDeformationInfo",
                DataChanged, OnCheckedChanged);
        }

        private void InitializeChkShowFlexUnwarpedImages()
        {
            CogChangedEventHandler DataChanged = delegate(object sender, CogChangedEventArgs e)
            {
                AssertSafe();
                if (RunParams == null)
                    return;
                using (mUpdatingControlFromData.StartUsing())
                {
                    // Checked only when the FlexUnwarpedImages flag is set and SaveDeformationInfo
                    // is exactly DeformationAndUnwarpedImages.
                    bool enableFlexUnwarpedImages =
                        Subject.LastRunRecordDiagEnable.HasFlag(CogPMAlignLastRunRecordDiagConstants.FlexUnwarpedImages) &&
                        RunParams.OwnedFlexParams.SaveDeformationInfo == CogPMAlignFlexDeformationInfoConstants.DeformationAndUnwarpedImages;
                    chkShowFlexUnwarpedImages.Checked = enableFlexUnwarpedImages;
                }
            };
            OnCheckedChangedHandler OnCheckedChanged = delegate(object sender, bool isChecked)
            {
                AssertSafe();
                if (RunParams == null)
                    return;
                using (new CogChangedEventSuspender(Subject))
                using (new CogChangedEventSuspender(RunParams))
                {
                    if (isChecked)
                    {
                        Subject.LastRunRecordDiagEnable |= CogPMAlignLastRunRecordDiagConstants.FlexUnwarpedImages;
                        // Checking always selects DeformationAndUnwarpedImages, which also covers
                        // the deformation data.
                        RunParams.OwnedFlexParams.SaveDeformationInfo = CogPMAlignFlexDeformationInfoConstants.DeformationAndUnwarpedImages;
                    }
                    else
                    {
                        Subject.LastRunRecordDiagEnable &= ~CogPMAlignLastRunRecordDiagConstants.FlexUnwarpedImages;
                        // Unchecking falls back according to the deformation-grid flag. For
                        // example, if FlexDeformInfo is still set, the setting drops to
                        // DeformationOnly, and if it is not set, the setting drops to None.
                        if (Subject.LastRunRecordDiagEnable.HasFlag(CogPMAlignLastRunRecordDiagConstants.FlexDeformInfo))
                            RunParams.OwnedFlexParams.SaveDeformationInfo = CogPMAlignFlexDeformationInfoConstants.DeformationOnly;
                        else
                            RunParams.OwnedFlexParams.SaveDeformationInfo = CogPMAlignFlexDeformationInfoConstants.None;
                    }
                }
                if (mElectricProvider.Active)
                    Subject.Run();
            };

            InitializeLastRunRecordDiagEnableCheckbox(chkShowFlexUnwarpedImages, "RunParams.OwnedFlexParams.SaveDeformationInfo",
                DataChanged, OnCheckedChanged);
        }

		private void InitializeCogResults()
		{
			// Rebinds the results grid and the floating results view to the subject's current
			// Results.
			CogChangedEventHandler resultsRelocator = delegate(object sender, CogChangedEventArgs e)
			{
                // The handler reacts only when bit 2048 is set in the event's state flags and
                // ignores every other change.
                if ((e.StateFlags & 2048L) != 0)
                {
                    AssertSafe();
					cogResults.SetSubjectAndInitialize(Results);
					SetFloatingResultsSubject(Results);
				}
			};

			RegisterComponent(cogResults);
			AssertSubjectNotInUseBecauseInConstructor();
			// Called once directly during setup. It is then attached to the handlers for subject
			// initialization and subject value changes, so the binding follows later result
			// changes.
			resultsRelocator(this, new CogChangedEventArgs(-1));

			mInitializeFromSubjectDelegate += resultsRelocator;
			mSubjectValuesChangedDelegate += resultsRelocator;
			// Links the result selector in cogResults to the graphics collection found at
			// LastRun.InputImage.CompositeResultGraphics.
			mLocalResultSelectorBinding = new CogSelectorBinding(new CogGraphicCollectionToIDSelectorAdapter(this, "LastRun.InputImage.CompositeResultGraphics"), cogResults.ResultSelector);
		}

		private void InitializeTrainAutoEdgeThreshold()
		{
			AssertSubjectNotInUseBecauseInConstructor();
			ICogGate gate = CreateGate("Pattern.AutoEdgeThresholdEnabled");
			gate.Changed += delegate
			{
				AssertSafe();
				// When the pattern chooses its edge threshold automatically, the manual train
				// threshold field is disabled. If there is no pattern, the field stays enabled.
				bool train = Pattern != null && Pattern.AutoEdgeThresholdEnabled;
				mPropertyProvider.SetForceDisabled(numTrainEdgeThreshold, train);
			};
		}

		private void InitializeCoarseAcceptThreshold()
		{
			AssertSubjectNotInUseBecauseInConstructor();
			ICogGate gate = CreateGate("RunParams.CoarseAcceptThresholdEnabled");
			gate.Changed += delegate
			{
				AssertSafe();
				// The coarse accept threshold field is disabled only when RunParams exists and its
				// coarse accept threshold is turned off.
				bool legacy = RunParams != null && !RunParams.CoarseAcceptThresholdEnabled;
				mPropertyProvider.SetForceDisabled(numCoarseAcceptThreshold, legacy);
			};
		}

		private void InitializePartialMatchCoverageThreshold()
		{
			AssertSubjectNotInUseBecauseInConstructor();
			ICogGate gate = CreateGate("RunParams.OwnedFlexParams.PartialMatchEnabled");
			gate.Changed += delegate
			{
				AssertSafe();
				// The partial-match coverage field is disabled only when flex params exist and
				// partial matching is off. If RunParams or OwnedFlexParams is null, the field
				// stays enabled.
				bool train = RunParams != null && RunParams.OwnedFlexParams != null && !RunParams.OwnedFlexParams.PartialMatchEnabled;
				mPropertyProvider.SetForceDisabled(numPartialMatch, train);
			};
		}

		private void InitializeRunAutoEdgeThreshold()
		{
			AssertSubjectNotInUseBecauseInConstructor();
			ICogGate gate = CreateGate("RunParams.AutoEdgeThresholdEnabled");
			gate.Changed += delegate
			{
				AssertSafe();
				// As with training, an automatic run-time edge threshold disables the manual
				// run-time threshold field.
				bool run = RunParams != null	&& RunParams.AutoEdgeThresholdEnabled;
				mPropertyProvider.SetForceDisabled(numRunEdgeThreshold, run);
			};
		}

        private void InitializeCboRunMode()
		{
			// The run-mode combo box gets a lookup table on its Tag that covers only
			// RefineStartPose and SearchImage.
			Hashtable runModeMap = new Hashtable();
			runModeMap[CogPMAlignRunModeConstants.RefineStartPose] = LocalizeString("RkRefineStartPose");
			runModeMap[CogPMAlignRunModeConstants.SearchImage] = LocalizeString("RkSearchImage");
			cboRunMode.Tag = runModeMap;
        }

        private void InitializeCboDeformationFit()
        {
            Hashtable fitMap = new Hashtable();
            fitMap[CogPMAlignFlexDeformationFitConstants.Perspective] = LocalizeString("RkPerspective");
            fitMap[CogPMAlignFlexDeformationFitConstants.SurfaceFlex] = LocalizeString("RkSurfaceFlex");
            cboDeformationFit.Tag = fitMap;
        }

        private void InitializeFlexRunParamsLayout()
        {
            // Both flex panels are given the same top, which is the zone panel's top plus the
            // angle-nominal field's offset plus mGrpZoneParamsBottomParamHeightOffset, so they
            // line up at one vertical position.
            pnlDeformInfoDeformRateSmooth.Top = pnlZoneParams.Top + numAngleNominal.Top + mGrpZoneParamsBottomParamHeightOffset;
            pnlRefineDeformFitCtrlPntsXY.Top = pnlZoneParams.Top + numAngleNominal.Top + mGrpZoneParamsBottomParamHeightOffset;
        }

		private CogMaskGraphic CreateMaskGraphic(CogImage8Grey mask)
		{
			AssertSafe();
			
			CogMaskGraphic graphic = new CogMaskGraphic();
			// The counter is a short because a byte can never reach 256, so a byte loop would
			// never end. Each pixel value falls into one of four bands of 64. For example, 100
			// maps to half-transparent yellow, 150 to opaque red, and 200 to fully transparent.
			for (short i = 0; i < 256; ++i)
			{
				CogColorConstants color;
				CogMaskGraphicTransparencyConstants tp;
				if (i < 64)
				{
					color = CogColorConstants.DarkRed;
					tp = CogMaskGraphicTransparencyConstants.Half;
				}
				else if (i < 128)
				{
					color = CogColorConstants.Yellow;
					tp = CogMaskGraphicTransparencyConstants.Half;
				}
				else if (i < 192)
				{
					color = CogColorConstants.Red;
					tp = CogMaskGraphicTransparencyConstants.None;
				}
				else
				{
					color = CogColorConstants.Yellow;
					tp = CogMaskGraphicTransparencyConstants.Full;
				}
				graphic.SetColorMap((byte)i, color);
				graphic.SetTransparencyMap((byte)i, tp);
			}
			graphic.Image = mask;

			// The color is set to None, so only the per-value color and transparency maps decide
			// how the mask looks.
			graphic.Color = CogColorConstants.None;

			// A training image in the "#" space is redirected to the "_TrainImage#" space name.
			if (Pattern.TrainImage.SelectedSpaceName == "#")
				SetToPoundSpaceEquivalent(graphic);
			return graphic;
		}

		private ICogGraphicInteractive CreateRegionGraphic(ICogRegion region, ICogImage image)
		{
			AssertSafe();
			// The region is cloned so that switching off interaction and changing the space name
			// never alter the caller's region.
			ICogGraphicInteractive copy = (ICogGraphicInteractive)((ICloneable)region).Clone();
			copy.Interactive = false;

			// With ShapeModelsWithTransform training, the copy is drawn in the "." space.
			// Otherwise its space name is resolved against the image's selected space, and only a
			// result of "#" is redirected.
			if (Pattern.TrainMode == CogPMAlignTrainModeConstants.ShapeModelsWithTransform)
				copy.SelectedSpaceName = ".";
			else
			{
				CogCoordinateSpaceTree tree = image.CoordinateSpaceTree;
				string resolved = tree.ResolvePartialName(image.SelectedSpaceName,copy.SelectedSpaceName);
				if (resolved == "#")
					SetToPoundSpaceEquivalent(copy);
			}

			return copy;
		}

		private CogCoordinateAxes CreateOriginGraphic(CogTransform2DLinear origin, ICogImage image)
		{
			AssertSafe();
			CogCoordinateAxes axes = new CogCoordinateAxes();
			axes.Transform = origin;
			// The axes are drawn with fixed display settings, an X-axis length of 24 and an aspect
			// of 1.0, whatever the scale of the origin transform.
			axes.DisplayedXAxisLength = 24;
			axes.DisplayedAspect = 1.0;
			axes.Interactive = false;

			if (image.SelectedSpaceName == "#")
				SetToPoundSpaceEquivalent(axes);
			return axes;
		}

		/// <summary>
		/// Joins the strings with Environment.NewLine between them and none at the end. For
		/// example, ["a","b","c"] becomes "a", newline, "b", newline, "c". An empty collection
		/// returns "".
		/// </summary>
		internal static string ConsolidateStringCollection(CogStringCollection cogStringCollection)
		{
			if (cogStringCollection.Count > 0)
			{
				string consolidatedString = cogStringCollection[0];
				for (int i = 1; i < cogStringCollection.Count; i++)
					consolidatedString = string.Format("{0}{1}{2}", consolidatedString, Environment.NewLine, cogStringCollection[i]);
				return consolidatedString;
			}
			return "";
		}

		private void SetToPoundSpaceEquivalent(ICogGraphic model)
		{
			model.SelectedSpaceName = "_TrainImage#";
		}

		private	void AssertSubjectNotInUseBecauseInConstructor()
		{
		}

		/// <summary>
		/// Only one mask editor exists at a time. A second request brings the open one to the front
		/// instead of opening another. The Apply and Closed handlers must be attached before Show
		/// so that no event is missed.
		/// </summary>
		private void ShowImageMaskEditor()
		{
			if (mImageMaskEditor != null)
			{
				mImageMaskEditor.Activate();
				return;
			}
			mImageMaskEditor = new CogPMAlignIMEForm();
			mImageMaskEditor.Apply += new EventHandler(mImageMaskEditor_Apply);
			mImageMaskEditor.Closed += new EventHandler(mImageMaskEditor_Closed);
			mImageMaskEditor.SetSubjectAndInitialize(Subject);
			mImageMaskEditor.ShowToolTips = ShowToolTips;
			mImageMaskEditor.Show();
		}

		/// <summary>
		/// The mask is always assigned. Each offset is written only when it differs from the
		/// pattern's current value, so an unchanged offset causes no property write. Without a
		/// pattern, nothing happens.
		/// </summary>
		private void ApplyIMEData(CogImage8Grey mask, int offsetX, int offsetY)
		{
			AssertSafe();

			if (Pattern != null)
			{
				Pattern.TrainImageMask = mask;
				if (offsetX != TrainImageMaskOffsetX)
					Pattern.TrainImageMaskOffsetX= offsetX;
				if (offsetY != TrainImageMaskOffsetY)
					Pattern.TrainImageMaskOffsetY = offsetY;
			}
		}

		/// <summary>
		/// Follows the same single-instance rule as the mask editor, with the open form reused
		/// while mModelMakerFormV2 is non-null.
		/// </summary>
		private void ShowModelMakerV2()
		{
			if (mModelMakerFormV2 != null)
			{
				mModelMakerFormV2.Activate();
				return;
			}
			mModelMakerFormV2 = new CogModelMakerV2();
			mModelMakerFormV2.Closed += new EventHandler(mModelMakerV2_Closed);
			mModelMakerFormV2.SetSubjectAndInitialize(Subject);
			mModelMakerFormV2.ShowToolTips = ShowToolTips;
			mModelMakerFormV2.Show();
		}

		/// <summary>
		/// Returns null when there is no subject, and every caller checks for that null before
		/// using run parameters.
		/// </summary>
		private CogPMAlignRunParams RunParams
		{
			get
			{
				AssertSafe();
				if (Subject == null)
					return null;
				return Subject.RunParams;
			}
		}

		private CogPMAlignPattern Pattern
		{
			get
			{
				AssertSafe();
				if (Subject == null)
					return null;
				return Subject.Pattern;
			}
		}

		private ICogImage InputImage
		{
			get
			{
				AssertSafe();
				if (Subject == null)
					return null;
				return Subject.InputImage;
			}
		}

		private ICogImage TrainImage
		{
			get
			{
				if (Pattern == null)
					return null;
				return Pattern.TrainImage;
			}
		}

		private CogImage8Grey TrainImageMask
		{
			get
			{
				if (Pattern == null)
					return null;
				return Pattern.TrainImageMask;
			}
		}

		/// <summary>
		/// Returns 0 without a pattern, so ApplyIMEData compares against 0 in that case.
		/// </summary>
		private int TrainImageMaskOffsetX
		{
			get
			{
				if (Pattern == null)
					return 0;
				return Pattern.TrainImageMaskOffsetX;
			}
		}

		private int TrainImageMaskOffsetY
		{
			get
			{
				if (Pattern == null)
					return 0;
				return Pattern.TrainImageMaskOffsetY;
			}
		}

		private ICogShapeModelCollection TrainShapeModels
		{
			get
			{
				if (Pattern == null)
					return null;
				return Pattern.TrainShapeModels;
			}
		}

		private ICogTransform2D TrainShapeModelsTransform
		{
			get
			{
				if (Pattern == null)
					return null;
				return Pattern.TrainShapeModelsTransform;
			}
		}

		private CogPMAlignResults Results
		{
			get
			{
				AssertSafe();
				if (Subject == null)
					return null;
				return Subject.Results;
			}
		}

        /// <summary>
        /// Adds the current input image as a new composite data item and selects it in both the
        /// data and the grid. Only CogImage8Grey input is accepted. Any other image type shows a
        /// message instead.
        /// </summary>
        private void btnGrabInputImage_Click(object sender, EventArgs e)
        {
            if (Subject != null && Subject.Pattern != null && Subject.Pattern.Composite != null &&
                Subject.InputImage != null)
            {
                if (Subject.InputImage is CogImage8Grey)
                {
                    using (new CogWaitCursor())
                    {
                        CogPMAlignCompositeDataItem newItem = new CogPMAlignCompositeDataItem();
                        newItem.Image = this.InputImage;
                        Subject.Pattern.Composite.CompositeData.Add(newItem);
                        // Selected new entry
                        Subject.Pattern.Composite.SelectedIndex = Subject.Pattern.Composite.CompositeData.Count - 1;
                        DataGridView parentGrid = this.gridCompositeAlign.DataGridView;
                        // This assumes the grid rows follow the CompositeData order, so the new
                        // item's index is also its row.
                        parentGrid.Rows[Subject.Pattern.Composite.SelectedIndex].Selected = true;
                    }
                }
                else
                {
                    MessageBox.Show(LocalizeString("RkImageTypeNotSupported"),
                        LocalizeString("RkGrabInputImage"));
                }
            }
        }
        /// <summary>
        /// Runs the trained pattern on the composite item of the selected grid row and stores the
        /// best match's pose and feature graphics on that item. Cell 3 of the row reports "not
        /// found" or any exception message.
        /// </summary>
        private void btnFindAPose_Click(object sender, EventArgs e)
        {
            if (Subject != null && Subject.Pattern != null && Subject.Pattern.Composite != null && Subject.Pattern.Trained 
                && this.Subject.Pattern.Composite.CompositeData.Count > 0 && Subject.Pattern.Composite.SelectedIndex > -1
                && this.gridCompositeAlign.DataGridView.SelectedRows.Count > 0)
            {
                DataGridView parentGrid = this.gridCompositeAlign.DataGridView;
                int selectedRowId = parentGrid.SelectedRows[0].Index;
                // Clear Calc result cell
                this.gridCompositeAlign.DataGridView.Rows[selectedRowId].Cells[3].Value = "";
                CogPMAlignCompositeDataItem item = (CogPMAlignCompositeDataItem)this.Subject.Pattern.Composite.CompositeData[selectedRowId];
                // Clear Alignment features
                item.AlignmentFeatures = null;
                // SaveMatchInfo is forced on for this single execution and put back to its saved
                // value after the try/catch, whether the run succeeds or fails.
                bool savedMatchRecord = this.Subject.RunParams.SaveMatchInfo;
                this.Subject.RunParams.SaveMatchInfo = true;
                try
                {
                    using (new CogWaitCursor())
                    {
                        // Clear Pose cell
                        ((CogPMAlignCompositeDataItem)Subject.Pattern.Composite.CompositeData[selectedRowId]).Pose = null;
                        // Uses the tool's own search region and run parameters, but takes the
                        // composite item's image instead of the input image.
                        CogPMAlignResults tempPMAResult = Subject.Pattern.Execute(item.Image, Subject.SearchRegion, Subject.RunParams);
                        if (tempPMAResult.Count > 0)
                        {
                            // Update Pose cell
                            ((CogPMAlignCompositeDataItem)Subject.Pattern.Composite.CompositeData[selectedRowId]).Pose = tempPMAResult[0].GetPose();

                            // Generate feature result graphics
                            CogCompositeShape result = tempPMAResult[0].CreateResultGraphics(CogPMAlignResultGraphicConstants.MatchRegion | CogPMAlignResultGraphicConstants.Origin | CogPMAlignResultGraphicConstants.TrainRegion);

                            // Update ToolTip of CongCoordinateAxis (Origin feature) to index the holder of the origin feature.
                            if (result != null && result.Children != null && result.Children.Count >= 2)
                            {
                                ((result.Children[1] as CogCoordinateAxes).TipText) = (result.Children[1] as CogCoordinateAxes).TipText.Replace("ID = 0", "ID = " + selectedRowId.ToString());
                            }
                            // Update Alignment features cell of data grid
                            item.AlignmentFeatures = result;
                        }
                        else
                        {
                            // No Pattern found, update calc result
                            this.gridCompositeAlign.DataGridView.Rows[selectedRowId].Cells[3].Value = LocalizeString("RkPatternNotFound");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is shown only in the row's result cell, and the pose stays
                    // cleared.
                    this.gridCompositeAlign.DataGridView.Rows[selectedRowId].Cells[3].Value = ex.Message;
                }
                this.Subject.RunParams.SaveMatchInfo = savedMatchRecord;
            }
            else if (Subject != null && Subject.Pattern != null && !Subject.Pattern.Trained)
            {
                MessageBox.Show(LocalizeString("RkPatternNotFound"), LocalizeString("RkTrainingError"));
            }
        }
    }
}
