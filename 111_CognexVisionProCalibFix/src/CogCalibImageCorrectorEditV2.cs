/*
 * Provides the editing control for an image-correction calibration tool, binding its controls to
 * properties of the tool's corrector and run parameters by property path. Gates watch parts of the
 * subject and drive the enabled state of the grab and train buttons, the unfilled-pixel value
 * controls and the trained-state label. Each gate is created with the subject current at that
 * moment and kept in mGates, so InitializeFromSubject can point it at a new subject and Dispose
 * can release it. Handlers that also depend on whether the subject is in use are chained onto
 * mSubjectInUseChangedDelegate, which SubjectInUseChanged invokes. Training takes two steps:
 * grabbing assigns the tool's input image to the corrector's training image, then training calls
 * Train on the corrector.
 */
namespace Cognex.VisionPro.CalibFix
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Cognex.VisionPro;
	using Cognex.VisionPro.CalibFix;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;
	using Cognex.VisionPro.CalibFix.Implementation.Resources;

	/// <summary>
	/// The toolbox attributes let the control be placed from the designer toolbox with an icon
	/// taken from this type.
	/// </summary>
	[ToolboxItem(true), ToolboxBitmap(typeof(CogCalibImageCorrectorEditV2))]
	public class CogCalibImageCorrectorEditV2 : CogToolEditControlBaseV2
	{
		private System.Windows.Forms.CheckBox chkTrainingImageMask;
		private System.Windows.Forms.CheckBox chkTrainingDestinationRectangle;
		private System.Windows.Forms.CheckBox chkTrainingCorrectedAxes;
		private System.Windows.Forms.CheckBox chkTrainingRawCorrectedAxes;
		private System.Windows.Forms.CheckBox chkTrainingUncorrectedAxes;
		private System.Windows.Forms.GroupBox grpTrainingGraphics;
		private System.Windows.Forms.Label lblShowInputImg;
		private System.Windows.Forms.RadioButton radShowInputImage2;
		private System.Windows.Forms.RadioButton radShowInputImage1;
		private System.Windows.Forms.RadioButton radShowInputImage;
		private System.Windows.Forms.CheckBox chkLastRunDiagImageMask;
		private System.Windows.Forms.CheckBox chkLastRunDiagUncorrectedAxes;
		private System.Windows.Forms.CheckBox chkLastRunDiagCorrectedAxes;
		private System.Windows.Forms.GroupBox grpLastRunGraphics;
		private System.Windows.Forms.CheckBox chkCurrentCorrectedAxes;
		private System.Windows.Forms.CheckBox chkCurrentUncorrectedAxes;
		private System.Windows.Forms.GroupBox grpInputGraphics;
		private System.Windows.Forms.Label lblSpaceName;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numUnfilledGreyPelValue;
		private System.Windows.Forms.Label lblUnfilledGreyPelValue;
		private System.Windows.Forms.CheckBox chkUnfilledPelValueEnabled;
		private System.Windows.Forms.GroupBox grpUnfilledPixels;
		private System.Windows.Forms.ComboBox cboSpaceToOutput;
		private System.Windows.Forms.Label lblSpaceToOutput;
		private System.Windows.Forms.TextBox txtSpaceName;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numWarpMaxError;
		private System.Windows.Forms.Label lblWarpMaxError;
		private System.Windows.Forms.CheckBox chkWarpDestinationRectangleEnabled;
		private System.Windows.Forms.GroupBox grpWarpDestinationRectangle;
		private System.Windows.Forms.Label lblWarpRotation;
		private System.Windows.Forms.Label lblWarpScale;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numWarpScale;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numWarpRotation;
		private Cognex.VisionPro.Implementation.CogDegRadButton btnWarpRotation;
		private System.Windows.Forms.GroupBox grpWarpImageProcessing;
		private System.Windows.Forms.Label lblOriginX;
		private System.Windows.Forms.Label lblOriginY;
		private System.Windows.Forms.Label lblOriginRotation;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numOriginX;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numOriginY;
		private System.Windows.Forms.CheckBox chkOriginSwapHandedness;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numOriginRotation;
		private Cognex.VisionPro.Implementation.CogDegRadButton btnOriginRotation;
		private System.Windows.Forms.ComboBox cboOriginSpace;
		private System.Windows.Forms.Label lblOriginSpace;
		private System.Windows.Forms.ComboBox cboOriginRotationSpace;
		private System.Windows.Forms.Label lblOriginRotationSpace;
		private System.Windows.Forms.GroupBox grpOrigin;
		private System.Windows.Forms.Button btnGrabCalibrationImage;
		private System.Windows.Forms.TabPage tpgCorrecting;
		private System.Windows.Forms.TabPage tpgRunParams;
		private System.Windows.Forms.Button btnTrainCorrector;
		/// <summary>
		/// Second train button, placed on the Correcting tab; it shares the click handler and
		/// enable rule of btnTrainCorrector.
		/// </summary>
		private System.Windows.Forms.Button btnTrainCorrector2;
		private System.Windows.Forms.TabPage tpgGraphics;
		
		/// <summary>
		/// Sub-editor for the corrector's destination rectangle; it is registered with its own
		/// subject path in InitializeRectWarpDestinationRectangle.
		/// </summary>
		private CogRectangleEditV2 rectWarpDestinationRectangle;
		/// <summary>
		/// Container released in Dispose after the gates.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlCorrecting;
		private System.Windows.Forms.Button btnGrabTrainingImage;
		private System.Windows.Forms.GroupBox grpTraining;
		private System.Windows.Forms.GroupBox gbCorrectionRotation;
		private System.Windows.Forms.GroupBox gbCorrectionTranslation;
		
		/// <summary>
		/// InitializeComponent must run first, because every later Initialize call reads fields it
		/// creates. LocalizeStrings runs last and replaces the "~" placeholder texts set by the
		/// designer. The gates created in between capture whatever Subject is current now, and
		/// InitializeFromSubject later points them at the real one.
		/// </summary>
		public CogCalibImageCorrectorEditV2() : base(false)
		{
			InitializeComponent();
			InitializeLblControlState();
			InitializeBtnGrabTrainingImage();
			InitializeBtnTrainCorrector();
			InitializeBtnOriginRotation();
			InitializeCboOriginSpace();
			InitializeCboOriginRotationSpace();
			InitializeChkWarpDestinationRectangleEnabled();
			InitializeRectWarpDestinationRectangle();
			InitializeBtnWarpRotation();
			InitializeCboSpaceToOutput();
			InitializeUnfilledPelValueControls();
			LocalizeStrings();
		}

		#region Gate Management

		/// <summary>
		/// The handler is attached both to a gate over the InputImage and Corrector paths and to
		/// the in-use delegate. The button state is therefore recomputed whenever the image, the
		/// corrector or the in-use flag changes.
		/// </summary>
		void InitializeBtnGrabTrainingImage()
		{
			CogChangedEventHandler handler = 
				new CogChangedEventHandler(btnGrabTrainingImageSubject_EnabledCriteriaChanged);

			// Both paths go to one gate, so a change to either one raises a single Changed event.
			CreateGate("InputImage", "Corrector").Changed += handler;
			mSubjectInUseChangedDelegate += handler;

			this.btnGrabTrainingImage.Click += new EventHandler(this.btnGrabTrainingImage_Click);
		}

		/// <summary>
		/// The button is enabled only when the subject is idle and both an input image and a
		/// corrector exist. With no subject, InputImage and Corrector both return null, so the
		/// button is disabled.
		/// </summary>
		void btnGrabTrainingImageSubject_EnabledCriteriaChanged(object sender, CogChangedEventArgs e)
		{
			btnGrabTrainingImage.Enabled = 
				!SubjectInUse
				&& InputImage != null
				&& Corrector != null;
		}

		/// <summary>
		/// One handler and one enable rule serve both train buttons, so the two buttons always
		/// share the same enabled state.
		/// </summary>
		void InitializeBtnTrainCorrector()
		{
			CogChangedEventHandler handler = 
				new CogChangedEventHandler(btnTrainCorrectorSubject_EnabledCriteriaChanged);

			CreateGate("Corrector.TrainingImage").Changed += handler;
			mSubjectInUseChangedDelegate += handler;

			this.btnTrainCorrector.Click += new System.EventHandler(this.btnTrainCorrector_Click);
			this.btnTrainCorrector2.Click += new System.EventHandler(this.btnTrainCorrector_Click);
		}

		/// <summary>
		/// Corrector is checked for null before its TrainingImage is read, so a missing corrector
		/// yields false instead of an exception.
		/// </summary>
		void btnTrainCorrectorSubject_EnabledCriteriaChanged(object sender, CogChangedEventArgs e)
		{
			bool enabled = 
				!SubjectInUse 
				&& (Corrector != null) 
				&& (Corrector.TrainingImage != null);

			btnTrainCorrector.Enabled = enabled;
			btnTrainCorrector2.Enabled = enabled;
		}

		/// <summary>
		/// The trained-state label is driven only by this gate on Corrector.Trained.
		/// </summary>
		void InitializeLblControlState()
		{
			CreateGate("Corrector.Trained").Changed += 
				new CogChangedEventHandler(controlStateSubject_TrainedChanged);
		}

		#endregion

		#region Gate Event Handlers

		/// <summary>
		/// Any exception from assigning the training image is shown as a message box with a
		/// localized caption. The using block has already ended, so the wait cursor is gone before
		/// the box appears.
		/// </summary>
		void btnGrabTrainingImage_Click(object sender, EventArgs e)
		{
			try 
			{
				using(new CogWaitCursor())
				{
					Corrector.TrainingImage = InputImage;
				}
			}
			catch( Exception ex )
			{
				string trainingErrorString = LocalizeString("RkCalibImageCorrectorTrainingError");
				System.Windows.Forms.MessageBox.Show(ex.Message,trainingErrorString,MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// With no corrector the click does nothing. Here the try block sits inside the using
		/// block, so the wait cursor stays active while the error box is shown.
		/// </summary>
		void btnTrainCorrector_Click(object sender, EventArgs e)
		{
			AssertSafe();
			if (Corrector != null)
			{
				using(new CogWaitCursor())
				{
					try 
					{
						Corrector.Train();
					}
					catch( Exception ex )
					{
						System.Windows.Forms.MessageBox.Show(ex.Message,LocalizeString("RkCalibImageCorrectorTrainingError"));
					}
				}
			}
		}

		/// <summary>
		/// Four cases set the label. With no subject, only the colour is reset to black and the
		/// text is left as it was. With no corrector, or an untrained one, the label shows red "not
		/// trained" text. With a trained corrector it shows dark green "trained" text.
		/// </summary>
		void controlStateSubject_TrainedChanged(object sender, CogChangedEventArgs e)
		{
			AssertSafe();

			if (Subject == null)
			{
				lblControlState.ForeColor = Color.Black;
			}
			else if (Corrector == null)
			{
				lblControlState.Text = LocalizeString("RkCalibImageCorrectorNotTrained");
				lblControlState.ForeColor = Color.Red;
			}
			else if (Corrector.Trained)
			{
				lblControlState.Text = LocalizeString("RkCalibImageCorrectorTrained");
				lblControlState.ForeColor = Color.DarkGreen;
			}
			else
			{
				lblControlState.Text = LocalizeString("RkCalibImageCorrectorNotTrained");
				lblControlState.ForeColor = Color.Red;
			}
		}

		#endregion

		#region Initialization

		/// <summary>
		/// Links the degree/radian toggle to the rotation field it switches.
		/// </summary>
		void InitializeBtnOriginRotation()
		{
			btnOriginRotation.NumericControl = numOriginRotation;
		}

		/// <summary>
		/// The combo's Tag holds a table that maps the UncorrectedRoot and RawCorrected
		/// adjustment-space constants to localized display text.
		/// </summary>
		void InitializeCboOriginSpace()
		{
			var uiStrings = new System.Collections.Hashtable();
			uiStrings[CogCalibImageCorrectorAdjustmentSpaceConstants.UncorrectedRoot] = 
				LocalizeString("RkCalibImageCorrectorUncorrectedRoot");
			uiStrings[CogCalibImageCorrectorAdjustmentSpaceConstants.RawCorrected] = 
				LocalizeString("RkCalibImageCorrectorRawCorrected");
			cboOriginSpace.Tag = uiStrings;
		}

		/// <summary>
		/// This builds the same two-entry table as InitializeCboOriginSpace, as a separate instance
		/// for the rotation-space combo.
		/// </summary>
		void InitializeCboOriginRotationSpace()
		{
			var uiStrings = new System.Collections.Hashtable();
			uiStrings[CogCalibImageCorrectorAdjustmentSpaceConstants.UncorrectedRoot] = 
				LocalizeString("RkCalibImageCorrectorUncorrectedRoot");
			uiStrings[CogCalibImageCorrectorAdjustmentSpaceConstants.RawCorrected] = 
				LocalizeString("RkCalibImageCorrectorRawCorrected");
			cboOriginRotationSpace.Tag = uiStrings;
		}

		/// <summary>
		/// The checkbox is bound to the Corrector.DestinationRectangle path, which holds a
		/// rectangle rather than a bool. The converter turns the rectangle into a checked state and
		/// back.
		/// </summary>
		void InitializeChkWarpDestinationRectangleEnabled()
		{
			mPropertyProvider.SetControlValueConverter(chkWarpDestinationRectangleEnabled, 
				new CogWarpDestinationRectangleToBoolConverter());
		}

		/// <summary>
		/// The rectangle editor is registered as a component and then bound to the same
		/// DestinationRectangle path as the checkbox that creates or clears that rectangle.
		/// </summary>
		void InitializeRectWarpDestinationRectangle()
		{
			RegisterComponent(rectWarpDestinationRectangle, false, false);
			RegisterSubcontrolPath(rectWarpDestinationRectangle, "Corrector.DestinationRectangle");
		}

		void InitializeBtnWarpRotation()
		{
			btnWarpRotation.NumericControl = numWarpRotation;
		}

		/// <summary>
		/// Only the Corrected and CorrectedRoot output-space constants get localized text.
		/// </summary>
		void InitializeCboSpaceToOutput()
		{
			var uiStrings = new System.Collections.Hashtable();
			uiStrings[CogCalibImageCorrectorSpaceToOutputConstants.Corrected] = 
				LocalizeString("RkCalibImageCorrectorCorrected");
			uiStrings[CogCalibImageCorrectorSpaceToOutputConstants.CorrectedRoot] = 
				LocalizeString("RkCalibImageCorrectorCorrectedRoot");
			cboSpaceToOutput.Tag = uiStrings;
		}

		/// <summary>
		/// This gate keeps the greyscale value controls in step with the enable checkbox whenever
		/// RunParams.UnfilledPelValueEnabled changes.
		/// </summary>
		void InitializeUnfilledPelValueControls()
		{
			CreateGate("RunParams.UnfilledPelValueEnabled").Changed += 
				new CogChangedEventHandler(UnfilledPelValueControlsSubject_UnfilledPelValueEnabledChanged);
		}

		void UnfilledPelValueControlsSubject_UnfilledPelValueEnabledChanged(object sender, CogChangedEventArgs e)
		{
			// A missing RunParams counts as disabled.
			bool enabled = (RunParams != null) ? RunParams.UnfilledPelValueEnabled : false;
			lblUnfilledGreyPelValue.Enabled = enabled;
			// The numeric field is force-disabled through the property provider rather than
			// through Enabled directly, so the provider's own enable logic can still apply.
			mPropertyProvider.SetForceDisabled(numUnfilledGreyPelValue, !enabled);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Typed view of the base class subject. The getter's cast throws InvalidCastException if
		/// the base holds a subject of another type.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CogCalibImageCorrectorTool Subject
		{
			get { return (CogCalibImageCorrectorTool)GetSubject(); }
			set { SetSubject(value); }
		}

		/// <summary>
		/// Like Corrector and RunParams, this returns null when there is no subject, so callers
		/// only need one null check.
		/// </summary>
		ICogImage InputImage
		{
			get 
			{
				this.AssertSafe();
				if (this.Subject == null)
					return null;
				return this.Subject.InputImage;
			}
		}

		/// <summary>
		/// AssertSafe runs before the subject is read, matching the other two accessors.
		/// </summary>
		CogCalibImageCorrector Corrector
		{
			get
			{
				this.AssertSafe();
				if (this.Subject == null)
					return null;
				return this.Subject.Corrector;
			}
		}

		/// <summary>
		/// Read by the unfilled-pixel gate handler to decide whether the greyscale value field is
		/// enabled.
		/// </summary>
		CogCalibImageCorrectorRunParams RunParams
		{
			get
			{
				this.AssertSafe();
				if (this.Subject == null)
					return null;
				return this.Subject.RunParams;
			}
		}

		#endregion

		#region Localization

		/// <summary>
		/// Looks up the key in the resources tied to the CogResourceKeys type. It is static, so the
		/// constructor's Initialize helpers can call it before LocalizeStrings runs.
		/// </summary>
		static string LocalizeString(string key)
		{
			return CogLocalizer.GetString(typeof(CogResourceKeys), key);
		}

		/// <summary>
		/// Replaces every "~" placeholder text set by the designer. Several controls reuse a key,
		/// for example each label and its numeric field share one tooltip.
		/// </summary>
		void LocalizeStrings()
		{
			tpgSettings.Text = LocalizeString("RkTabSettings");
 
			// Training
			grpTraining.Text = LocalizeString("RkGrTraining");
			btnGrabTrainingImage.Text = LocalizeString("RkCalibImageCorrectorGrabTrainingImage");
			btnTrainCorrector.Text = LocalizeString("RkCalibImageCorrectorTrain");
 
			// Origin
			grpOrigin.Text = LocalizeString("RkCalibImageCorrectorOrigin");
			lblOriginRotationSpace.Text = LocalizeString("RkCalibNPoint1012");
			lblOriginSpace.Text = LocalizeString("RkCalibNPoint1013");
			chkOriginSwapHandedness.Text = LocalizeString("RkCalibImageCorrectorSwapHandedness");
			lblOriginRotation.Text = LocalizeString("RkCalibNPoint1015");
			lblOriginY.Text = LocalizeString("RkCalibNPoint1017");
			lblOriginX.Text = LocalizeString("RkCalibNPoint1019");

			// Correction
			gbCorrectionRotation.Text = LocalizeString("RkCalibImageCorrectorCorrectionRotation");
			gbCorrectionTranslation.Text = LocalizeString("RkCalibImageCorrectorCorrectionTranslation");

			// Correction Tab
			tpgCorrecting.Text = LocalizeString("RkTabCorrecting");
			chkWarpDestinationRectangleEnabled.Text = LocalizeString("RkCalibChecker1055");
			lblWarpMaxError.Text = LocalizeString("RkCalibChecker1098");
			grpWarpImageProcessing.Text = LocalizeString("RkCalibChecker1046");
			lblWarpScale.Text = LocalizeString("RkCalibChecker1051");
			lblWarpRotation.Text = LocalizeString("RkRotation");
			btnTrainCorrector2.Text = LocalizeString("RkCalibImageCorrectorTrain");

			// RunParams Tab
			tpgRunParams.Text = LocalizeString("RkCalibChecker1006");
			lblSpaceName.Text = LocalizeString("RkCalibImageCorrectorCorrectedSpaceName");
			lblSpaceToOutput.Text = LocalizeString("RkCalibChecker1093");
			chkUnfilledPelValueEnabled.Text = LocalizeString("RkCalibChecker1096");
			lblUnfilledGreyPelValue.Text = LocalizeString("RkCalibChecker1177");

			// Graphics
			tpgGraphics.Text = LocalizeString("RkGraphicsTab");
			grpTrainingGraphics.Text = LocalizeString("RkCalibImageCorrectorCorrection");
			chkTrainingUncorrectedAxes.Text = LocalizeString("RkCalibImageCorrectorUncorrectedAxes");
			chkTrainingRawCorrectedAxes.Text = LocalizeString("RkCalibImageCorrectorRawCorrectedAxes");
			chkTrainingCorrectedAxes.Text = LocalizeString("RkCalibImageCorrectorCorrectedAxes");
			chkTrainingDestinationRectangle.Text = LocalizeString("RkCalibChecker1039");
			chkTrainingImageMask.Text = LocalizeString("RkCalibImageCorrectorCorrectedImageMask");
			grpInputGraphics.Text = LocalizeString("RkCalibImageCorrectorGraphicsInput");
			chkCurrentUncorrectedAxes.Text = LocalizeString("RkCalibImageCorrectorUncorrectedAxes");
			chkCurrentCorrectedAxes.Text = LocalizeString("RkCalibImageCorrectorCorrectedAxes");
			grpLastRunGraphics.Text = LocalizeString("RkGrTabDiagnostic");
			chkLastRunDiagCorrectedAxes.Text = LocalizeString("RkCalibImageCorrectorCorrectedAxes");
			chkLastRunDiagUncorrectedAxes.Text = LocalizeString("RkCalibImageCorrectorUncorrectedAxes");
			chkLastRunDiagImageMask.Text = LocalizeString("RkCalibImageCorrectorCorrectedImageMask");
			radShowInputImage.Text = LocalizeString("RkCalibChecker1021");
			radShowInputImage1.Text = LocalizeString("RkCalibImageCorrectorInputImageWithoutCopy");
			radShowInputImage2.Text = LocalizeString("RkCalibNPoint1085");
			lblShowInputImg.Text = LocalizeString("RkCalibChecker1027");

			// tool tips
			mToolTips.SetToolTip(btnGrabTrainingImage, LocalizeString("RkCalibImageCorrectorGrabTrainingImageToolTip"));
			mToolTips.SetToolTip(btnTrainCorrector, LocalizeString("RkCalibImageCorrectorTrainToolTip"));
			mToolTips.SetToolTip(lblOriginX, LocalizeString("RkCalibImageCorrectorOriginXToolTip"));
			mToolTips.SetToolTip(numOriginX, LocalizeString("RkCalibImageCorrectorOriginXToolTip"));
			mToolTips.SetToolTip(lblOriginY, LocalizeString("RkCalibImageCorrectorOriginYToolTip"));
			mToolTips.SetToolTip(numOriginY, LocalizeString("RkCalibImageCorrectorOriginYToolTip"));
			mToolTips.SetToolTip(lblOriginRotation, LocalizeString("RkCalibImageCorrectorOriginRotationToolTip"));
			mToolTips.SetToolTip(numOriginRotation, LocalizeString("RkCalibImageCorrectorOriginRotationToolTip"));
			mToolTips.SetToolTip(chkOriginSwapHandedness, LocalizeString("RkCalibImageCorrectorSwapHandednessToolTip"));
			mToolTips.SetToolTip(lblOriginSpace, LocalizeString("RkCalibImageCorrectorCorrectedOriginSpaceToolTip"));
			mToolTips.SetToolTip(cboOriginSpace, LocalizeString("RkCalibImageCorrectorCorrectedOriginSpaceToolTip"));
			mToolTips.SetToolTip(lblOriginRotationSpace, LocalizeString("RkCalibImageCorrectorCorrectedXAxisRotationSpaceToolTip"));
			mToolTips.SetToolTip(cboOriginRotationSpace, LocalizeString("RkCalibImageCorrectorCorrectedXAxisRotationSpaceToolTip"));
			mToolTips.SetToolTip(btnTrainCorrector2, LocalizeString("RkCalibImageCorrectorTrainToolTip"));
			mToolTips.SetToolTip(chkWarpDestinationRectangleEnabled, LocalizeString("RkCalibChecker1165"));
			mToolTips.SetToolTip(lblWarpScale, LocalizeString("RkCalibImageCorrectorScaleToolTip"));
			mToolTips.SetToolTip(numWarpScale, LocalizeString("RkCalibImageCorrectorScaleToolTip"));
			mToolTips.SetToolTip(lblWarpRotation, LocalizeString("RkCalibImageCorrectorRotationToolTip"));
			mToolTips.SetToolTip(numWarpRotation, LocalizeString("RkCalibImageCorrectorRotationToolTip"));
			mToolTips.SetToolTip(lblWarpMaxError, LocalizeString("RkCalibChecker1099"));
			mToolTips.SetToolTip(numWarpMaxError, LocalizeString("RkCalibChecker1099"));
			mToolTips.SetToolTip(lblSpaceName, LocalizeString("RkCalibImageCorrectorCorrectedSpaceNameToolTip"));
			mToolTips.SetToolTip(txtSpaceName, LocalizeString("RkCalibImageCorrectorCorrectedSpaceNameToolTip"));
			mToolTips.SetToolTip(lblSpaceToOutput, LocalizeString("RkCalibImageCorrectorSpaceToOutputToolTip"));
			mToolTips.SetToolTip(cboSpaceToOutput, LocalizeString("RkCalibImageCorrectorSpaceToOutputToolTip"));
			mToolTips.SetToolTip(chkUnfilledPelValueEnabled, LocalizeString("RkCalibChecker1097"));
			mToolTips.SetToolTip(lblUnfilledGreyPelValue, LocalizeString("RkCalibChecker1095"));
			mToolTips.SetToolTip(numUnfilledGreyPelValue, LocalizeString("RkCalibChecker1095"));
			mToolTips.SetToolTip(chkTrainingUncorrectedAxes, LocalizeString("RkCalibImageCorrectorTrainingUncorrectedAxesToolTip"));
			mToolTips.SetToolTip(chkTrainingRawCorrectedAxes, LocalizeString("RkCalibImageCorrectorTrainingRawCorrectedAxesToolTip"));
			mToolTips.SetToolTip(chkTrainingCorrectedAxes, LocalizeString("RkCalibImageCorrectorTrainingCorrectedAxesToolTip"));
			mToolTips.SetToolTip(chkTrainingDestinationRectangle, LocalizeString("RkCalibImageCorrectorTrainingDestinationRectangleToolTip"));
			mToolTips.SetToolTip(chkTrainingImageMask, LocalizeString("RkCalibImageCorrectorTrainingImageMaskToolTip"));
			mToolTips.SetToolTip(chkCurrentUncorrectedAxes, LocalizeString("RkCalibImageCorrectorUncorrectedAxesToolTip"));
			mToolTips.SetToolTip(chkCurrentCorrectedAxes, LocalizeString("RkCalibImageCorrectorCorrectedAxesToolTip"));
			mToolTips.SetToolTip(lblShowInputImg, LocalizeString("RkTipShowInputImage"));
			mToolTips.SetToolTip(radShowInputImage, LocalizeString("RkCalibChecker1022"));
			mToolTips.SetToolTip(radShowInputImage1, LocalizeString("RkCalibChecker1024"));
			mToolTips.SetToolTip(radShowInputImage2, LocalizeString("RkCalibChecker1026"));
			mToolTips.SetToolTip(chkLastRunDiagUncorrectedAxes, LocalizeString("RkCalibImageCorrectorLastRunUncorrectedAxesToolTip"));
			mToolTips.SetToolTip(chkLastRunDiagImageMask, LocalizeString("RkCalibImageCorrectorLastRunImageMaskToolTip"));
			mToolTips.SetToolTip(chkLastRunDiagCorrectedAxes, LocalizeString("RkCalibImageCorrectorLastRunCorrectedAxesToolTip"));
		}

		#endregion

		#region Overriden Methods

		/// <summary>
		/// The base class runs first, then every stored gate is pointed at the new Subject. Without
		/// this, gates created in the constructor would keep watching the subject that was current
		/// then.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();

			// Update gates to reference the new subject
			foreach (ICogGate gate in mGates)
			{
				// Setting the gate's Subject here keeps the button and label handlers in step with
				// the newly assigned tool.
				gate.Subject = Subject;
			}
		}

		/// <summary>
		/// The base class runs first, then every handler chained onto the delegate is invoked. The
		/// null check avoids invoking the delegate when nothing has been chained onto it.
		/// </summary>
		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();

			// Both chained handlers ignore their event arguments, so the value passed to the
			// constructor has no effect on them.
			if (mSubjectInUseChangedDelegate != null) 
				mSubjectInUseChangedDelegate(this, new CogChangedEventArgs(-1));
		}

		protected override void OnHelpClick()
		{
			base.ShowBrowsigatorHelp(
				"CogCalibImageCorrectorEditV2",
				CogLocalizer.GetString(typeof(CogResourceKeys),"RkBrowsigatorCogCalibImageCorrectorEditV2"),
				"ControlReference.chm",
				"Cognex.CalibImageCorrector.html"
				);
		}

		/// <summary>
		/// Joins the entries with Environment.NewLine; for example {"a","b","c"} becomes "a",
		/// newline, "b", newline, "c". An empty collection gives "", and a null collection throws
		/// NullReferenceException when Count is read.
		/// </summary>
		static private string ConsolidateStringCollection(CogStringCollection cogStringCollection)
		{
			if(cogStringCollection.Count > 0)
			{
				string consolString = cogStringCollection[0];
				for(int i=1; i < cogStringCollection.Count; i++)
				{
					// Each pass rebuilds the string, so the cost grows with the square of the
					// total length.
					consolString = String.Format("{0}{1}{2}",consolString,Environment.NewLine,cogStringCollection[i]);
				}
				return consolString;
			}
			else
				return "";
		}

		#endregion

		#region Styleguide Test Support

		/// <summary>
		/// Every gate made by CreateGate, kept so it can be repointed to a new subject and
		/// disposed.
		/// </summary>
		private readonly List< ICogGate > mGates = new List< ICogGate >();
		/// <summary>
		/// Multicast delegate of the handlers that must also run when the subject's in-use state
		/// changes.
		/// </summary>
		private CogChangedEventHandler mSubjectInUseChangedDelegate;

		// allocate a gate that updates the focusable part of the ui based on the model part of the tool.
		// also save it in a list so we can easily tell it to update if the edit link in a derived class
		// points to a different tool (call Gate.Subject = Subject).
		ICogGate CreateGate(params string[] path)
		{
			AssertSafe();
			// The gate takes the Subject current at creation time, which may be null this early.
			ICogGate retval = new CogGate(this,Subject,path);
			mGates.Add(retval);
			return retval;
		}

		#endregion

		#region Component Designer generated code
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Gates are disposed only on an explicit dispose, before the designer components, and
			// the base class is always called last.
			if( disposing )
			{
				foreach( ICogGate gate in mGates )
				{
					gate.Dispose();
				}
				
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogCalibImageCorrectorEditV2));
            this.grpOrigin = new System.Windows.Forms.GroupBox();
            this.lblOriginX = new System.Windows.Forms.Label();
            this.lblOriginY = new System.Windows.Forms.Label();
            this.lblOriginRotation = new System.Windows.Forms.Label();
            this.numOriginX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numOriginY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.chkOriginSwapHandedness = new System.Windows.Forms.CheckBox();
            this.btnOriginRotation = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.numOriginRotation = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblOriginSpace = new System.Windows.Forms.Label();
            this.cboOriginSpace = new System.Windows.Forms.ComboBox();
            this.lblOriginRotationSpace = new System.Windows.Forms.Label();
            this.cboOriginRotationSpace = new System.Windows.Forms.ComboBox();
            this.tpgCorrecting = new System.Windows.Forms.TabPage();
            this.pnlCorrecting = new System.Windows.Forms.Panel();
            this.grpWarpDestinationRectangle = new System.Windows.Forms.GroupBox();
            this.rectWarpDestinationRectangle = new Cognex.VisionPro.CogRectangleEditV2();
            this.chkWarpDestinationRectangleEnabled = new System.Windows.Forms.CheckBox();
            this.btnTrainCorrector2 = new System.Windows.Forms.Button();
            this.grpWarpImageProcessing = new System.Windows.Forms.GroupBox();
            this.lblWarpRotation = new System.Windows.Forms.Label();
            this.lblWarpScale = new System.Windows.Forms.Label();
            this.numWarpScale = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnWarpRotation = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.numWarpRotation = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblWarpMaxError = new System.Windows.Forms.Label();
            this.numWarpMaxError = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.tpgRunParams = new System.Windows.Forms.TabPage();
            this.lblSpaceName = new System.Windows.Forms.Label();
            this.grpUnfilledPixels = new System.Windows.Forms.GroupBox();
            this.lblUnfilledGreyPelValue = new System.Windows.Forms.Label();
            this.numUnfilledGreyPelValue = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.chkUnfilledPelValueEnabled = new System.Windows.Forms.CheckBox();
            this.lblSpaceToOutput = new System.Windows.Forms.Label();
            this.cboSpaceToOutput = new System.Windows.Forms.ComboBox();
            this.txtSpaceName = new System.Windows.Forms.TextBox();
            this.tpgGraphics = new System.Windows.Forms.TabPage();
            this.grpTrainingGraphics = new System.Windows.Forms.GroupBox();
            this.chkTrainingImageMask = new System.Windows.Forms.CheckBox();
            this.chkTrainingDestinationRectangle = new System.Windows.Forms.CheckBox();
            this.chkTrainingCorrectedAxes = new System.Windows.Forms.CheckBox();
            this.chkTrainingRawCorrectedAxes = new System.Windows.Forms.CheckBox();
            this.chkTrainingUncorrectedAxes = new System.Windows.Forms.CheckBox();
            this.grpLastRunGraphics = new System.Windows.Forms.GroupBox();
            this.lblShowInputImg = new System.Windows.Forms.Label();
            this.radShowInputImage2 = new System.Windows.Forms.RadioButton();
            this.radShowInputImage1 = new System.Windows.Forms.RadioButton();
            this.radShowInputImage = new System.Windows.Forms.RadioButton();
            this.chkLastRunDiagImageMask = new System.Windows.Forms.CheckBox();
            this.chkLastRunDiagUncorrectedAxes = new System.Windows.Forms.CheckBox();
            this.chkLastRunDiagCorrectedAxes = new System.Windows.Forms.CheckBox();
            this.grpInputGraphics = new System.Windows.Forms.GroupBox();
            this.chkCurrentCorrectedAxes = new System.Windows.Forms.CheckBox();
            this.chkCurrentUncorrectedAxes = new System.Windows.Forms.CheckBox();
            this.btnGrabCalibrationImage = new System.Windows.Forms.Button();
            this.btnTrainCorrector = new System.Windows.Forms.Button();
            this.btnGrabTrainingImage = new System.Windows.Forms.Button();
            this.grpTraining = new System.Windows.Forms.GroupBox();
            this.gbCorrectionTranslation = new System.Windows.Forms.GroupBox();
            this.gbCorrectionRotation = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpgSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            this.grpOrigin.SuspendLayout();
            this.tpgCorrecting.SuspendLayout();
            this.pnlCorrecting.SuspendLayout();
            this.grpWarpDestinationRectangle.SuspendLayout();
            this.grpWarpImageProcessing.SuspendLayout();
            this.tpgRunParams.SuspendLayout();
            this.grpUnfilledPixels.SuspendLayout();
            this.tpgGraphics.SuspendLayout();
            this.grpTrainingGraphics.SuspendLayout();
            this.grpLastRunGraphics.SuspendLayout();
            this.grpInputGraphics.SuspendLayout();
            this.grpTraining.SuspendLayout();
            this.gbCorrectionTranslation.SuspendLayout();
            this.gbCorrectionRotation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sbrStatus
            // 
            this.sbrStatus.Location = new System.Drawing.Point(0, 432);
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
            // 
            // tbbSave
            // 
            this.tbbSave.Enabled = true;
            // 
            // tbbSaveAs
            // 
            this.tbbSaveAs.Enabled = true;
            // 
            // sbpProcessingTime
            // 
            this.sbpProcessingTime.Text = "";
            // 
            // sbpTotalTime
            // 
            this.sbpTotalTime.Text = "";
            // 
            // mCogRecordsDisplay
            // 
            this.mCogRecordsDisplay.Size = new System.Drawing.Size(255, 404);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpgCorrecting);
            this.tabControl.Controls.Add(this.tpgRunParams);
            this.tabControl.Controls.Add(this.tpgGraphics);
            this.tabControl.Size = new System.Drawing.Size(489, 404);
            this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgRunParams, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgCorrecting, 0);
            // 
            // tpgSettings
            // 
            this.tpgSettings.Controls.Add(this.grpTraining);
            this.tpgSettings.Controls.Add(this.grpOrigin);
            this.tpgSettings.Size = new System.Drawing.Size(481, 378);
            this.tpgSettings.Text = "~Training&Origin";
            // 
            // lblControlState
            // 
            this.lblControlState.Location = new System.Drawing.Point(9, 356);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Size = new System.Drawing.Size(748, 404);
            // 
            // grpOrigin
            // 
            this.grpOrigin.Controls.Add(this.gbCorrectionRotation);
            this.grpOrigin.Controls.Add(this.gbCorrectionTranslation);
            this.grpOrigin.Controls.Add(this.chkOriginSwapHandedness);
            this.grpOrigin.Location = new System.Drawing.Point(4, 73);
            this.grpOrigin.Name = "grpOrigin";
            this.grpOrigin.Size = new System.Drawing.Size(473, 192);
            this.grpOrigin.TabIndex = 0;
            this.grpOrigin.TabStop = false;
            this.grpOrigin.Text = "~Origin";
            // 
            // lblOriginX
            // 
            this.lblOriginX.Location = new System.Drawing.Point(6, 19);
            this.lblOriginX.Name = "lblOriginX";
            this.lblOriginX.Size = new System.Drawing.Size(103, 13);
            this.lblOriginX.TabIndex = 0;
            this.lblOriginX.Text = "~Origin X:";
            // 
            // lblOriginY
            // 
            this.lblOriginY.Location = new System.Drawing.Point(117, 19);
            this.lblOriginY.Name = "lblOriginY";
            this.lblOriginY.Size = new System.Drawing.Size(103, 13);
            this.lblOriginY.TabIndex = 0;
            this.lblOriginY.Text = "~Origin Y:";
            // 
            // lblOriginRotation
            // 
            this.lblOriginRotation.Location = new System.Drawing.Point(6, 19);
            this.lblOriginRotation.Name = "lblOriginRotation";
            this.lblOriginRotation.Size = new System.Drawing.Size(103, 13);
            this.lblOriginRotation.TabIndex = 0;
            this.lblOriginRotation.Text = "~X Axis Rotation:";
            // 
            // numOriginX
            // 
            this.numOriginX.Location = new System.Drawing.Point(9, 33);
            this.numOriginX.Name = "numOriginX";
            this.mPropertyProvider.SetPath(this.numOriginX, "Corrector.CorrectedOriginX");
            this.numOriginX.Size = new System.Drawing.Size(103, 20);
            this.numOriginX.TabIndex = 0;
            // 
            // numOriginY
            // 
            this.numOriginY.Location = new System.Drawing.Point(115, 33);
            this.numOriginY.Name = "numOriginY";
            this.mPropertyProvider.SetPath(this.numOriginY, "Corrector.CorrectedOriginY");
            this.numOriginY.Size = new System.Drawing.Size(103, 20);
            this.numOriginY.TabIndex = 0;
            // 
            // chkOriginSwapHandedness
            // 
            this.chkOriginSwapHandedness.AutoSize = true;
            this.chkOriginSwapHandedness.Location = new System.Drawing.Point(6, 167);
            this.chkOriginSwapHandedness.Name = "chkOriginSwapHandedness";
            this.mPropertyProvider.SetPath(this.chkOriginSwapHandedness, "Corrector.SwapCorrectedHandedness");
            this.chkOriginSwapHandedness.Size = new System.Drawing.Size(123, 17);
            this.chkOriginSwapHandedness.TabIndex = 0;
            this.chkOriginSwapHandedness.Text = "~Swap Handedness";
            this.chkOriginSwapHandedness.UseVisualStyleBackColor = true;
            // 
            // btnOriginRotation
            // 
            this.btnOriginRotation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOriginRotation.Location = new System.Drawing.Point(113, 33);
            this.btnOriginRotation.Name = "btnOriginRotation";
            this.btnOriginRotation.Size = new System.Drawing.Size(28, 20);
            this.btnOriginRotation.TabIndex = 0;
            this.btnOriginRotation.UseVisualStyleBackColor = true;
            // 
            // numOriginRotation
            // 
            this.numOriginRotation.Location = new System.Drawing.Point(9, 33);
            this.numOriginRotation.Name = "numOriginRotation";
            this.mPropertyProvider.SetPath(this.numOriginRotation, "Corrector.CorrectedXAxisRotation");
            this.numOriginRotation.Size = new System.Drawing.Size(103, 20);
            this.numOriginRotation.TabIndex = 0;
            // 
            // lblOriginSpace
            // 
            this.lblOriginSpace.Location = new System.Drawing.Point(231, 19);
            this.lblOriginSpace.Name = "lblOriginSpace";
            this.lblOriginSpace.Size = new System.Drawing.Size(227, 13);
            this.lblOriginSpace.TabIndex = 0;
            this.lblOriginSpace.Text = "~Origin Space:";
            // 
            // cboOriginSpace
            // 
            this.cboOriginSpace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOriginSpace.FormattingEnabled = true;
            this.cboOriginSpace.Location = new System.Drawing.Point(234, 33);
            this.cboOriginSpace.Name = "cboOriginSpace";
            this.mPropertyProvider.SetPath(this.cboOriginSpace, "Corrector.CorrectedOriginSpace");
            this.cboOriginSpace.Size = new System.Drawing.Size(223, 21);
            this.cboOriginSpace.TabIndex = 0;
            // 
            // lblOriginRotationSpace
            // 
            this.lblOriginRotationSpace.Location = new System.Drawing.Point(231, 19);
            this.lblOriginRotationSpace.Name = "lblOriginRotationSpace";
            this.lblOriginRotationSpace.Size = new System.Drawing.Size(227, 13);
            this.lblOriginRotationSpace.TabIndex = 0;
            this.lblOriginRotationSpace.Text = "~X Axis Rotation Space:";
            // 
            // cboOriginRotationSpace
            // 
            this.cboOriginRotationSpace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOriginRotationSpace.FormattingEnabled = true;
            this.cboOriginRotationSpace.Location = new System.Drawing.Point(234, 33);
            this.cboOriginRotationSpace.Name = "cboOriginRotationSpace";
            this.mPropertyProvider.SetPath(this.cboOriginRotationSpace, "Corrector.CorrectedXAxisRotationSpace");
            this.cboOriginRotationSpace.Size = new System.Drawing.Size(223, 21);
            this.cboOriginRotationSpace.TabIndex = 0;
            // 
            // tpgCorrecting
            // 
            this.tpgCorrecting.Controls.Add(this.pnlCorrecting);
            this.tpgCorrecting.Location = new System.Drawing.Point(4, 22);
            this.tpgCorrecting.Name = "tpgCorrecting";
            this.tpgCorrecting.Size = new System.Drawing.Size(481, 325);
            this.tpgCorrecting.TabIndex = 1;
            this.tpgCorrecting.Text = "~Correcting";
            // 
            // pnlCorrecting
            // 
            this.pnlCorrecting.Controls.Add(this.grpWarpDestinationRectangle);
            this.pnlCorrecting.Controls.Add(this.btnTrainCorrector2);
            this.pnlCorrecting.Controls.Add(this.grpWarpImageProcessing);
            this.pnlCorrecting.Controls.Add(this.lblWarpMaxError);
            this.pnlCorrecting.Controls.Add(this.numWarpMaxError);
            this.pnlCorrecting.Location = new System.Drawing.Point(0, 0);
            this.pnlCorrecting.Name = "pnlCorrecting";
            this.pnlCorrecting.Size = new System.Drawing.Size(480, 290);
            this.pnlCorrecting.TabIndex = 5;
            // 
            // grpWarpDestinationRectangle
            // 
            this.grpWarpDestinationRectangle.Controls.Add(this.rectWarpDestinationRectangle);
            this.grpWarpDestinationRectangle.Controls.Add(this.chkWarpDestinationRectangleEnabled);
            this.grpWarpDestinationRectangle.Location = new System.Drawing.Point(8, 14);
            this.grpWarpDestinationRectangle.Name = "grpWarpDestinationRectangle";
            this.grpWarpDestinationRectangle.Size = new System.Drawing.Size(225, 158);
            this.grpWarpDestinationRectangle.TabIndex = 1;
            this.grpWarpDestinationRectangle.TabStop = false;
            this.grpWarpDestinationRectangle.Text = " ";
            // 
            // rectWarpDestinationRectangle
            // 
            this.rectWarpDestinationRectangle.HideFitInImage = true;
            this.rectWarpDestinationRectangle.HideSelectedSpaceName = true;
            this.rectWarpDestinationRectangle.Location = new System.Drawing.Point(17, 23);
            this.rectWarpDestinationRectangle.Name = "rectWarpDestinationRectangle";
            this.rectWarpDestinationRectangle.ReadOnly = false;
            this.rectWarpDestinationRectangle.Size = new System.Drawing.Size(192, 129);
            this.rectWarpDestinationRectangle.TabIndex = 1;
            // 
            // chkWarpDestinationRectangleEnabled
            // 
            this.chkWarpDestinationRectangleEnabled.AutoSize = true;
            this.chkWarpDestinationRectangleEnabled.Location = new System.Drawing.Point(11, 0);
            this.chkWarpDestinationRectangleEnabled.Name = "chkWarpDestinationRectangleEnabled";
            this.mPropertyProvider.SetPath(this.chkWarpDestinationRectangleEnabled, "Corrector.DestinationRectangle");
            this.chkWarpDestinationRectangleEnabled.Size = new System.Drawing.Size(138, 17);
            this.chkWarpDestinationRectangleEnabled.TabIndex = 0;
            this.chkWarpDestinationRectangleEnabled.Text = "~Destination Rectangle";
            this.chkWarpDestinationRectangleEnabled.UseVisualStyleBackColor = true;
            // 
            // btnTrainCorrector2
            // 
            this.btnTrainCorrector2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnTrainCorrector2.Location = new System.Drawing.Point(238, 147);
            this.btnTrainCorrector2.Margin = new System.Windows.Forms.Padding(2);
            this.btnTrainCorrector2.Name = "btnTrainCorrector2";
            this.btnTrainCorrector2.Size = new System.Drawing.Size(234, 25);
            this.btnTrainCorrector2.TabIndex = 4;
            this.btnTrainCorrector2.Text = "~Train";
            this.btnTrainCorrector2.UseCompatibleTextRendering = true;
            this.btnTrainCorrector2.UseVisualStyleBackColor = false;
            // 
            // grpWarpImageProcessing
            // 
            this.grpWarpImageProcessing.Controls.Add(this.lblWarpRotation);
            this.grpWarpImageProcessing.Controls.Add(this.lblWarpScale);
            this.grpWarpImageProcessing.Controls.Add(this.numWarpScale);
            this.grpWarpImageProcessing.Controls.Add(this.btnWarpRotation);
            this.grpWarpImageProcessing.Controls.Add(this.numWarpRotation);
            this.grpWarpImageProcessing.Location = new System.Drawing.Point(240, 14);
            this.grpWarpImageProcessing.Name = "grpWarpImageProcessing";
            this.grpWarpImageProcessing.Size = new System.Drawing.Size(232, 125);
            this.grpWarpImageProcessing.TabIndex = 2;
            this.grpWarpImageProcessing.TabStop = false;
            this.grpWarpImageProcessing.Text = "~Image Processing";
            // 
            // lblWarpRotation
            // 
            this.lblWarpRotation.Location = new System.Drawing.Point(9, 72);
            this.lblWarpRotation.Name = "lblWarpRotation";
            this.lblWarpRotation.Size = new System.Drawing.Size(100, 13);
            this.lblWarpRotation.TabIndex = 0;
            this.lblWarpRotation.Text = "~Rotation:";
            // 
            // lblWarpScale
            // 
            this.lblWarpScale.Location = new System.Drawing.Point(9, 24);
            this.lblWarpScale.Name = "lblWarpScale";
            this.lblWarpScale.Size = new System.Drawing.Size(100, 13);
            this.lblWarpScale.TabIndex = 0;
            this.lblWarpScale.Text = "~Scale:";
            // 
            // numWarpScale
            // 
            this.numWarpScale.Increment = 0.1;
            this.numWarpScale.Location = new System.Drawing.Point(12, 38);
            this.numWarpScale.Minimum = 0;
            this.numWarpScale.MinimumInclusive = false;
            this.numWarpScale.Name = "numWarpScale";
            this.mPropertyProvider.SetPath(this.numWarpScale, "Corrector.CorrectedPixelScaling");
            this.numWarpScale.Size = new System.Drawing.Size(100, 20);
            this.numWarpScale.TabIndex = 0;
            this.numWarpScale.Value = 1E-16;
            // 
            // btnWarpRotation
            // 
            this.btnWarpRotation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnWarpRotation.Location = new System.Drawing.Point(114, 86);
            this.btnWarpRotation.Name = "btnWarpRotation";
            this.btnWarpRotation.Size = new System.Drawing.Size(28, 20);
            this.btnWarpRotation.TabIndex = 0;
            this.btnWarpRotation.UseVisualStyleBackColor = true;
            // 
            // numWarpRotation
            // 
            this.numWarpRotation.Location = new System.Drawing.Point(12, 86);
            this.numWarpRotation.Name = "numWarpRotation";
            this.mPropertyProvider.SetPath(this.numWarpRotation, "Corrector.CorrectedPixelRotation");
            this.numWarpRotation.Size = new System.Drawing.Size(100, 20);
            this.numWarpRotation.TabIndex = 0;
            // 
            // lblWarpMaxError
            // 
            this.lblWarpMaxError.AutoSize = true;
            this.lblWarpMaxError.Location = new System.Drawing.Point(8, 183);
            this.lblWarpMaxError.Name = "lblWarpMaxError";
            this.lblWarpMaxError.Size = new System.Drawing.Size(106, 13);
            this.lblWarpMaxError.TabIndex = 0;
            this.lblWarpMaxError.Text = "~Max Mapping Error:";
            // 
            // numWarpMaxError
            // 
            this.numWarpMaxError.Increment = 0.01;
            this.numWarpMaxError.Location = new System.Drawing.Point(143, 178);
            this.numWarpMaxError.Minimum = 0;
            this.numWarpMaxError.MinimumInclusive = false;
            this.numWarpMaxError.Name = "numWarpMaxError";
            this.mPropertyProvider.SetPath(this.numWarpMaxError, "Corrector.MaxErrorInPixels");
            this.numWarpMaxError.Size = new System.Drawing.Size(90, 20);
            this.numWarpMaxError.TabIndex = 0;
            this.numWarpMaxError.Value = 1E-16;
            // 
            // tpgRunParams
            // 
            this.tpgRunParams.Controls.Add(this.lblSpaceName);
            this.tpgRunParams.Controls.Add(this.grpUnfilledPixels);
            this.tpgRunParams.Controls.Add(this.lblSpaceToOutput);
            this.tpgRunParams.Controls.Add(this.cboSpaceToOutput);
            this.tpgRunParams.Controls.Add(this.txtSpaceName);
            this.tpgRunParams.Location = new System.Drawing.Point(4, 22);
            this.tpgRunParams.Name = "tpgRunParams";
            this.tpgRunParams.Size = new System.Drawing.Size(481, 325);
            this.tpgRunParams.TabIndex = 1;
            this.tpgRunParams.Text = "~Run Params";
            // 
            // lblSpaceName
            // 
            this.lblSpaceName.Location = new System.Drawing.Point(5, 22);
            this.lblSpaceName.Name = "lblSpaceName";
            this.lblSpaceName.Size = new System.Drawing.Size(258, 13);
            this.lblSpaceName.TabIndex = 0;
            this.lblSpaceName.Text = "~Corrected Space Name:";
            // 
            // grpUnfilledPixels
            // 
            this.grpUnfilledPixels.Controls.Add(this.lblUnfilledGreyPelValue);
            this.grpUnfilledPixels.Controls.Add(this.numUnfilledGreyPelValue);
            this.grpUnfilledPixels.Controls.Add(this.chkUnfilledPelValueEnabled);
            this.grpUnfilledPixels.Location = new System.Drawing.Point(8, 110);
            this.grpUnfilledPixels.Name = "grpUnfilledPixels";
            this.grpUnfilledPixels.Size = new System.Drawing.Size(464, 105);
            this.grpUnfilledPixels.TabIndex = 1;
            this.grpUnfilledPixels.TabStop = false;
            // 
            // lblUnfilledGreyPelValue
            // 
            this.lblUnfilledGreyPelValue.AutoSize = true;
            this.lblUnfilledGreyPelValue.Location = new System.Drawing.Point(8, 48);
            this.lblUnfilledGreyPelValue.Name = "lblUnfilledGreyPelValue";
            this.lblUnfilledGreyPelValue.Size = new System.Drawing.Size(97, 13);
            this.lblUnfilledGreyPelValue.TabIndex = 0;
            this.lblUnfilledGreyPelValue.Text = "~Greyscale Value: ";
            // 
            // numUnfilledGreyPelValue
            // 
            this.mElectricProvider.SetElectric(this.numUnfilledGreyPelValue, true);
            this.numUnfilledGreyPelValue.Location = new System.Drawing.Point(130, 46);
            this.numUnfilledGreyPelValue.Maximum = 65535;
            this.numUnfilledGreyPelValue.Minimum = 0;
            this.numUnfilledGreyPelValue.Name = "numUnfilledGreyPelValue";
            this.mPropertyProvider.SetPath(this.numUnfilledGreyPelValue, "RunParams.UnfilledPelValue");
            this.numUnfilledGreyPelValue.Size = new System.Drawing.Size(49, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numUnfilledGreyPelValue, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.numUnfilledGreyPelValue.TabIndex = 0;
            // 
            // chkUnfilledPelValueEnabled
            // 
            this.chkUnfilledPelValueEnabled.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkUnfilledPelValueEnabled, true);
            this.chkUnfilledPelValueEnabled.Location = new System.Drawing.Point(11, 19);
            this.chkUnfilledPelValueEnabled.Name = "chkUnfilledPelValueEnabled";
            this.mPropertyProvider.SetPath(this.chkUnfilledPelValueEnabled, "RunParams.UnfilledPelValueEnabled");
            this.chkUnfilledPelValueEnabled.Size = new System.Drawing.Size(141, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkUnfilledPelValueEnabled, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.chkUnfilledPelValueEnabled.TabIndex = 0;
            this.chkUnfilledPelValueEnabled.Text = "~Initialize Unfilled Pixels:";
            this.chkUnfilledPelValueEnabled.UseVisualStyleBackColor = true;
            // 
            // lblSpaceToOutput
            // 
            this.lblSpaceToOutput.Location = new System.Drawing.Point(5, 67);
            this.lblSpaceToOutput.Name = "lblSpaceToOutput";
            this.lblSpaceToOutput.Size = new System.Drawing.Size(268, 13);
            this.lblSpaceToOutput.TabIndex = 0;
            this.lblSpaceToOutput.Text = "~Space to Output:";
            // 
            // cboSpaceToOutput
            // 
            this.cboSpaceToOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboSpaceToOutput, true);
            this.cboSpaceToOutput.FormattingEnabled = true;
            this.cboSpaceToOutput.Location = new System.Drawing.Point(8, 83);
            this.cboSpaceToOutput.Name = "cboSpaceToOutput";
            this.mPropertyProvider.SetPath(this.cboSpaceToOutput, "RunParams.SpaceToOutput");
            this.cboSpaceToOutput.Size = new System.Drawing.Size(265, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboSpaceToOutput, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.cboSpaceToOutput.TabIndex = 0;
            // 
            // txtSpaceName
            // 
            this.mElectricProvider.SetElectric(this.txtSpaceName, true);
            this.txtSpaceName.Location = new System.Drawing.Point(8, 38);
            this.txtSpaceName.Name = "txtSpaceName";
            this.mPropertyProvider.SetPath(this.txtSpaceName, "RunParams.CorrectedSpaceName");
            this.txtSpaceName.Size = new System.Drawing.Size(265, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.txtSpaceName, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.txtSpaceName.TabIndex = 0;
            // 
            // tpgGraphics
            // 
            this.tpgGraphics.Controls.Add(this.grpTrainingGraphics);
            this.tpgGraphics.Controls.Add(this.grpLastRunGraphics);
            this.tpgGraphics.Controls.Add(this.grpInputGraphics);
            this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
            this.tpgGraphics.Name = "tpgGraphics";
            this.tpgGraphics.Size = new System.Drawing.Size(481, 325);
            this.tpgGraphics.TabIndex = 1;
            this.tpgGraphics.Text = "~Graphics";
            // 
            // grpTrainingGraphics
            // 
            this.grpTrainingGraphics.Controls.Add(this.chkTrainingImageMask);
            this.grpTrainingGraphics.Controls.Add(this.chkTrainingDestinationRectangle);
            this.grpTrainingGraphics.Controls.Add(this.chkTrainingCorrectedAxes);
            this.grpTrainingGraphics.Controls.Add(this.chkTrainingRawCorrectedAxes);
            this.grpTrainingGraphics.Controls.Add(this.chkTrainingUncorrectedAxes);
            this.grpTrainingGraphics.Location = new System.Drawing.Point(8, 14);
            this.grpTrainingGraphics.Name = "grpTrainingGraphics";
            this.grpTrainingGraphics.Size = new System.Drawing.Size(464, 97);
            this.grpTrainingGraphics.TabIndex = 0;
            this.grpTrainingGraphics.TabStop = false;
            this.grpTrainingGraphics.Text = "~Training (corrected graphics may not appear if the tool is not trained)";
            // 
            // chkTrainingImageMask
            // 
            this.chkTrainingImageMask.AutoSize = true;
            this.chkTrainingImageMask.Location = new System.Drawing.Point(240, 47);
            this.mPropertyProvider.SetMask(this.chkTrainingImageMask, 512);
            this.mPropertyProvider.SetMaskEnabled(this.chkTrainingImageMask, true);
            this.chkTrainingImageMask.Name = "chkTrainingImageMask";
            this.mPropertyProvider.SetPath(this.chkTrainingImageMask, "CurrentRecordEnable");
            this.chkTrainingImageMask.Size = new System.Drawing.Size(170, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkTrainingImageMask, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.chkTrainingImageMask.TabIndex = 0;
            this.chkTrainingImageMask.Text = "~Show Corrected Image Mask";
            this.chkTrainingImageMask.UseVisualStyleBackColor = true;
            // 
            // chkTrainingDestinationRectangle
            // 
            this.chkTrainingDestinationRectangle.AutoSize = true;
            this.chkTrainingDestinationRectangle.Location = new System.Drawing.Point(240, 24);
            this.mPropertyProvider.SetMask(this.chkTrainingDestinationRectangle, 256);
            this.mPropertyProvider.SetMaskEnabled(this.chkTrainingDestinationRectangle, true);
            this.chkTrainingDestinationRectangle.Name = "chkTrainingDestinationRectangle";
            this.mPropertyProvider.SetPath(this.chkTrainingDestinationRectangle, "CurrentRecordEnable");
            this.chkTrainingDestinationRectangle.Size = new System.Drawing.Size(168, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkTrainingDestinationRectangle, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.chkTrainingDestinationRectangle.TabIndex = 0;
            this.chkTrainingDestinationRectangle.Text = "~Show Destination Rectangle";
            this.chkTrainingDestinationRectangle.UseVisualStyleBackColor = true;
            // 
            // chkTrainingCorrectedAxes
            // 
            this.chkTrainingCorrectedAxes.AutoSize = true;
            this.chkTrainingCorrectedAxes.Location = new System.Drawing.Point(10, 70);
            this.mPropertyProvider.SetMask(this.chkTrainingCorrectedAxes, 32);
            this.mPropertyProvider.SetMaskEnabled(this.chkTrainingCorrectedAxes, true);
            this.chkTrainingCorrectedAxes.Name = "chkTrainingCorrectedAxes";
            this.mPropertyProvider.SetPath(this.chkTrainingCorrectedAxes, "CurrentRecordEnable");
            this.chkTrainingCorrectedAxes.Size = new System.Drawing.Size(135, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkTrainingCorrectedAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.chkTrainingCorrectedAxes.TabIndex = 0;
            this.chkTrainingCorrectedAxes.Text = "~Show Corrected Axes";
            this.chkTrainingCorrectedAxes.UseVisualStyleBackColor = true;
            // 
            // chkTrainingRawCorrectedAxes
            // 
            this.chkTrainingRawCorrectedAxes.AutoSize = true;
            this.chkTrainingRawCorrectedAxes.Location = new System.Drawing.Point(10, 47);
            this.mPropertyProvider.SetMask(this.chkTrainingRawCorrectedAxes, 64);
            this.mPropertyProvider.SetMaskEnabled(this.chkTrainingRawCorrectedAxes, true);
            this.chkTrainingRawCorrectedAxes.Name = "chkTrainingRawCorrectedAxes";
            this.mPropertyProvider.SetPath(this.chkTrainingRawCorrectedAxes, "CurrentRecordEnable");
            this.chkTrainingRawCorrectedAxes.Size = new System.Drawing.Size(160, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkTrainingRawCorrectedAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.chkTrainingRawCorrectedAxes.TabIndex = 0;
            this.chkTrainingRawCorrectedAxes.Text = "~Show Raw Corrected Axes";
            this.chkTrainingRawCorrectedAxes.UseVisualStyleBackColor = true;
            // 
            // chkTrainingUncorrectedAxes
            // 
            this.chkTrainingUncorrectedAxes.AutoSize = true;
            this.chkTrainingUncorrectedAxes.Location = new System.Drawing.Point(10, 24);
            this.mPropertyProvider.SetMask(this.chkTrainingUncorrectedAxes, 16);
            this.mPropertyProvider.SetMaskEnabled(this.chkTrainingUncorrectedAxes, true);
            this.chkTrainingUncorrectedAxes.Name = "chkTrainingUncorrectedAxes";
            this.mPropertyProvider.SetPath(this.chkTrainingUncorrectedAxes, "CurrentRecordEnable");
            this.chkTrainingUncorrectedAxes.Size = new System.Drawing.Size(148, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkTrainingUncorrectedAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.chkTrainingUncorrectedAxes.TabIndex = 0;
            this.chkTrainingUncorrectedAxes.Text = "~Show Uncorrected Axes";
            this.chkTrainingUncorrectedAxes.UseVisualStyleBackColor = true;
            // 
            // grpLastRunGraphics
            // 
            this.grpLastRunGraphics.Controls.Add(this.lblShowInputImg);
            this.grpLastRunGraphics.Controls.Add(this.radShowInputImage2);
            this.grpLastRunGraphics.Controls.Add(this.radShowInputImage1);
            this.grpLastRunGraphics.Controls.Add(this.radShowInputImage);
            this.grpLastRunGraphics.Controls.Add(this.chkLastRunDiagImageMask);
            this.grpLastRunGraphics.Controls.Add(this.chkLastRunDiagUncorrectedAxes);
            this.grpLastRunGraphics.Controls.Add(this.chkLastRunDiagCorrectedAxes);
            this.grpLastRunGraphics.Location = new System.Drawing.Point(8, 170);
            this.grpLastRunGraphics.Name = "grpLastRunGraphics";
            this.grpLastRunGraphics.Size = new System.Drawing.Size(464, 103);
            this.grpLastRunGraphics.TabIndex = 1;
            this.grpLastRunGraphics.TabStop = false;
            this.grpLastRunGraphics.Text = "~Diagnostics (re-run the tool to see the effect)";
            // 
            // lblShowInputImg
            // 
            this.lblShowInputImg.AutoSize = true;
            this.lblShowInputImg.Location = new System.Drawing.Point(7, 20);
            this.lblShowInputImg.Name = "lblShowInputImg";
            this.lblShowInputImg.Size = new System.Drawing.Size(103, 13);
            this.lblShowInputImg.TabIndex = 0;
            this.lblShowInputImg.Text = "~Show Input Image:";
            // 
            // radShowInputImage2
            // 
            this.radShowInputImage2.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage2, 3);
            this.mElectricProvider.SetElectric(this.radShowInputImage2, true);
            this.radShowInputImage2.Location = new System.Drawing.Point(387, 20);
            this.radShowInputImage2.Name = "radShowInputImage2";
            this.mPropertyProvider.SetPath(this.radShowInputImage2, "LastRunRecordDiagEnable");
            this.radShowInputImage2.Size = new System.Drawing.Size(58, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage2, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.radShowInputImage2.TabIndex = 0;
            this.radShowInputImage2.Text = "~None";
            this.radShowInputImage2.UseVisualStyleBackColor = true;
            // 
            // radShowInputImage1
            // 
            this.radShowInputImage1.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage1, 1);
            this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage1, 2);
            this.mElectricProvider.SetElectric(this.radShowInputImage1, true);
            this.radShowInputImage1.Location = new System.Drawing.Point(152, 20);
            this.radShowInputImage1.Name = "radShowInputImage1";
            this.mPropertyProvider.SetPath(this.radShowInputImage1, "LastRunRecordDiagEnable");
            this.radShowInputImage1.Size = new System.Drawing.Size(96, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage1, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.radShowInputImage1.TabIndex = 0;
            this.radShowInputImage1.Text = "~Without Copy";
            this.radShowInputImage1.UseVisualStyleBackColor = true;
            // 
            // radShowInputImage
            // 
            this.radShowInputImage.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage, 2);
            this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage, 1);
            this.mElectricProvider.SetElectric(this.radShowInputImage, true);
            this.radShowInputImage.Location = new System.Drawing.Point(280, 20);
            this.radShowInputImage.Name = "radShowInputImage";
            this.mPropertyProvider.SetPath(this.radShowInputImage, "LastRunRecordDiagEnable");
            this.radShowInputImage.Size = new System.Drawing.Size(81, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.radShowInputImage.TabIndex = 0;
            this.radShowInputImage.Text = "~With Copy";
            this.radShowInputImage.UseVisualStyleBackColor = true;
            // 
            // chkLastRunDiagImageMask
            // 
            this.chkLastRunDiagImageMask.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkLastRunDiagImageMask, true);
            this.chkLastRunDiagImageMask.Location = new System.Drawing.Point(10, 71);
            this.mPropertyProvider.SetMask(this.chkLastRunDiagImageMask, 4);
            this.mPropertyProvider.SetMaskEnabled(this.chkLastRunDiagImageMask, true);
            this.chkLastRunDiagImageMask.Name = "chkLastRunDiagImageMask";
            this.mPropertyProvider.SetPath(this.chkLastRunDiagImageMask, "LastRunRecordDiagEnable");
            this.chkLastRunDiagImageMask.Size = new System.Drawing.Size(156, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunDiagImageMask, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.chkLastRunDiagImageMask.TabIndex = 0;
            this.chkLastRunDiagImageMask.Text = "~Show Output Image Mask";
            this.chkLastRunDiagImageMask.UseVisualStyleBackColor = true;
            // 
            // chkLastRunDiagUncorrectedAxes
            // 
            this.chkLastRunDiagUncorrectedAxes.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkLastRunDiagUncorrectedAxes, true);
            this.chkLastRunDiagUncorrectedAxes.Location = new System.Drawing.Point(10, 48);
            this.mPropertyProvider.SetMask(this.chkLastRunDiagUncorrectedAxes, 8);
            this.mPropertyProvider.SetMaskEnabled(this.chkLastRunDiagUncorrectedAxes, true);
            this.chkLastRunDiagUncorrectedAxes.Name = "chkLastRunDiagUncorrectedAxes";
            this.mPropertyProvider.SetPath(this.chkLastRunDiagUncorrectedAxes, "LastRunRecordDiagEnable");
            this.chkLastRunDiagUncorrectedAxes.Size = new System.Drawing.Size(148, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunDiagUncorrectedAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.chkLastRunDiagUncorrectedAxes.TabIndex = 0;
            this.chkLastRunDiagUncorrectedAxes.Text = "~Show Uncorrected Axes";
            this.chkLastRunDiagUncorrectedAxes.UseVisualStyleBackColor = true;
            // 
            // chkLastRunDiagCorrectedAxes
            // 
            this.chkLastRunDiagCorrectedAxes.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkLastRunDiagCorrectedAxes, true);
            this.chkLastRunDiagCorrectedAxes.Location = new System.Drawing.Point(240, 48);
            this.mPropertyProvider.SetMask(this.chkLastRunDiagCorrectedAxes, 16);
            this.mPropertyProvider.SetMaskEnabled(this.chkLastRunDiagCorrectedAxes, true);
            this.chkLastRunDiagCorrectedAxes.Name = "chkLastRunDiagCorrectedAxes";
            this.mPropertyProvider.SetPath(this.chkLastRunDiagCorrectedAxes, "LastRunRecordDiagEnable");
            this.chkLastRunDiagCorrectedAxes.Size = new System.Drawing.Size(135, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunDiagCorrectedAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.chkLastRunDiagCorrectedAxes.TabIndex = 0;
            this.chkLastRunDiagCorrectedAxes.Text = "~Show Corrected Axes";
            this.chkLastRunDiagCorrectedAxes.UseVisualStyleBackColor = true;
            // 
            // grpInputGraphics
            // 
            this.grpInputGraphics.Controls.Add(this.chkCurrentCorrectedAxes);
            this.grpInputGraphics.Controls.Add(this.chkCurrentUncorrectedAxes);
            this.grpInputGraphics.Location = new System.Drawing.Point(8, 114);
            this.grpInputGraphics.Name = "grpInputGraphics";
            this.grpInputGraphics.Size = new System.Drawing.Size(464, 53);
            this.grpInputGraphics.TabIndex = 2;
            this.grpInputGraphics.TabStop = false;
            this.grpInputGraphics.Text = "~Inputs (corrected axes will not appear if the tool is not trained)";
            // 
            // chkCurrentCorrectedAxes
            // 
            this.chkCurrentCorrectedAxes.AutoSize = true;
            this.chkCurrentCorrectedAxes.Location = new System.Drawing.Point(240, 24);
            this.mPropertyProvider.SetMask(this.chkCurrentCorrectedAxes, 4);
            this.mPropertyProvider.SetMaskEnabled(this.chkCurrentCorrectedAxes, true);
            this.chkCurrentCorrectedAxes.Name = "chkCurrentCorrectedAxes";
            this.mPropertyProvider.SetPath(this.chkCurrentCorrectedAxes, "CurrentRecordEnable");
            this.chkCurrentCorrectedAxes.Size = new System.Drawing.Size(135, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkCurrentCorrectedAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.chkCurrentCorrectedAxes.TabIndex = 0;
            this.chkCurrentCorrectedAxes.Text = "~Show Corrected Axes";
            this.chkCurrentCorrectedAxes.UseVisualStyleBackColor = true;
            // 
            // chkCurrentUncorrectedAxes
            // 
            this.chkCurrentUncorrectedAxes.AutoSize = true;
            this.chkCurrentUncorrectedAxes.Location = new System.Drawing.Point(10, 24);
            this.mPropertyProvider.SetMask(this.chkCurrentUncorrectedAxes, 2);
            this.mPropertyProvider.SetMaskEnabled(this.chkCurrentUncorrectedAxes, true);
            this.chkCurrentUncorrectedAxes.Name = "chkCurrentUncorrectedAxes";
            this.mPropertyProvider.SetPath(this.chkCurrentUncorrectedAxes, "CurrentRecordEnable");
            this.chkCurrentUncorrectedAxes.Size = new System.Drawing.Size(148, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkCurrentUncorrectedAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.chkCurrentUncorrectedAxes.TabIndex = 0;
            this.chkCurrentUncorrectedAxes.Text = "~Show Uncorrected Axes";
            this.chkCurrentUncorrectedAxes.UseVisualStyleBackColor = true;
            // 
            // btnGrabCalibrationImage
            // 
            this.btnGrabCalibrationImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnGrabCalibrationImage.Location = new System.Drawing.Point(238, 181);
            this.btnGrabCalibrationImage.Margin = new System.Windows.Forms.Padding(2);
            this.btnGrabCalibrationImage.Name = "btnGrabCalibrationImage";
            this.btnGrabCalibrationImage.Size = new System.Drawing.Size(234, 25);
            this.btnGrabCalibrationImage.TabIndex = 0;
            this.btnGrabCalibrationImage.Text = "~Grab Calibration Image";
            this.btnGrabCalibrationImage.UseCompatibleTextRendering = true;
            this.btnGrabCalibrationImage.UseVisualStyleBackColor = false;
            // 
            // btnTrainCorrector
            // 
            this.btnTrainCorrector.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnTrainCorrector.Location = new System.Drawing.Point(237, 23);
            this.btnTrainCorrector.Margin = new System.Windows.Forms.Padding(2);
            this.btnTrainCorrector.Name = "btnTrainCorrector";
            this.btnTrainCorrector.Size = new System.Drawing.Size(223, 25);
            this.btnTrainCorrector.TabIndex = 2;
            this.btnTrainCorrector.Text = "~Train";
            this.btnTrainCorrector.UseCompatibleTextRendering = true;
            this.btnTrainCorrector.UseVisualStyleBackColor = false;
            // 
            // btnGrabTrainingImage
            // 
            this.btnGrabTrainingImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnGrabTrainingImage.Location = new System.Drawing.Point(7, 23);
            this.btnGrabTrainingImage.Margin = new System.Windows.Forms.Padding(2);
            this.btnGrabTrainingImage.Name = "btnGrabTrainingImage";
            this.btnGrabTrainingImage.Size = new System.Drawing.Size(223, 25);
            this.btnGrabTrainingImage.TabIndex = 3;
            this.btnGrabTrainingImage.Text = "~Grab Training Image";
            this.btnGrabTrainingImage.UseCompatibleTextRendering = true;
            this.btnGrabTrainingImage.UseVisualStyleBackColor = false;
            // 
            // grpTraining
            // 
            this.grpTraining.Controls.Add(this.btnGrabTrainingImage);
            this.grpTraining.Controls.Add(this.btnTrainCorrector);
            this.grpTraining.Location = new System.Drawing.Point(4, 3);
            this.grpTraining.Name = "grpTraining";
            this.grpTraining.Size = new System.Drawing.Size(473, 67);
            this.grpTraining.TabIndex = 4;
            this.grpTraining.TabStop = false;
            this.grpTraining.Text = "~Training";
            // 
            // gbCorrectionTranslation
            // 
            this.gbCorrectionTranslation.Controls.Add(this.lblOriginX);
            this.gbCorrectionTranslation.Controls.Add(this.cboOriginSpace);
            this.gbCorrectionTranslation.Controls.Add(this.lblOriginY);
            this.gbCorrectionTranslation.Controls.Add(this.lblOriginSpace);
            this.gbCorrectionTranslation.Controls.Add(this.numOriginY);
            this.gbCorrectionTranslation.Controls.Add(this.numOriginX);
            this.gbCorrectionTranslation.Location = new System.Drawing.Point(5, 19);
            this.gbCorrectionTranslation.Name = "gbCorrectionTranslation";
            this.gbCorrectionTranslation.Size = new System.Drawing.Size(462, 67);
            this.gbCorrectionTranslation.TabIndex = 1;
            this.gbCorrectionTranslation.TabStop = false;
            this.gbCorrectionTranslation.Text = "~Translation";
            // 
            // gbCorrectionRotation
            // 
            this.gbCorrectionRotation.Controls.Add(this.lblOriginRotation);
            this.gbCorrectionRotation.Controls.Add(this.cboOriginRotationSpace);
            this.gbCorrectionRotation.Controls.Add(this.lblOriginRotationSpace);
            this.gbCorrectionRotation.Controls.Add(this.numOriginRotation);
            this.gbCorrectionRotation.Controls.Add(this.btnOriginRotation);
            this.gbCorrectionRotation.Location = new System.Drawing.Point(5, 88);
            this.gbCorrectionRotation.Name = "gbCorrectionRotation";
            this.gbCorrectionRotation.Size = new System.Drawing.Size(462, 63);
            this.gbCorrectionRotation.TabIndex = 2;
            this.gbCorrectionRotation.TabStop = false;
            this.gbCorrectionRotation.Text = "~Rotation";
            // 
            // CogCalibImageCorrectorEditV2
            // 
            this.Name = "CogCalibImageCorrectorEditV2";
            this.Size = new System.Drawing.Size(748, 449);
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpgSettings.ResumeLayout(false);
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            this.grpOrigin.ResumeLayout(false);
            this.grpOrigin.PerformLayout();
            this.tpgCorrecting.ResumeLayout(false);
            this.pnlCorrecting.ResumeLayout(false);
            this.pnlCorrecting.PerformLayout();
            this.grpWarpDestinationRectangle.ResumeLayout(false);
            this.grpWarpDestinationRectangle.PerformLayout();
            this.grpWarpImageProcessing.ResumeLayout(false);
            this.tpgRunParams.ResumeLayout(false);
            this.tpgRunParams.PerformLayout();
            this.grpUnfilledPixels.ResumeLayout(false);
            this.grpUnfilledPixels.PerformLayout();
            this.tpgGraphics.ResumeLayout(false);
            this.grpTrainingGraphics.ResumeLayout(false);
            this.grpTrainingGraphics.PerformLayout();
            this.grpLastRunGraphics.ResumeLayout(false);
            this.grpLastRunGraphics.PerformLayout();
            this.grpInputGraphics.ResumeLayout(false);
            this.grpInputGraphics.PerformLayout();
            this.grpTraining.ResumeLayout(false);
            this.gbCorrectionTranslation.ResumeLayout(false);
            this.gbCorrectionRotation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Adapts the nullable destination rectangle to the checkbox's bool. A present rectangle
        /// shows as checked; checking creates a new rectangle and unchecking returns null.
        /// </summary>
        private class CogWarpDestinationRectangleToBoolConverter : ICogControlValueAdapter, ICogControlValueConverter
        {
            public object Convert(object rawValue)
            {
                // For example, a non-null rectangle gives true and null gives false.
                return rawValue != null;
            }

            public object ConvertBack(object cookedValue)
            {
                // object.Equals compares the boxed bool by value. A null or false value takes the
                // else branch.
                if (object.Equals(cookedValue, true))
                {
                    // Each check creates a fresh rectangle, so any earlier rectangle's settings
                    // are not restored.
                    var p = new CogRectangle();
                    p.Interactive = true;
                    // All degrees of freedom are enabled, so the new rectangle can be moved and
                    // resized interactively.
                    p.GraphicDOFEnableBase = CogGraphicDOFConstants.All;
                    return p;
                }
                else
                {
                    // Returning null clears the destination rectangle on the bound path.
                    return (object)null;
                }
            }

            /// <summary>
            /// The type on the subject side of the binding.
            /// </summary>
            public Type UnadaptedType
            {
                get { return typeof(CogRectangle); }
            }

            /// <summary>
            /// The type on the control side, the checkbox's checked state.
            /// </summary>
            public Type AdaptedType
            {
                get { return typeof(bool); }
            }
        }
	}
}
