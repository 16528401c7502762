/*
 * A Windows Forms editor for a CogCopyRegionTool that binds its widgets to the tool's RunParams
 * and image properties and keeps labels, inputs, group boxes and buttons enabled or disabled as
 * the tool's fill, alignment and in-use state change. The constructor builds the layout, then
 * registers a series of gates; each gate watches one property path on the subject and fires a
 * handler that recomputes the state of some controls. Every registration also calls its handler
 * once at once, so the initial state matches the current values before any change event arrives.
 * All gates are kept in mGates, so that InitializeFromSubject can point them at a new tool and
 * Dispose can release them. The two fit-in buttons set an alignment point to the centre of the
 * input or destination image.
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
using Cognex.VisionPro.ImageProcessing.Implementation.Resources;

namespace Cognex.VisionPro.ImageProcessing
{
	/// <summary>
	/// Cog Copy Region edit v2
	/// </summary>
	[ToolboxItem(true)]
	[ToolboxBitmapAttribute(typeof(CogCopyRegionEditV2))]
	public class CogCopyRegionEditV2 : CogToolEditControlBaseV2
	{
		/// <summary>
		/// Order matters: InitializeComponent must run first because every later step reaches
		/// controls it creates. The gates are created with whatever Subject is at construction, so
		/// their handlers fall back to their defaults until InitializeFromSubject retargets them.
		/// LocalizeStrings runs last and overwrites the "~" placeholder texts set by the layout.
		/// </summary>
		public CogCopyRegionEditV2()
		{
			InitializeComponent();

			InitializeRadFillRegion1();
			// These labels are enabled only while RunParams.FillRegion is true; with no tool they
			// stay enabled.
			RegisterFillRegionLabels(
				lblFillRegionValue,
				lblSettingsInside,
				lblFillRegionPlane0Value,
				lblFillRegionPlane1Value,
				lblFillRegionPlane2Value,
				lblDefaultOutputImageType);
			// These inputs, unlike the labels above, are force-disabled when there is no tool as
			// well as when FillRegion is false. The output image type combo is also in this set.
			RegisterFillRegionDependants(
				numFillRegionValue,
				numFillRegionPlane0Value,
				numFillRegionPlane1Value,
				numFillRegionPlane2Value,
				cboDefaultOutputImageType);
			// The bounding-box registrations below mirror the fill-region ones: the same label and
			// input rules apply, driven by RunParams.FillBoundingBox instead.
			InitializeCboDefaultOutputImageType();
			InitializeRadFillBoundingBox();
			RegisterFillBoundingBoxLabels(
				lblFillBoundingBoxValue,
				lblSettingsOutside,
				lblFillBoundingBoxPlane0Value,
				lblFillBoundingBoxPlane1Value,
				lblFillBoundingBoxPlane2Value);
			RegisterFillBoundingBoxDependants(
				numFillBoundingBoxValue,
				numFillBoundingBoxPlane0Value,
				numFillBoundingBoxPlane1Value,
				numFillBoundingBoxPlane2Value);
			InitializeCboRegionMode();
			InitializeCtrlToolRegion1();
			// Both alignment group boxes follow RunParams.ImageAlignmentEnabled and are disabled
			// when there is no tool.
			RegisterImageAlignmentGroupBoxes(
				grpInputImageAlignment,
				grpDestinationImageAlignment);
			InitializeBtnFitInInputImage();
			InitializeBtnFitInDestinationImage();

			LocalizeStrings();
		}

		/// <summary>
		/// <see cref="CogToolEditControlBaseV2.Subject"/>.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new CogCopyRegionTool Subject
		{
			get
			{
				// The as cast gives null when the base holds no subject or a subject of another
				// type, and every null check in this class depends on that.
				return base.GetSubject() as CogCopyRegionTool;
			}
			set
			{
				base.SetSubject(value);
			}
		}

		/// <summary>
		/// <see cref="CogToolEditControlBaseV2.InitializeFromSubject"/>.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
			// The gates were created with the subject known at that moment, so each one is handed
			// the new tool here, or it would keep watching the old one. The region editor is
			// retargeted the same way.
			foreach (ICogGate g in mGates)
				g.Subject = Subject;
			ctrlToolRegion1.Subject = Subject;
		}

		/// <summary>
		/// <see cref="CogToolEditControlBaseV2.SubjectInUseChanged"/>.
		/// </summary>
		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
			// mSubjectInUseChangedDelegate holds the handlers of both fit-in buttons, so raising
			// it here re-evaluates them right away when the tool goes in or out of use. The -1
			// argument matches the argument every handler in this class gets on its first call.
			if (mSubjectInUseChangedDelegate != null)
				mSubjectInUseChangedDelegate(this, new CogChangedEventArgs(-1));
		}

		/// <summary>
		/// <see cref="CogToolEditControlBase.OnHelpClick"/>.
		/// </summary>
		protected override void OnHelpClick()
		{
			ShowBrowsigatorHelp("CogCopyRegionEditV2", CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkBrowsigatorCogCopyRegionEditV2"), "ControlReference.chm", "Cognex.CopyRegion.html");
		}

		/// <summary>
		/// Initializes the mRadFillRegion1 Radio.
		/// </summary>
		private void InitializeRadFillRegion1()
		{
			// With the inverting converter, radFillRegion ("Copy input image pixels") is checked
			// when FillRegion is false. radFillRegion1 is bound to the same path in bool mode
			// without a converter, so the two radios act as one true/false choice.
			mPropertyProvider.SetControlValueConverter(radFillRegion, new CogInvertBoolConverter());
		}

		/// <summary>
		/// Registers the fill region label(s) for updates.
		/// </summary>
		private void RegisterFillRegionLabels(params Label[] labels)
		{
			// The handler ignores its sender and arguments and reads RunParams each time it runs,
			// so it always reflects the current tool rather than the one present at registration.
			CogChangedEventHandler h = delegate(object c, CogChangedEventArgs e)
			{
				foreach (Label l in labels)
					l.Enabled = RunParams != null ? RunParams.FillRegion : true;
			};
			ICogGate g = CreateGate("RunParams.FillRegion");
			g.Changed += h;
			// The first call sets the labels at once; without it they would keep their layout
			// state until FillRegion changed.
			h(g, new CogChangedEventArgs(-1));
		}

		/// <summary>
		/// Registers the fill region dependant(s) for updates.
		/// </summary>
		private void RegisterFillRegionDependants(params Control[] controls)
		{
			CogChangedEventHandler h = delegate(object c, CogChangedEventArgs e)
			{
				foreach (Control ctrl in controls)
					mPropertyProvider.SetForceDisabled(ctrl, RunParams != null ? !RunParams.FillRegion : true);
			};
			ICogGate g = CreateGate("RunParams.FillRegion");
			g.Changed += h;
			h(g, new CogChangedEventArgs(-1));
		}

		/// <summary>
		/// Initializes the mCboDefaultOutputImageType ComboBox.
		/// </summary>
		private void InitializeCboDefaultOutputImageType()
		{
			// Each of the nine output type constants maps to its localized display text, and the
			// table is kept on the combo's Tag. The layout sets MaxDropDownItems to 9, so all
			// entries show without scrolling.
			Hashtable h = new Hashtable();
			h[CogCopyRegionOutputImageTypeConstants.SameAsInput] = LocalizeString("RkCopyRegion1078");
			h[CogCopyRegionOutputImageTypeConstants.Gray8] = LocalizeString("RkCopyRegionGrey8");
			h[CogCopyRegionOutputImageTypeConstants.Gray10] = LocalizeString("RkCopyRegionGrey10");
			h[CogCopyRegionOutputImageTypeConstants.Gray12] = LocalizeString("RkCopyRegionGrey12");
			h[CogCopyRegionOutputImageTypeConstants.Gray14] = LocalizeString("RkCopyRegionGrey14");
			h[CogCopyRegionOutputImageTypeConstants.Gray16] = LocalizeString("RkCopyRegionGrey16");
			h[CogCopyRegionOutputImageTypeConstants.Color] = LocalizeString("RkImageConvRGB");
			h[CogCopyRegionOutputImageTypeConstants.Byte3] = LocalizeString("RkImageConvHSI");
			h[CogCopyRegionOutputImageTypeConstants.Range16] = LocalizeString("RkCopyRegionRange16");
			cboDefaultOutputImageType.Tag = h;
		}

		/// <summary>
		/// Initializes the mRadFillBoundingBox1 Radio.
		/// </summary>
		private void InitializeRadFillBoundingBox()
		{
			// Same inverted binding as the fill-region radios: radFillBoundingBox ("Do not write
			// pixels") is checked when FillBoundingBox is false, and radFillBoundingBox1 when it
			// is true.
			mPropertyProvider.SetControlValueConverter(radFillBoundingBox, new CogInvertBoolConverter());
		}

		/// <summary>
		/// Registers the fill bounding box label(s) for updates.
		/// </summary>
		private void RegisterFillBoundingBoxLabels(params Label[] labels)
		{
			CogChangedEventHandler h = delegate(object c, CogChangedEventArgs e)
			{
				foreach (Label l in labels)
					l.Enabled = RunParams != null ? RunParams.FillBoundingBox : true;
			};
			ICogGate g = CreateGate("RunParams.FillBoundingBox");
			g.Changed += h;
			h(g, new CogChangedEventArgs(-1));
		}

		/// <summary>
		/// Registers the fill bounding box dependant(s) for updates.
		/// </summary>
		private void RegisterFillBoundingBoxDependants(params Control[] controls)
		{
			CogChangedEventHandler h = delegate(object c, CogChangedEventArgs e)
			{
				foreach (Control ctrl in controls)
					mPropertyProvider.SetForceDisabled(ctrl, RunParams != null ? !RunParams.FillBoundingBox : true);
			};
			ICogGate g = CreateGate("RunParams.FillBoundingBox");
			g.Changed += h;
			h(g, new CogChangedEventArgs(-1));
		}

		/// <summary>
		/// Initializes the mCboRegionMode Cbo.
		/// </summary>
		private void InitializeCboRegionMode()
		{
			// Only the two region modes are offered, each mapped to localized text on the combo's
			// Tag.
			Hashtable h = new Hashtable();
			h[CogRegionModeConstants.BoundingBox] = LocalizeString("RkCopyRegion1036");
			h[CogRegionModeConstants.Pixels] = LocalizeString("RkCopyRegion1037");
			cboRegionMode.Tag = h;
		}

		/// <summary>
		/// Initializes the mCtrlToolRegion1 Ctrl.
		/// </summary>
		private void InitializeCtrlToolRegion1()
		{
			AssertSafe();
			RegisterComponent(ctrlToolRegion1);
			// The subject is set here as well as in InitializeFromSubject, so the region editor
			// starts with the same tool as the gates.
			ctrlToolRegion1.Subject = Subject;
			CogChangedEventHandler h = delegate(object c, CogChangedEventArgs e)
			{
				AssertSafe();
				// The region editor shows the tool's input image, and gets null when there is no
				// tool.
				ctrlToolRegion1.Image = Subject != null ? Subject.InputImage : null;
			};
			ICogGate g = CreateGate("InputImage");
			g.Changed += h;
			// Unlike the other registrations this passes the control itself as the sender, which
			// makes no difference because the handler never reads it.
			h(this, new CogChangedEventArgs(-1));
		}

		/// <summary>
		/// Registers the image alignment group box(es) for updates.
		/// </summary>
		private void RegisterImageAlignmentGroupBoxes(params GroupBox[] groupBoxes)
		{
			CogChangedEventHandler h = delegate(object c, CogChangedEventArgs e)
			{
				AssertSafe();
				foreach (GroupBox grp in groupBoxes)
					grp.Enabled = RunParams != null ? RunParams.ImageAlignmentEnabled : false;
			};
			ICogGate g = CreateGate("RunParams.ImageAlignmentEnabled");
			g.Changed += h;
			h(g, new CogChangedEventArgs(-1));
		}

		/// <summary>
		/// Initializes a given Fit In Image button.
		/// </summary>
		private void InitializeBtnFitInImage(Button btnFitInImage, string imagePath)
		{
			// The gate is created before the handler because the handler's closure reads
			// gate.ValueProxy to fetch the watched image.
			ICogGate gate = CreateGate(imagePath);
			CogChangedEventHandler h = delegate(object c, CogChangedEventArgs e)
			{
				// While the tool is in use the button is disabled whatever image is present, and
				// the image is not read at all.
				if (SubjectInUse)
				{
					btnFitInImage.Enabled = false;
					return;
				}

				// The image is read only when the proxy exists and is connected; otherwise the
				// button treats it as missing.
				ICogImage img = gate.ValueProxy != null && gate.ValueProxy.IsConnected ? (ICogImage)gate.ValueProxy.Value : null;
				// A 640 by 480 image enables the button, while a null image or one with zero width
				// or height, e.g. 0 by 480, disables it, so a click never centres on an empty
				// image.
				btnFitInImage.Enabled = img != null && img.Width > 0 && img.Height > 0;
			};
			gate.Changed += h;
			// The same handler is also added to the in-use delegate, so both the image gate and
			// in-use changes re-evaluate this button.
			mSubjectInUseChangedDelegate += h;
			h(gate, new CogChangedEventArgs(-1));
		}

		/// <summary>
		/// Initializes the mBtnFitInInputImage Button.
		/// </summary>
		private void InitializeBtnFitInInputImage()
		{
			InitializeBtnFitInImage(btnFitInInputImage, "InputImage");
			btnFitInInputImage.Click += new EventHandler(btnFitInInputImage_Click);
		}

		/// <summary>
		/// Invoked when the mBtnFitInInputImage Button is clicked.
		/// </summary>
		private void btnFitInInputImage_Click(object sender, EventArgs e)
		{
			AssertSafe();
			if (RunParams != null && InputImage != null)
			{
				// The centre is width and height halved as doubles: 640 by 480 gives (320.0,
				// 240.0), and an odd width of 641 keeps the half pixel as 320.5.
				RunParams.InputImageAlignmentX = InputImage.Width / 2.0;
				RunParams.InputImageAlignmentY = InputImage.Height / 2.0;
			}
			// When the electric provider is active, its delegate is executed after the point has
			// been written, and this runs even if there was no tool or image.
			if (mPropertyProvider.ElectricProvider.Active)
				mPropertyProvider.ExecuteElectricDelegate();
		}

		/// <summary>
		/// Initializes the mBtnFitInDestinationImage Button.
		/// </summary>
		private void InitializeBtnFitInDestinationImage()
		{
			InitializeBtnFitInImage(btnFitInDestinationImage, "DestinationImage");
			btnFitInDestinationImage.Click += new EventHandler(btnFitInDestinationImage_Click);
		}

		/// <summary>
		/// Invoked when the mBtnFitInDestinationImage Button is clicked.
		/// </summary>
		private void btnFitInDestinationImage_Click(object sender, EventArgs e)
		{
			AssertSafe();
			if (RunParams != null && DestinationImage != null)
			{
				// Same centring as the input button, applied to the destination image, e.g. 1024
				// by 768 gives (512.0, 384.0).
				RunParams.DestinationImageAlignmentX = DestinationImage.Width / 2.0;
				RunParams.DestinationImageAlignmentY = DestinationImage.Height / 2.0;
			}
			if (mPropertyProvider.ElectricProvider.Active)
				mPropertyProvider.ExecuteElectricDelegate();
		}

		/// <summary>
		/// Localizes a string.
		/// </summary>
		private static string LocalizeString(string key)
		{
			// Every key in this control is looked up against CogControlsResourceKeys.
			return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
		}

		/// <summary>
		/// Localize the strings in this control.
		/// </summary>
		private void LocalizeStrings()
		{
			// Some keys are shared: both X labels use one key and both Y labels another, and the
			// inside and outside groups reuse the same plane and value label keys.
			tpgSettings.Text = LocalizeString("RkIPOneImage1001");
			tpgRegion.Text = LocalizeString("RkImageConvRegion");
			tpgAlignment.Text = LocalizeString("RkIPTwoImageBaseAlignment");
			tpgGraphics.Text = LocalizeString("Rk1002");

			chkImageAlignmentEnabled.Text = LocalizeString("RkIPTwoImageBase1031");
			grpInputImageAlignment.Text = LocalizeString("RkCopyRegion1009");
			lblInputImageAlignmentX.Text = LocalizeString("RkIPOneImage1073");
			lblInputImageAlignmentY.Text = LocalizeString("RkIPOneImage1075");
			btnFitInInputImage.Text = LocalizeString("RkCopyRegion1010");
			grpDestinationImageAlignment.Text = LocalizeString("RkCopyRegion1005");
			lblDestinationImageAlignmentX.Text = LocalizeString("RkIPOneImage1073");
			lblDestinationImageAlignmentY.Text = LocalizeString("RkIPOneImage1075");
			btnFitInDestinationImage.Text = LocalizeString("RkCopyRegion1006");
			lblImageAlignmentNote.Text = LocalizeString("RkCopyRegion1014");

			grpResultGraphics.Text = LocalizeString("Rk1003");
			chkLastRunRecordEnable.Text = LocalizeString("RkAffineTransform1012");
			chkLastRunRecordEnable1.Text = LocalizeString("RkCopyRegion1018");
			grpDiagnosticGraphics.Text = LocalizeString("Rk1018");
			chkLastRunRecordDiagEnable.Text = LocalizeString("RkCopyRegion1021");
			radShowInputImage.Text = LocalizeString("Rk1020");
			radShowInputImage1.Text = LocalizeString("Rk1022");
			radShowInputImage2.Text = LocalizeString("Rk1024");
			chkLastRunRecordDiagEnable1.Text = LocalizeString("RkCopyRegion1025");
			lblShowInputImg.Text = LocalizeString("Rk1028");

			grpOutsideRegion.Text = LocalizeString("RkCopyRegion1027");
			radFillBoundingBox.Text = LocalizeString("RkCopyRegion1028");
			radFillBoundingBox1.Text = LocalizeString("RkCopyRegion1029");
			lblFillBoundingBoxValue.Text = LocalizeString("RkCopyRegion1030");
			lblFillBoundingBoxPlane0Value.Text = LocalizeString("RkCopyRegion1071");
			lblFillBoundingBoxPlane1Value.Text = LocalizeString("RkCopyRegion1073");
			lblFillBoundingBoxPlane2Value.Text = LocalizeString("RkCopyRegion1075");
			lblDefaultOutputImageType.Text = LocalizeString("RkCopyRegion1077");

			grpInsideRegion.Text = LocalizeString("RkCopyRegion1031");
			lblFillRegionValue.Text = LocalizeString("RkCopyRegion1030");
			lblFillRegionPlane0Value.Text = LocalizeString("RkCopyRegion1071");
			lblFillRegionPlane1Value.Text = LocalizeString("RkCopyRegion1073");
			lblFillRegionPlane2Value.Text = LocalizeString("RkCopyRegion1075");
			radFillRegion.Text = LocalizeString("RkCopyRegion1034");
			radFillRegion1.Text = LocalizeString("RkCopyRegion1029");
			lblRegionMode.Text = LocalizeString("RkCopyRegion1035");
			lblSettingsInside.Text = LocalizeString("RkCopyRegion1082");
			lblSettingsOutside.Text = LocalizeString("RkCopyRegion1082");


			// Each label and its input get the same tooltip key, so hovering over either one shows
			// the same text.
			mToolTips.SetToolTip(grpResultGraphics, LocalizeString("RkAffineTransform1011"));
			mToolTips.SetToolTip(grpDiagnosticGraphics, LocalizeString("RkCopyRegion1020"));

			mToolTips.SetToolTip(chkImageAlignmentEnabled, LocalizeString("RkCopyRegion1050"));
			mToolTips.SetToolTip(lblInputImageAlignmentX, LocalizeString("RkCopyRegion1048"));
			mToolTips.SetToolTip(numInputImageAlignmentX, LocalizeString("RkCopyRegion1048"));
			mToolTips.SetToolTip(lblInputImageAlignmentY, LocalizeString("RkCopyRegion1049"));
			mToolTips.SetToolTip(numInputImageAlignmentY, LocalizeString("RkCopyRegion1049"));
			mToolTips.SetToolTip(btnFitInInputImage, LocalizeString("RkCopyRegion1044"));
			mToolTips.SetToolTip(lblDestinationImageAlignmentX, LocalizeString("RkCopyRegion1046"));
			mToolTips.SetToolTip(numDestinationImageAlignmentX, LocalizeString("RkCopyRegion1046"));
			mToolTips.SetToolTip(lblDestinationImageAlignmentY, LocalizeString("RkCopyRegion1047"));
			mToolTips.SetToolTip(numDestinationImageAlignmentY, LocalizeString("RkCopyRegion1047"));
			mToolTips.SetToolTip(btnFitInDestinationImage, LocalizeString("RkCopyRegion1045"));

			mToolTips.SetToolTip(chkLastRunRecordEnable, LocalizeString("RkAffineTransform1023"));
			mToolTips.SetToolTip(chkLastRunRecordEnable1, LocalizeString("RkCopyRegion1052"));

			mToolTips.SetToolTip(chkLastRunRecordDiagEnable, LocalizeString("RkCopyRegion1053"));
			mToolTips.SetToolTip(lblShowInputImg, LocalizeString("RkIPOneImage1307"));
			mToolTips.SetToolTip(radShowInputImage, LocalizeString("RkAffineTransform1035"));
			mToolTips.SetToolTip(radShowInputImage1, LocalizeString("RkAffineTransform1036"));
			mToolTips.SetToolTip(radShowInputImage2, LocalizeString("RkAffineTransform1037"));
			mToolTips.SetToolTip(chkLastRunRecordDiagEnable1, LocalizeString("RkCopyRegion1057"));

			mToolTips.SetToolTip(radFillBoundingBox, LocalizeString("RkCopyRegion1058"));
			mToolTips.SetToolTip(radFillBoundingBox1, LocalizeString("RkCopyRegion1059"));
			mToolTips.SetToolTip(lblFillBoundingBoxValue, LocalizeString("RkCopyRegion1060"));
			mToolTips.SetToolTip(numFillBoundingBoxValue, LocalizeString("RkCopyRegion1060"));
			mToolTips.SetToolTip(lblFillBoundingBoxPlane0Value, LocalizeString("RkCopyRegion1072"));
			mToolTips.SetToolTip(numFillBoundingBoxPlane0Value, LocalizeString("RkCopyRegion1072"));
			mToolTips.SetToolTip(lblFillBoundingBoxPlane1Value, LocalizeString("RkCopyRegion1074"));
			mToolTips.SetToolTip(numFillBoundingBoxPlane1Value, LocalizeString("RkCopyRegion1074"));
			mToolTips.SetToolTip(lblFillBoundingBoxPlane2Value, LocalizeString("RkCopyRegion1076"));
			mToolTips.SetToolTip(numFillBoundingBoxPlane2Value, LocalizeString("RkCopyRegion1076"));
			mToolTips.SetToolTip(lblFillRegionValue, LocalizeString("RkCopyRegion1061"));
			mToolTips.SetToolTip(numFillRegionValue, LocalizeString("RkCopyRegion1061"));
			mToolTips.SetToolTip(lblFillRegionPlane0Value, LocalizeString("RkCopyRegion1066"));
			mToolTips.SetToolTip(numFillRegionPlane0Value, LocalizeString("RkCopyRegion1066"));
			mToolTips.SetToolTip(lblFillRegionPlane1Value, LocalizeString("RkCopyRegion1068"));
			mToolTips.SetToolTip(numFillRegionPlane1Value, LocalizeString("RkCopyRegion1068"));
			mToolTips.SetToolTip(lblFillRegionPlane2Value, LocalizeString("RkCopyRegion1070"));
			mToolTips.SetToolTip(numFillRegionPlane2Value, LocalizeString("RkCopyRegion1070"));
			mToolTips.SetToolTip(radFillRegion, LocalizeString("RkCopyRegion1063"));
			mToolTips.SetToolTip(radFillRegion1, LocalizeString("RkCopyRegion1062"));
			mToolTips.SetToolTip(lblRegionMode, LocalizeString("RkCopyRegion1064"));
			mToolTips.SetToolTip(cboRegionMode, LocalizeString("RkCopyRegion1064"));
			mToolTips.SetToolTip(lblDefaultOutputImageType, LocalizeString("RkCopyRegion1081"));
			mToolTips.SetToolTip(cboDefaultOutputImageType, LocalizeString("RkCopyRegion1081"));
		}

		/// <summary>
		/// Creates a new gate watching specified properties.
		/// </summary>
		private ICogGate CreateGate(params string[] path)
		{
			AssertSafe();
			// Each gate is built on this control, the current Subject and the given path. Adding
			// it to mGates is what lets InitializeFromSubject retarget it and Dispose release it;
			// a gate created here but left out of the list would do neither.
			ICogGate g = new CogGate(this, Subject, path);
			mGates.Add(g);
			return g;
		}

		/// <summary>
		/// RunParams.
		/// </summary>
		private CogCopyRegion RunParams
		{
			get
			{
				AssertSafe();
				// These accessors return null instead of throwing when there is no tool, and the
				// handlers above rely on that to choose their default enabled states.
				return Subject != null ? Subject.RunParams : null;
			}
		}

		/// <summary>
		/// InputImage.
		/// </summary>
		private ICogImage InputImage
		{
			get
			{
				AssertSafe();
				return Subject != null ? Subject.InputImage : null;
			}
		}

		/// <summary>
		/// DestinationImage.
		/// </summary>
		private ICogImage DestinationImage
		{
			get
			{
				AssertSafe();
				return Subject != null ? Subject.DestinationImage : null;
			}
		}

		/// <summary>
		/// <see cref="CogToolEditControlBase.Dispose"/>.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The gates are released only on an explicit dispose and before base.Dispose, while
			// the controls they update still exist.
			if (disposing)
			{
				foreach (ICogGate g in mGates)
					g.Dispose();

				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the controls of this editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogCopyRegionEditV2));
			this.tpgRegion = new System.Windows.Forms.TabPage();
			this.lblRegionMode = new System.Windows.Forms.Label();
			this.cboRegionMode = new System.Windows.Forms.ComboBox();
			this.ctrlToolRegion1 = new Cognex.VisionPro.CogToolRegionEditV2();
			this.tpgAlignment = new System.Windows.Forms.TabPage();
			this.grpImageAlignment = new System.Windows.Forms.GroupBox();
			this.grpDestinationImageAlignment = new System.Windows.Forms.GroupBox();
			this.btnFitInDestinationImage = new System.Windows.Forms.Button();
			this.numDestinationImageAlignmentY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblDestinationImageAlignmentY = new System.Windows.Forms.Label();
			this.numDestinationImageAlignmentX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblDestinationImageAlignmentX = new System.Windows.Forms.Label();
			this.grpInputImageAlignment = new System.Windows.Forms.GroupBox();
			this.btnFitInInputImage = new System.Windows.Forms.Button();
			this.numInputImageAlignmentY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblInputImageAlignmentY = new System.Windows.Forms.Label();
			this.numInputImageAlignmentX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblInputImageAlignmentX = new System.Windows.Forms.Label();
			this.lblImageAlignmentNote = new System.Windows.Forms.Label();
			this.chkImageAlignmentEnabled = new System.Windows.Forms.CheckBox();
			this.tpgGraphics = new System.Windows.Forms.TabPage();
			this.grpDiagnosticGraphics = new System.Windows.Forms.GroupBox();
			this.lblShowInputImg = new System.Windows.Forms.Label();
			this.chkLastRunRecordDiagEnable1 = new System.Windows.Forms.CheckBox();
			this.radShowInputImage2 = new System.Windows.Forms.RadioButton();
			this.radShowInputImage1 = new System.Windows.Forms.RadioButton();
			this.radShowInputImage = new System.Windows.Forms.RadioButton();
			this.chkLastRunRecordDiagEnable = new System.Windows.Forms.CheckBox();
			this.grpResultGraphics = new System.Windows.Forms.GroupBox();
			this.chkLastRunRecordEnable1 = new System.Windows.Forms.CheckBox();
			this.chkLastRunRecordEnable = new System.Windows.Forms.CheckBox();
			this.grpOutsideRegion = new System.Windows.Forms.GroupBox();
			this.lblSettingsOutside = new System.Windows.Forms.Label();
			this.lblFillBoundingBoxPlane2Value = new System.Windows.Forms.Label();
			this.numFillBoundingBoxPlane2Value = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblFillBoundingBoxPlane1Value = new System.Windows.Forms.Label();
			this.numFillBoundingBoxPlane1Value = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblFillBoundingBoxPlane0Value = new System.Windows.Forms.Label();
			this.numFillBoundingBoxPlane0Value = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblFillBoundingBoxValue = new System.Windows.Forms.Label();
			this.numFillBoundingBoxValue = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.radFillBoundingBox1 = new System.Windows.Forms.RadioButton();
			this.radFillBoundingBox = new System.Windows.Forms.RadioButton();
			this.grpInsideRegion = new System.Windows.Forms.GroupBox();
			this.lblSettingsInside = new System.Windows.Forms.Label();
			this.lblFillRegionPlane1Value = new System.Windows.Forms.Label();
			this.numFillRegionPlane1Value = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblFillRegionValue = new System.Windows.Forms.Label();
			this.numFillRegionValue = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblFillRegionPlane2Value = new System.Windows.Forms.Label();
			this.numFillRegionPlane2Value = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblFillRegionPlane0Value = new System.Windows.Forms.Label();
			this.numFillRegionPlane0Value = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.radFillRegion = new System.Windows.Forms.RadioButton();
			this.radFillRegion1 = new System.Windows.Forms.RadioButton();
			this.lblDefaultOutputImageType = new System.Windows.Forms.Label();
			this.cboDefaultOutputImageType = new System.Windows.Forms.ComboBox();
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
			this.tpgRegion.SuspendLayout();
			this.tpgAlignment.SuspendLayout();
			this.grpImageAlignment.SuspendLayout();
			this.grpDestinationImageAlignment.SuspendLayout();
			this.grpInputImageAlignment.SuspendLayout();
			this.tpgGraphics.SuspendLayout();
			this.grpDiagnosticGraphics.SuspendLayout();
			this.grpResultGraphics.SuspendLayout();
			this.grpOutsideRegion.SuspendLayout();
			this.grpInsideRegion.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// sbrStatus
			// 
			this.sbrStatus.Location = new System.Drawing.Point(0, 388);
			this.sbrStatus.Size = new System.Drawing.Size(748, 17);
			// 
			// tbrButtons
			// 
			this.tbrButtons.Size = new System.Drawing.Size(748, 28);
			// 
			// sbpStatusMessage
			// 
			this.sbpStatusMessage.Width = 502;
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
			// sbpProcessingTime
			// 
			((System.Windows.Forms.StatusBarPanel)(this.sbpProcessingTime)).Text = "";
			// 
			// sbpTotalTime
			// 
			((System.Windows.Forms.StatusBarPanel)(this.sbpTotalTime)).Text = "";
			// 
			// mCogRecordsDisplay
			// 
			((System.Windows.Forms.Control)(this.mCogRecordsDisplay)).Size = new System.Drawing.Size(255, 360);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tpgRegion);
			this.tabControl.Controls.Add(this.tpgAlignment);
			this.tabControl.Controls.Add(this.tpgGraphics);
			this.tabControl.Size = new System.Drawing.Size(489, 360);
			this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgAlignment, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgRegion, 0);
			// 
			// tpgSettings
			// 
			this.tpgSettings.Controls.Add(this.lblDefaultOutputImageType);
			this.tpgSettings.Controls.Add(this.cboDefaultOutputImageType);
			this.tpgSettings.Controls.Add(this.grpInsideRegion);
			this.tpgSettings.Controls.Add(this.grpOutsideRegion);
			this.tpgSettings.Size = new System.Drawing.Size(481, 334);
			this.tpgSettings.Text = "~Settings";
			// 
			// lblControlState
			// 
			this.lblControlState.Location = new System.Drawing.Point(9, 356);
			// 
			// mainSplitContainer
			// 
			this.mainSplitContainer.Size = new System.Drawing.Size(748, 360);
			// 
			// tpgRegion
			// 
			this.tpgRegion.Controls.Add(this.lblRegionMode);
			this.tpgRegion.Controls.Add(this.cboRegionMode);
			this.tpgRegion.Controls.Add(this.ctrlToolRegion1);
			this.tpgRegion.Location = new System.Drawing.Point(4, 22);
			this.tpgRegion.Name = "tpgRegion";
			this.tpgRegion.Size = new System.Drawing.Size(481, 325);
			this.tpgRegion.TabIndex = 1;
			this.tpgRegion.Text = "~Region";
			// 
			// lblRegionMode
			// 
			this.lblRegionMode.Location = new System.Drawing.Point(13, 5);
			this.lblRegionMode.Name = "lblRegionMode";
			this.lblRegionMode.Size = new System.Drawing.Size(228, 14);
			this.lblRegionMode.TabIndex = 0;
			this.lblRegionMode.Text = "~Region Mode:";
			// 
			// cboRegionMode
			// 
			this.cboRegionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboRegionMode, true);
			this.cboRegionMode.FormattingEnabled = true;
			this.cboRegionMode.Location = new System.Drawing.Point(16, 20);
			this.cboRegionMode.Name = "cboRegionMode";
			this.mPropertyProvider.SetPath(this.cboRegionMode, "RunParams.RegionMode");
			this.cboRegionMode.Size = new System.Drawing.Size(225, 21);
			this.cboRegionMode.TabIndex = 0;
			// 
			// ctrlToolRegion1
			// 
			this.ctrlToolRegion1.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Any;
			this.ctrlToolRegion1.Location = new System.Drawing.Point(8, 43);
			this.ctrlToolRegion1.MaximumSize = new System.Drawing.Size(224, 268);
			this.ctrlToolRegion1.MinimumSize = new System.Drawing.Size(224, 268);
			this.ctrlToolRegion1.Name = "ctrlToolRegion1";
			this.ctrlToolRegion1.Path = "Region";
			this.ctrlToolRegion1.Size = new System.Drawing.Size(224, 268);
			this.ctrlToolRegion1.TabIndex = 1;
			// 
			// tpgAlignment
			// 
			this.tpgAlignment.Controls.Add(this.grpImageAlignment);
			this.tpgAlignment.Location = new System.Drawing.Point(4, 22);
			this.tpgAlignment.Name = "tpgAlignment";
			this.tpgAlignment.Size = new System.Drawing.Size(481, 325);
			this.tpgAlignment.TabIndex = 1;
			this.tpgAlignment.Text = "~Alignment";
			// 
			// grpImageAlignment
			// 
			this.grpImageAlignment.Controls.Add(this.grpDestinationImageAlignment);
			this.grpImageAlignment.Controls.Add(this.grpInputImageAlignment);
			this.grpImageAlignment.Controls.Add(this.lblImageAlignmentNote);
			this.grpImageAlignment.Controls.Add(this.chkImageAlignmentEnabled);
			this.grpImageAlignment.Location = new System.Drawing.Point(8, 14);
			this.grpImageAlignment.Name = "grpImageAlignment";
			this.grpImageAlignment.Size = new System.Drawing.Size(467, 200);
			this.grpImageAlignment.TabIndex = 0;
			this.grpImageAlignment.TabStop = false;
			// 
			// grpDestinationImageAlignment
			// 
			this.grpDestinationImageAlignment.Controls.Add(this.btnFitInDestinationImage);
			this.grpDestinationImageAlignment.Controls.Add(this.numDestinationImageAlignmentY);
			this.grpDestinationImageAlignment.Controls.Add(this.lblDestinationImageAlignmentY);
			this.grpDestinationImageAlignment.Controls.Add(this.numDestinationImageAlignmentX);
			this.grpDestinationImageAlignment.Controls.Add(this.lblDestinationImageAlignmentX);
			this.grpDestinationImageAlignment.Location = new System.Drawing.Point(236, 23);
			this.grpDestinationImageAlignment.Name = "grpDestinationImageAlignment";
			this.grpDestinationImageAlignment.Size = new System.Drawing.Size(217, 103);
			this.grpDestinationImageAlignment.TabIndex = 4;
			this.grpDestinationImageAlignment.TabStop = false;
			this.grpDestinationImageAlignment.Text = "~Destination Image Alignment";
			// 
			// btnFitInDestinationImage
			// 
			this.mElectricProvider.SetElectric(this.btnFitInDestinationImage, true);
			this.btnFitInDestinationImage.Location = new System.Drawing.Point(28, 73);
			this.btnFitInDestinationImage.Name = "btnFitInDestinationImage";
			this.btnFitInDestinationImage.Size = new System.Drawing.Size(154, 24);
			this.btnFitInDestinationImage.TabIndex = 4;
			this.btnFitInDestinationImage.Text = "~Fit In Destination Image";
			this.btnFitInDestinationImage.UseVisualStyleBackColor = true;
			// 
			// numDestinationImageAlignmentY
			// 
			this.mElectricProvider.SetElectric(this.numDestinationImageAlignmentY, true);
			this.numDestinationImageAlignmentY.Location = new System.Drawing.Point(70, 45);
			this.numDestinationImageAlignmentY.Name = "numDestinationImageAlignmentY";
			this.mPropertyProvider.SetPath(this.numDestinationImageAlignmentY, "RunParams.DestinationImageAlignmentY");
			this.numDestinationImageAlignmentY.Size = new System.Drawing.Size(94, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numDestinationImageAlignmentY, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
			this.numDestinationImageAlignmentY.TabIndex = 3;
			// 
			// lblDestinationImageAlignmentY
			// 
			this.lblDestinationImageAlignmentY.AutoSize = true;
			this.lblDestinationImageAlignmentY.Location = new System.Drawing.Point(25, 49);
			this.lblDestinationImageAlignmentY.Name = "lblDestinationImageAlignmentY";
			this.lblDestinationImageAlignmentY.Size = new System.Drawing.Size(24, 13);
			this.lblDestinationImageAlignmentY.TabIndex = 2;
			this.lblDestinationImageAlignmentY.Text = "~Y:";
			// 
			// numDestinationImageAlignmentX
			// 
			this.mElectricProvider.SetElectric(this.numDestinationImageAlignmentX, true);
			this.numDestinationImageAlignmentX.Location = new System.Drawing.Point(70, 19);
			this.numDestinationImageAlignmentX.Name = "numDestinationImageAlignmentX";
			this.mPropertyProvider.SetPath(this.numDestinationImageAlignmentX, "RunParams.DestinationImageAlignmentX");
			this.numDestinationImageAlignmentX.Size = new System.Drawing.Size(94, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numDestinationImageAlignmentX, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
			this.numDestinationImageAlignmentX.TabIndex = 1;
			// 
			// lblDestinationImageAlignmentX
			// 
			this.lblDestinationImageAlignmentX.AutoSize = true;
			this.lblDestinationImageAlignmentX.Location = new System.Drawing.Point(25, 23);
			this.lblDestinationImageAlignmentX.Name = "lblDestinationImageAlignmentX";
			this.lblDestinationImageAlignmentX.Size = new System.Drawing.Size(24, 13);
			this.lblDestinationImageAlignmentX.TabIndex = 0;
			this.lblDestinationImageAlignmentX.Text = "~X:";
			// 
			// grpInputImageAlignment
			// 
			this.grpInputImageAlignment.Controls.Add(this.btnFitInInputImage);
			this.grpInputImageAlignment.Controls.Add(this.numInputImageAlignmentY);
			this.grpInputImageAlignment.Controls.Add(this.lblInputImageAlignmentY);
			this.grpInputImageAlignment.Controls.Add(this.numInputImageAlignmentX);
			this.grpInputImageAlignment.Controls.Add(this.lblInputImageAlignmentX);
			this.grpInputImageAlignment.Location = new System.Drawing.Point(13, 23);
			this.grpInputImageAlignment.Name = "grpInputImageAlignment";
			this.grpInputImageAlignment.Size = new System.Drawing.Size(217, 103);
			this.grpInputImageAlignment.TabIndex = 3;
			this.grpInputImageAlignment.TabStop = false;
			this.grpInputImageAlignment.Text = "~Input Image Alignment";
			// 
			// btnFitInInputImage
			// 
			this.mElectricProvider.SetElectric(this.btnFitInInputImage, true);
			this.btnFitInInputImage.Location = new System.Drawing.Point(28, 73);
			this.btnFitInInputImage.Name = "btnFitInInputImage";
			this.btnFitInInputImage.Size = new System.Drawing.Size(154, 24);
			this.btnFitInInputImage.TabIndex = 4;
			this.btnFitInInputImage.Text = "~Fit In Input Image";
			this.btnFitInInputImage.UseVisualStyleBackColor = true;
			// 
			// numInputImageAlignmentY
			// 
			this.mElectricProvider.SetElectric(this.numInputImageAlignmentY, true);
			this.numInputImageAlignmentY.Location = new System.Drawing.Point(70, 45);
			this.numInputImageAlignmentY.Name = "numInputImageAlignmentY";
			this.mPropertyProvider.SetPath(this.numInputImageAlignmentY, "RunParams.InputImageAlignmentY");
			this.numInputImageAlignmentY.Size = new System.Drawing.Size(94, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numInputImageAlignmentY, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
			this.numInputImageAlignmentY.TabIndex = 3;
			// 
			// lblInputImageAlignmentY
			// 
			this.lblInputImageAlignmentY.AutoSize = true;
			this.lblInputImageAlignmentY.Location = new System.Drawing.Point(25, 49);
			this.lblInputImageAlignmentY.Name = "lblInputImageAlignmentY";
			this.lblInputImageAlignmentY.Size = new System.Drawing.Size(24, 13);
			this.lblInputImageAlignmentY.TabIndex = 2;
			this.lblInputImageAlignmentY.Text = "~Y:";
			// 
			// numInputImageAlignmentX
			// 
			this.mElectricProvider.SetElectric(this.numInputImageAlignmentX, true);
			this.numInputImageAlignmentX.Location = new System.Drawing.Point(70, 19);
			this.numInputImageAlignmentX.Name = "numInputImageAlignmentX";
			this.mPropertyProvider.SetPath(this.numInputImageAlignmentX, "RunParams.InputImageAlignmentX");
			this.numInputImageAlignmentX.Size = new System.Drawing.Size(94, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numInputImageAlignmentX, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
			this.numInputImageAlignmentX.TabIndex = 1;
			// 
			// lblInputImageAlignmentX
			// 
			this.lblInputImageAlignmentX.AutoSize = true;
			this.lblInputImageAlignmentX.Location = new System.Drawing.Point(25, 23);
			this.lblInputImageAlignmentX.Name = "lblInputImageAlignmentX";
			this.lblInputImageAlignmentX.Size = new System.Drawing.Size(24, 13);
			this.lblInputImageAlignmentX.TabIndex = 0;
			this.lblInputImageAlignmentX.Text = "~X:";
			// 
			// lblImageAlignmentNote
			// 
			this.lblImageAlignmentNote.Location = new System.Drawing.Point(8, 152);
			this.lblImageAlignmentNote.Name = "lblImageAlignmentNote";
			this.lblImageAlignmentNote.Size = new System.Drawing.Size(453, 45);
			this.lblImageAlignmentNote.TabIndex = 0;
			this.lblImageAlignmentNote.Text = "~CogCopyRegionEdit.ctx";
			// 
			// chkImageAlignmentEnabled
			// 
			this.chkImageAlignmentEnabled.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkImageAlignmentEnabled, true);
			this.chkImageAlignmentEnabled.Location = new System.Drawing.Point(13, 0);
			this.chkImageAlignmentEnabled.Name = "chkImageAlignmentEnabled";
			this.mPropertyProvider.SetPath(this.chkImageAlignmentEnabled, "RunParams.ImageAlignmentEnabled");
			this.chkImageAlignmentEnabled.Size = new System.Drawing.Size(133, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkImageAlignmentEnabled, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
			this.chkImageAlignmentEnabled.TabIndex = 0;
			this.chkImageAlignmentEnabled.Text = "~Use Image Alignment";
			this.chkImageAlignmentEnabled.UseVisualStyleBackColor = true;
			// 
			// tpgGraphics
			// 
			this.tpgGraphics.Controls.Add(this.grpDiagnosticGraphics);
			this.tpgGraphics.Controls.Add(this.grpResultGraphics);
			this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
			this.tpgGraphics.Name = "tpgGraphics";
			this.tpgGraphics.Size = new System.Drawing.Size(481, 325);
			this.tpgGraphics.TabIndex = 1;
			this.tpgGraphics.Text = "~Graphics";
			// 
			// grpDiagnosticGraphics
			// 
			this.grpDiagnosticGraphics.Controls.Add(this.lblShowInputImg);
			this.grpDiagnosticGraphics.Controls.Add(this.chkLastRunRecordDiagEnable1);
			this.grpDiagnosticGraphics.Controls.Add(this.radShowInputImage2);
			this.grpDiagnosticGraphics.Controls.Add(this.radShowInputImage1);
			this.grpDiagnosticGraphics.Controls.Add(this.radShowInputImage);
			this.grpDiagnosticGraphics.Controls.Add(this.chkLastRunRecordDiagEnable);
			this.grpDiagnosticGraphics.Location = new System.Drawing.Point(8, 102);
			this.grpDiagnosticGraphics.Name = "grpDiagnosticGraphics";
			this.grpDiagnosticGraphics.Size = new System.Drawing.Size(467, 85);
			this.grpDiagnosticGraphics.TabIndex = 0;
			this.grpDiagnosticGraphics.TabStop = false;
			this.grpDiagnosticGraphics.Text = "~Diagnostics (re-run the tool to see the effect)";
			// 
			// lblShowInputImg
			// 
			this.lblShowInputImg.AutoSize = true;
			this.lblShowInputImg.Location = new System.Drawing.Point(27, 21);
			this.lblShowInputImg.Name = "lblShowInputImg";
			this.lblShowInputImg.Size = new System.Drawing.Size(100, 13);
			this.lblShowInputImg.TabIndex = 0;
			this.lblShowInputImg.Text = "~Show Input Image";
			// 
			// chkLastRunRecordDiagEnable1
			// 
			this.chkLastRunRecordDiagEnable1.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkLastRunRecordDiagEnable1, true);
			this.chkLastRunRecordDiagEnable1.Location = new System.Drawing.Point(18, 64);
			this.mPropertyProvider.SetMask(this.chkLastRunRecordDiagEnable1, 16);
			this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordDiagEnable1, true);
			this.chkLastRunRecordDiagEnable1.Name = "chkLastRunRecordDiagEnable1";
			this.mPropertyProvider.SetPath(this.chkLastRunRecordDiagEnable1, "LastRunRecordDiagEnable");
			this.chkLastRunRecordDiagEnable1.Size = new System.Drawing.Size(173, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordDiagEnable1, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
			this.chkLastRunRecordDiagEnable1.TabIndex = 0;
			this.chkLastRunRecordDiagEnable1.Text = "~Show Image Alignment Points";
			this.chkLastRunRecordDiagEnable1.UseVisualStyleBackColor = true;
			// 
			// radShowInputImage2
			// 
			this.radShowInputImage2.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage2, 5);
			this.mElectricProvider.SetElectric(this.radShowInputImage2, true);
			this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage2, true);
			this.radShowInputImage2.Location = new System.Drawing.Point(387, 19);
			this.radShowInputImage2.Name = "radShowInputImage2";
			this.mPropertyProvider.SetPath(this.radShowInputImage2, "LastRunRecordDiagEnable");
			this.radShowInputImage2.Size = new System.Drawing.Size(58, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage2, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
			this.radShowInputImage2.TabIndex = 0;
			this.radShowInputImage2.Text = "~None";
			this.radShowInputImage2.UseVisualStyleBackColor = true;
			// 
			// radShowInputImage1
			// 
			this.radShowInputImage1.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage1, 4);
			this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage1, 1);
			this.mElectricProvider.SetElectric(this.radShowInputImage1, true);
			this.radShowInputImage1.Location = new System.Drawing.Point(154, 19);
			this.radShowInputImage1.Name = "radShowInputImage1";
			this.mPropertyProvider.SetPath(this.radShowInputImage1, "LastRunRecordDiagEnable");
			this.radShowInputImage1.Size = new System.Drawing.Size(96, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage1, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
			this.radShowInputImage1.TabIndex = 0;
			this.radShowInputImage1.Text = "~Without Copy";
			this.radShowInputImage1.UseVisualStyleBackColor = true;
			// 
			// radShowInputImage
			// 
			this.radShowInputImage.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage, 1);
			this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage, 4);
			this.mElectricProvider.SetElectric(this.radShowInputImage, true);
			this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage, true);
			this.radShowInputImage.Location = new System.Drawing.Point(277, 19);
			this.radShowInputImage.Name = "radShowInputImage";
			this.mPropertyProvider.SetPath(this.radShowInputImage, "LastRunRecordDiagEnable");
			this.radShowInputImage.Size = new System.Drawing.Size(81, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
			this.radShowInputImage.TabIndex = 0;
			this.radShowInputImage.Text = "~With Copy";
			this.radShowInputImage.UseVisualStyleBackColor = true;
			// 
			// chkLastRunRecordDiagEnable
			// 
			this.chkLastRunRecordDiagEnable.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkLastRunRecordDiagEnable, true);
			this.chkLastRunRecordDiagEnable.Location = new System.Drawing.Point(18, 40);
			this.mPropertyProvider.SetMask(this.chkLastRunRecordDiagEnable, 8);
			this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordDiagEnable, true);
			this.chkLastRunRecordDiagEnable.Name = "chkLastRunRecordDiagEnable";
			this.mPropertyProvider.SetPath(this.chkLastRunRecordDiagEnable, "LastRunRecordDiagEnable");
			this.chkLastRunRecordDiagEnable.Size = new System.Drawing.Size(97, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordDiagEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
			this.chkLastRunRecordDiagEnable.TabIndex = 0;
			this.chkLastRunRecordDiagEnable.Text = "~Show Region";
			this.chkLastRunRecordDiagEnable.UseVisualStyleBackColor = true;
			// 
			// grpResultGraphics
			// 
			this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable1);
			this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable);
			this.grpResultGraphics.Location = new System.Drawing.Point(8, 14);
			this.grpResultGraphics.Name = "grpResultGraphics";
			this.grpResultGraphics.Size = new System.Drawing.Size(467, 68);
			this.grpResultGraphics.TabIndex = 1;
			this.grpResultGraphics.TabStop = false;
			this.grpResultGraphics.Text = "~Results";
			// 
			// chkLastRunRecordEnable1
			// 
			this.chkLastRunRecordEnable1.AutoSize = true;
			this.chkLastRunRecordEnable1.Location = new System.Drawing.Point(18, 42);
			this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable1, 2);
			this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable1, true);
			this.chkLastRunRecordEnable1.Name = "chkLastRunRecordEnable1";
			this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable1, "LastRunRecordEnable");
			this.chkLastRunRecordEnable1.Size = new System.Drawing.Size(153, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable1, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
			this.chkLastRunRecordEnable1.TabIndex = 0;
			this.chkLastRunRecordEnable1.Text = "~Show Destination Region";
			this.chkLastRunRecordEnable1.UseVisualStyleBackColor = true;
			// 
			// chkLastRunRecordEnable
			// 
			this.chkLastRunRecordEnable.AutoSize = true;
			this.chkLastRunRecordEnable.Location = new System.Drawing.Point(17, 18);
			this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable, 1);
			this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable, true);
			this.chkLastRunRecordEnable.Name = "chkLastRunRecordEnable";
			this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable, "LastRunRecordEnable");
			this.chkLastRunRecordEnable.Size = new System.Drawing.Size(127, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
			this.chkLastRunRecordEnable.TabIndex = 0;
			this.chkLastRunRecordEnable.Text = "~Show Output Image";
			this.chkLastRunRecordEnable.UseVisualStyleBackColor = true;
			// 
			// grpOutsideRegion
			// 
			this.grpOutsideRegion.Controls.Add(this.lblSettingsOutside);
			this.grpOutsideRegion.Controls.Add(this.lblFillBoundingBoxPlane2Value);
			this.grpOutsideRegion.Controls.Add(this.numFillBoundingBoxPlane2Value);
			this.grpOutsideRegion.Controls.Add(this.lblFillBoundingBoxPlane1Value);
			this.grpOutsideRegion.Controls.Add(this.numFillBoundingBoxPlane1Value);
			this.grpOutsideRegion.Controls.Add(this.lblFillBoundingBoxPlane0Value);
			this.grpOutsideRegion.Controls.Add(this.numFillBoundingBoxPlane0Value);
			this.grpOutsideRegion.Controls.Add(this.lblFillBoundingBoxValue);
			this.grpOutsideRegion.Controls.Add(this.numFillBoundingBoxValue);
			this.grpOutsideRegion.Controls.Add(this.radFillBoundingBox1);
			this.grpOutsideRegion.Controls.Add(this.radFillBoundingBox);
			this.grpOutsideRegion.Location = new System.Drawing.Point(8, 185);
			this.grpOutsideRegion.Name = "grpOutsideRegion";
			this.grpOutsideRegion.Size = new System.Drawing.Size(467, 114);
			this.grpOutsideRegion.TabIndex = 2;
			this.grpOutsideRegion.TabStop = false;
			this.grpOutsideRegion.Text = "~Outside Region, Within Bounding Box ";
			// 
			// lblSettingsOutside
			// 
			this.lblSettingsOutside.AutoSize = true;
			this.lblSettingsOutside.Location = new System.Drawing.Point(205, 63);
			this.lblSettingsOutside.Name = "lblSettingsOutside";
			this.lblSettingsOutside.Size = new System.Drawing.Size(85, 13);
			this.lblSettingsOutside.TabIndex = 0;
			this.lblSettingsOutside.Text = "~Or Color Value:";
			// 
			// lblFillBoundingBoxPlane2Value
			// 
			this.lblFillBoundingBoxPlane2Value.AutoSize = true;
			this.lblFillBoundingBoxPlane2Value.Location = new System.Drawing.Point(320, 90);
			this.lblFillBoundingBoxPlane2Value.Name = "lblFillBoundingBoxPlane2Value";
			this.lblFillBoundingBoxPlane2Value.Size = new System.Drawing.Size(53, 13);
			this.lblFillBoundingBoxPlane2Value.TabIndex = 0;
			this.lblFillBoundingBoxPlane2Value.Text = "~Plane 2:";
			// 
			// numFillBoundingBoxPlane2Value
			// 
			this.mElectricProvider.SetElectric(this.numFillBoundingBoxPlane2Value, true);
			this.numFillBoundingBoxPlane2Value.Location = new System.Drawing.Point(411, 86);
			this.numFillBoundingBoxPlane2Value.Maximum = 255D;
			this.numFillBoundingBoxPlane2Value.Minimum = 0D;
			this.numFillBoundingBoxPlane2Value.Name = "numFillBoundingBoxPlane2Value";
			this.mPropertyProvider.SetPath(this.numFillBoundingBoxPlane2Value, "RunParams.FillBoundingBoxPlane2Value");
			this.numFillBoundingBoxPlane2Value.Size = new System.Drawing.Size(48, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numFillBoundingBoxPlane2Value, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
			this.numFillBoundingBoxPlane2Value.TabIndex = 0;
			// 
			// lblFillBoundingBoxPlane1Value
			// 
			this.lblFillBoundingBoxPlane1Value.AutoSize = true;
			this.lblFillBoundingBoxPlane1Value.Location = new System.Drawing.Point(320, 63);
			this.lblFillBoundingBoxPlane1Value.Name = "lblFillBoundingBoxPlane1Value";
			this.lblFillBoundingBoxPlane1Value.Size = new System.Drawing.Size(53, 13);
			this.lblFillBoundingBoxPlane1Value.TabIndex = 0;
			this.lblFillBoundingBoxPlane1Value.Text = "~Plane 1:";
			// 
			// numFillBoundingBoxPlane1Value
			// 
			this.mElectricProvider.SetElectric(this.numFillBoundingBoxPlane1Value, true);
			this.numFillBoundingBoxPlane1Value.Location = new System.Drawing.Point(411, 59);
			this.numFillBoundingBoxPlane1Value.Maximum = 255D;
			this.numFillBoundingBoxPlane1Value.Minimum = 0D;
			this.numFillBoundingBoxPlane1Value.Name = "numFillBoundingBoxPlane1Value";
			this.mPropertyProvider.SetPath(this.numFillBoundingBoxPlane1Value, "RunParams.FillBoundingBoxPlane1Value");
			this.numFillBoundingBoxPlane1Value.Size = new System.Drawing.Size(48, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numFillBoundingBoxPlane1Value, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
			this.numFillBoundingBoxPlane1Value.TabIndex = 0;
			// 
			// lblFillBoundingBoxPlane0Value
			// 
			this.lblFillBoundingBoxPlane0Value.AutoSize = true;
			this.lblFillBoundingBoxPlane0Value.Location = new System.Drawing.Point(320, 36);
			this.lblFillBoundingBoxPlane0Value.Name = "lblFillBoundingBoxPlane0Value";
			this.lblFillBoundingBoxPlane0Value.Size = new System.Drawing.Size(53, 13);
			this.lblFillBoundingBoxPlane0Value.TabIndex = 0;
			this.lblFillBoundingBoxPlane0Value.Text = "~Plane 0:";
			// 
			// numFillBoundingBoxPlane0Value
			// 
			this.mElectricProvider.SetElectric(this.numFillBoundingBoxPlane0Value, true);
			this.numFillBoundingBoxPlane0Value.Location = new System.Drawing.Point(411, 32);
			this.numFillBoundingBoxPlane0Value.Maximum = 255D;
			this.numFillBoundingBoxPlane0Value.Minimum = 0D;
			this.numFillBoundingBoxPlane0Value.Name = "numFillBoundingBoxPlane0Value";
			this.mPropertyProvider.SetPath(this.numFillBoundingBoxPlane0Value, "RunParams.FillBoundingBoxPlane0Value");
			this.numFillBoundingBoxPlane0Value.Size = new System.Drawing.Size(48, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numFillBoundingBoxPlane0Value, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
			this.numFillBoundingBoxPlane0Value.TabIndex = 0;
			// 
			// lblFillBoundingBoxValue
			// 
			this.lblFillBoundingBoxValue.AutoSize = true;
			this.lblFillBoundingBoxValue.Location = new System.Drawing.Point(6, 63);
			this.lblFillBoundingBoxValue.Name = "lblFillBoundingBoxValue";
			this.lblFillBoundingBoxValue.Size = new System.Drawing.Size(94, 13);
			this.lblFillBoundingBoxValue.TabIndex = 0;
			this.lblFillBoundingBoxValue.Text = "~Greyscale Value:";
			// 
			// numFillBoundingBoxValue
			// 
			this.mElectricProvider.SetElectric(this.numFillBoundingBoxValue, true);
			this.numFillBoundingBoxValue.Location = new System.Drawing.Point(114, 59);
			this.numFillBoundingBoxValue.Maximum = 65535D;
			this.numFillBoundingBoxValue.Minimum = 0D;
			this.numFillBoundingBoxValue.Name = "numFillBoundingBoxValue";
			this.mPropertyProvider.SetPath(this.numFillBoundingBoxValue, "RunParams.FillBoundingBoxValue");
			this.numFillBoundingBoxValue.Size = new System.Drawing.Size(60, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numFillBoundingBoxValue, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
			this.numFillBoundingBoxValue.TabIndex = 0;
			// 
			// radFillBoundingBox1
			// 
			this.radFillBoundingBox1.AutoSize = true;
			this.mPropertyProvider.SetBoolMode(this.radFillBoundingBox1, true);
			this.mElectricProvider.SetElectric(this.radFillBoundingBox1, true);
			this.mElectricProvider.SetElectricIconHidden(this.radFillBoundingBox1, true);
			this.radFillBoundingBox1.Location = new System.Drawing.Point(12, 32);
			this.radFillBoundingBox1.Name = "radFillBoundingBox1";
			this.mPropertyProvider.SetPath(this.radFillBoundingBox1, "RunParams.FillBoundingBox");
			this.radFillBoundingBox1.Size = new System.Drawing.Size(151, 17);
			this.radFillBoundingBox1.TabIndex = 0;
			this.radFillBoundingBox1.Text = "~Fill with a constant value:";
			this.radFillBoundingBox1.UseVisualStyleBackColor = true;
			// 
			// radFillBoundingBox
			// 
			this.radFillBoundingBox.AutoSize = true;
			this.mPropertyProvider.SetBoolMode(this.radFillBoundingBox, true);
			this.mElectricProvider.SetElectric(this.radFillBoundingBox, true);
			this.radFillBoundingBox.Location = new System.Drawing.Point(12, 16);
			this.radFillBoundingBox.Name = "radFillBoundingBox";
			this.mPropertyProvider.SetPath(this.radFillBoundingBox, "RunParams.FillBoundingBox");
			this.radFillBoundingBox.Size = new System.Drawing.Size(118, 17);
			this.radFillBoundingBox.TabIndex = 0;
			this.radFillBoundingBox.Text = "~Do not write pixels";
			this.radFillBoundingBox.UseVisualStyleBackColor = true;
			// 
			// grpInsideRegion
			// 
			this.grpInsideRegion.Controls.Add(this.lblSettingsInside);
			this.grpInsideRegion.Controls.Add(this.lblFillRegionPlane1Value);
			this.grpInsideRegion.Controls.Add(this.numFillRegionPlane1Value);
			this.grpInsideRegion.Controls.Add(this.lblFillRegionValue);
			this.grpInsideRegion.Controls.Add(this.numFillRegionValue);
			this.grpInsideRegion.Controls.Add(this.lblFillRegionPlane2Value);
			this.grpInsideRegion.Controls.Add(this.numFillRegionPlane2Value);
			this.grpInsideRegion.Controls.Add(this.lblFillRegionPlane0Value);
			this.grpInsideRegion.Controls.Add(this.numFillRegionPlane0Value);
			this.grpInsideRegion.Controls.Add(this.radFillRegion);
			this.grpInsideRegion.Controls.Add(this.radFillRegion1);
			this.grpInsideRegion.Location = new System.Drawing.Point(8, 14);
			this.grpInsideRegion.Name = "grpInsideRegion";
			this.grpInsideRegion.Size = new System.Drawing.Size(467, 114);
			this.grpInsideRegion.TabIndex = 1;
			this.grpInsideRegion.TabStop = false;
			this.grpInsideRegion.Text = "~Inside Region";
			// 
			// lblSettingsInside
			// 
			this.lblSettingsInside.AutoSize = true;
			this.lblSettingsInside.Location = new System.Drawing.Point(205, 62);
			this.lblSettingsInside.Name = "lblSettingsInside";
			this.lblSettingsInside.Size = new System.Drawing.Size(85, 13);
			this.lblSettingsInside.TabIndex = 0;
			this.lblSettingsInside.Text = "~Or Color Value:";
			// 
			// lblFillRegionPlane1Value
			// 
			this.lblFillRegionPlane1Value.AutoSize = true;
			this.lblFillRegionPlane1Value.Location = new System.Drawing.Point(320, 62);
			this.lblFillRegionPlane1Value.Name = "lblFillRegionPlane1Value";
			this.lblFillRegionPlane1Value.Size = new System.Drawing.Size(53, 13);
			this.lblFillRegionPlane1Value.TabIndex = 0;
			this.lblFillRegionPlane1Value.Text = "~Plane 1:";
			// 
			// numFillRegionPlane1Value
			// 
			this.mElectricProvider.SetElectric(this.numFillRegionPlane1Value, true);
			this.numFillRegionPlane1Value.Location = new System.Drawing.Point(411, 59);
			this.numFillRegionPlane1Value.Maximum = 255D;
			this.numFillRegionPlane1Value.Minimum = 0D;
			this.numFillRegionPlane1Value.Name = "numFillRegionPlane1Value";
			this.mPropertyProvider.SetPath(this.numFillRegionPlane1Value, "RunParams.FillRegionPlane1Value");
			this.numFillRegionPlane1Value.Size = new System.Drawing.Size(48, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numFillRegionPlane1Value, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
			this.numFillRegionPlane1Value.TabIndex = 0;
			// 
			// lblFillRegionValue
			// 
			this.lblFillRegionValue.AutoSize = true;
			this.lblFillRegionValue.Location = new System.Drawing.Point(6, 61);
			this.lblFillRegionValue.Name = "lblFillRegionValue";
			this.lblFillRegionValue.Size = new System.Drawing.Size(94, 13);
			this.lblFillRegionValue.TabIndex = 0;
			this.lblFillRegionValue.Text = "~Greyscale Value:";
			// 
			// numFillRegionValue
			// 
			this.mElectricProvider.SetElectric(this.numFillRegionValue, true);
			this.numFillRegionValue.Location = new System.Drawing.Point(114, 59);
			this.numFillRegionValue.Maximum = 65535D;
			this.numFillRegionValue.Minimum = 0D;
			this.numFillRegionValue.Name = "numFillRegionValue";
			this.mPropertyProvider.SetPath(this.numFillRegionValue, "RunParams.FillRegionValue");
			this.numFillRegionValue.Size = new System.Drawing.Size(60, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numFillRegionValue, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
			this.numFillRegionValue.TabIndex = 0;
			// 
			// lblFillRegionPlane2Value
			// 
			this.lblFillRegionPlane2Value.AutoSize = true;
			this.lblFillRegionPlane2Value.Location = new System.Drawing.Point(320, 89);
			this.lblFillRegionPlane2Value.Name = "lblFillRegionPlane2Value";
			this.lblFillRegionPlane2Value.Size = new System.Drawing.Size(53, 13);
			this.lblFillRegionPlane2Value.TabIndex = 0;
			this.lblFillRegionPlane2Value.Text = "~Plane 2:";
			// 
			// numFillRegionPlane2Value
			// 
			this.mElectricProvider.SetElectric(this.numFillRegionPlane2Value, true);
			this.numFillRegionPlane2Value.Location = new System.Drawing.Point(411, 86);
			this.numFillRegionPlane2Value.Maximum = 255D;
			this.numFillRegionPlane2Value.Minimum = 0D;
			this.numFillRegionPlane2Value.Name = "numFillRegionPlane2Value";
			this.mPropertyProvider.SetPath(this.numFillRegionPlane2Value, "RunParams.FillRegionPlane2Value");
			this.numFillRegionPlane2Value.Size = new System.Drawing.Size(48, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numFillRegionPlane2Value, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
			this.numFillRegionPlane2Value.TabIndex = 0;
			// 
			// lblFillRegionPlane0Value
			// 
			this.lblFillRegionPlane0Value.AutoSize = true;
			this.lblFillRegionPlane0Value.Location = new System.Drawing.Point(320, 35);
			this.lblFillRegionPlane0Value.Name = "lblFillRegionPlane0Value";
			this.lblFillRegionPlane0Value.Size = new System.Drawing.Size(53, 13);
			this.lblFillRegionPlane0Value.TabIndex = 0;
			this.lblFillRegionPlane0Value.Text = "~Plane 0:";
			// 
			// numFillRegionPlane0Value
			// 
			this.mElectricProvider.SetElectric(this.numFillRegionPlane0Value, true);
			this.numFillRegionPlane0Value.Location = new System.Drawing.Point(411, 32);
			this.numFillRegionPlane0Value.Maximum = 255D;
			this.numFillRegionPlane0Value.Minimum = 0D;
			this.numFillRegionPlane0Value.Name = "numFillRegionPlane0Value";
			this.mPropertyProvider.SetPath(this.numFillRegionPlane0Value, "RunParams.FillRegionPlane0Value");
			this.numFillRegionPlane0Value.Size = new System.Drawing.Size(48, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numFillRegionPlane0Value, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
			this.numFillRegionPlane0Value.TabIndex = 0;
			// 
			// radFillRegion
			// 
			this.radFillRegion.AutoSize = true;
			this.mPropertyProvider.SetBoolMode(this.radFillRegion, true);
			this.mElectricProvider.SetElectric(this.radFillRegion, true);
			this.radFillRegion.Location = new System.Drawing.Point(12, 16);
			this.radFillRegion.Name = "radFillRegion";
			this.mPropertyProvider.SetPath(this.radFillRegion, "RunParams.FillRegion");
			this.radFillRegion.Size = new System.Drawing.Size(142, 17);
			this.radFillRegion.TabIndex = 0;
			this.radFillRegion.Text = "~Copy input image pixels";
			this.radFillRegion.UseVisualStyleBackColor = true;
			// 
			// radFillRegion1
			// 
			this.radFillRegion1.AutoSize = true;
			this.mPropertyProvider.SetBoolMode(this.radFillRegion1, true);
			this.mElectricProvider.SetElectric(this.radFillRegion1, true);
			this.mElectricProvider.SetElectricIconHidden(this.radFillRegion1, true);
			this.radFillRegion1.Location = new System.Drawing.Point(12, 32);
			this.radFillRegion1.Name = "radFillRegion1";
			this.mPropertyProvider.SetPath(this.radFillRegion1, "RunParams.FillRegion");
			this.radFillRegion1.Size = new System.Drawing.Size(151, 17);
			this.radFillRegion1.TabIndex = 0;
			this.radFillRegion1.Text = "~Fill with a constant value:";
			this.radFillRegion1.UseVisualStyleBackColor = true;
			// 
			// lblDefaultOutputImageType
			// 
			this.lblDefaultOutputImageType.Location = new System.Drawing.Point(8, 132);
			this.lblDefaultOutputImageType.Name = "lblDefaultOutputImageType";
			this.lblDefaultOutputImageType.Size = new System.Drawing.Size(225, 13);
			this.lblDefaultOutputImageType.TabIndex = 0;
			this.lblDefaultOutputImageType.Text = "~Default Output Image Type:";
			// 
			// cboDefaultOutputImageType
			// 
			this.cboDefaultOutputImageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboDefaultOutputImageType, true);
			this.cboDefaultOutputImageType.FormattingEnabled = true;
			this.cboDefaultOutputImageType.Location = new System.Drawing.Point(12, 146);
			this.cboDefaultOutputImageType.MaxDropDownItems = 9;
			this.cboDefaultOutputImageType.Name = "cboDefaultOutputImageType";
			this.mPropertyProvider.SetPath(this.cboDefaultOutputImageType, "RunParams.DefaultOutputImageType");
			this.cboDefaultOutputImageType.Size = new System.Drawing.Size(225, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboDefaultOutputImageType, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
			this.cboDefaultOutputImageType.TabIndex = 0;
			// 
			// CogCopyRegionEditV2
			// 
			this.Name = "CogCopyRegionEditV2";
			this.Size = new System.Drawing.Size(748, 405);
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
			this.tpgRegion.ResumeLayout(false);
			this.tpgAlignment.ResumeLayout(false);
			this.grpImageAlignment.ResumeLayout(false);
			this.grpImageAlignment.PerformLayout();
			this.grpDestinationImageAlignment.ResumeLayout(false);
			this.grpDestinationImageAlignment.PerformLayout();
			this.grpInputImageAlignment.ResumeLayout(false);
			this.grpInputImageAlignment.PerformLayout();
			this.tpgGraphics.ResumeLayout(false);
			this.grpDiagnosticGraphics.ResumeLayout(false);
			this.grpDiagnosticGraphics.PerformLayout();
			this.grpResultGraphics.ResumeLayout(false);
			this.grpResultGraphics.PerformLayout();
			this.grpOutsideRegion.ResumeLayout(false);
			this.grpOutsideRegion.PerformLayout();
			this.grpInsideRegion.ResumeLayout(false);
			this.grpInsideRegion.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Multicast handler built up by InitializeBtnFitInImage; it stays null until the first
		/// button registers, which is why SubjectInUseChanged checks it before raising it.
		/// </summary>
		private CogChangedEventHandler mSubjectInUseChangedDelegate = null;

		/// <summary>
		/// One entry per CreateGate call, in creation order. It is readonly, so the list object is
		/// never replaced, but entries are added as gates are created.
		/// </summary>
		private readonly List<ICogGate> mGates = new List<ICogGate>();

		/// <summary>
		/// Inverts Booleans.
		/// </summary>
		private class CogInvertBoolConverter : ICogControlValueConverter
		{
			/// <summary>
			/// Both directions negate, so a round trip returns the original value. A null or
			/// non-bool value throws on the unboxing cast.
			/// </summary>
			public object Convert(object rawValue)
			{
				return !(bool)rawValue;
			}
			public object ConvertBack(object cookedValue)
			{
				return !(bool)cookedValue;
			}
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblShowInputImg;
		private System.Windows.Forms.CheckBox chkLastRunRecordDiagEnable1;
		private System.Windows.Forms.RadioButton radShowInputImage2;
		private System.Windows.Forms.RadioButton radShowInputImage1;
		private System.Windows.Forms.RadioButton radShowInputImage;
		private System.Windows.Forms.CheckBox chkLastRunRecordDiagEnable;
		private System.Windows.Forms.GroupBox grpDiagnosticGraphics;
		private System.Windows.Forms.CheckBox chkLastRunRecordEnable1;
		private System.Windows.Forms.CheckBox chkLastRunRecordEnable;
		private System.Windows.Forms.GroupBox grpResultGraphics;
		private System.Windows.Forms.Label lblImageAlignmentNote;
		private System.Windows.Forms.CheckBox chkImageAlignmentEnabled;
		private System.Windows.Forms.GroupBox grpImageAlignment;
		private System.Windows.Forms.ComboBox cboRegionMode;
		private System.Windows.Forms.Label lblRegionMode;
		private CogToolRegionEditV2 ctrlToolRegion1;
		private System.Windows.Forms.ComboBox cboDefaultOutputImageType;
		private System.Windows.Forms.Label lblDefaultOutputImageType;
		private System.Windows.Forms.Label lblSettingsInside;
		private CogNumericUpDown numFillRegionPlane1Value;
		private System.Windows.Forms.Label lblFillRegionPlane1Value;
		private CogNumericUpDown numFillRegionValue;
		private System.Windows.Forms.Label lblFillRegionValue;
		private CogNumericUpDown numFillRegionPlane2Value;
		private System.Windows.Forms.Label lblFillRegionPlane2Value;
		private CogNumericUpDown numFillRegionPlane0Value;
		private System.Windows.Forms.Label lblFillRegionPlane0Value;
		private System.Windows.Forms.RadioButton radFillRegion;
		private System.Windows.Forms.RadioButton radFillRegion1;
		private System.Windows.Forms.GroupBox grpInsideRegion;
		private System.Windows.Forms.Label lblSettingsOutside;
		private CogNumericUpDown numFillBoundingBoxPlane2Value;
		private System.Windows.Forms.Label lblFillBoundingBoxPlane2Value;
		private CogNumericUpDown numFillBoundingBoxPlane1Value;
		private System.Windows.Forms.Label lblFillBoundingBoxPlane1Value;
		private CogNumericUpDown numFillBoundingBoxPlane0Value;
		private System.Windows.Forms.Label lblFillBoundingBoxPlane0Value;
		private CogNumericUpDown numFillBoundingBoxValue;
		private System.Windows.Forms.Label lblFillBoundingBoxValue;
		private System.Windows.Forms.RadioButton radFillBoundingBox1;
		private System.Windows.Forms.RadioButton radFillBoundingBox;
		private System.Windows.Forms.GroupBox grpOutsideRegion;
		private System.Windows.Forms.TabPage tpgRegion;
		private System.Windows.Forms.TabPage tpgAlignment;
		private System.Windows.Forms.TabPage tpgGraphics;
		private System.Windows.Forms.GroupBox grpDestinationImageAlignment;
		private System.Windows.Forms.Button btnFitInDestinationImage;
		private CogNumericUpDown numDestinationImageAlignmentY;
		private System.Windows.Forms.Label lblDestinationImageAlignmentY;
		private CogNumericUpDown numDestinationImageAlignmentX;
		private System.Windows.Forms.Label lblDestinationImageAlignmentX;
		private System.Windows.Forms.GroupBox grpInputImageAlignment;
		private System.Windows.Forms.Button btnFitInInputImage;
		private CogNumericUpDown numInputImageAlignmentY;
		private System.Windows.Forms.Label lblInputImageAlignmentY;
		private CogNumericUpDown numInputImageAlignmentX;
		private System.Windows.Forms.Label lblInputImageAlignmentX;
	}
}
