/*
 * Provides a WinForms editor for a region shape, which is either none or a 3D box. The user sets
 * the box's size, translation and rotation in numeric fields and sees it drawn over vision data
 * and origin axes in an embedded 3D display, plus an optional floating one. Subject changes come
 * back through InitializeFromSubject and SubjectValuesChanged into SetupControls, which writes the
 * fields while mWritingToControlFlag is held so the change handlers ignore those writes. User
 * edits go through the *Safely methods: they queue the change while the subject is in use, and
 * otherwise apply it at once and run the electric delegate. The outer +/- buttons forward mouse
 * presses to the spinner buttons hidden inside each numeric field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro3D;
using Cognex.VisionPro3D.Display.Controls;
using Cognex.VisionPro3D.Controls.Resources;
using Cognex.VisionPro3D.Graphic;

namespace Cognex.VisionPro3D.Implementation.Internal
{
	/// <summary>
	/// Summary description for  Cog3DAlignRegionEditV2.
	/// </summary>
	public class Cog3DAlignRegionEditV2 : CogEditControlBaseV2
	{
		#region Fields
		/// <summary>
		/// Radians-to-degrees factor (180/π), used by RadToDegConverter.ConvertTo; for example π/2
		/// rad times this gives 90 degrees.
		/// </summary>
		private const double mRadToDegFactor = 57.29577951308232;
		/// <summary>
		/// Degrees-to-radians factor (π/180); it is also the radian increment that gives a
		/// one-degree step when the rotation fields show radians.
		/// </summary>
		private const double mDegToRadFactor = 0.017453292519943295;
		/// <summary>
		/// Win32 message code for a left mouse button press, sent to the hidden spinner buttons.
		/// </summary>
		private const int WM_LBUTTONDOWN = 0x0201;
		/// <summary>
		/// Win32 message code for a left mouse button release; each forwarded press is paired with
		/// one of these.
		/// </summary>
		private const int WM_LBUTTONUP = 0x0202;
		/// <summary>
		/// Rigid transform whose origin and axes are drawn as three 50-unit colored segments; null
		/// means no axes are drawn.
		/// </summary>
		private Cog3DTransformRigid mOrigin;
		/// <summary>
		/// The three axis graphics are added to a display only as a set, and only when all three
		/// are non-null.
		/// </summary>
		private Cog3DLineSegGraphic mOriginXGraphic;
		private Cog3DLineSegGraphic mOriginYGraphic;
		private Cog3DLineSegGraphic mOriginZGraphic;
		/// <summary>
		/// Vision data shown as the parent graphic; region and axis graphics are attached under the
		/// graphic built from it.
		/// </summary>
		private IPellaRioData mVisionData;
		private Cog3DVisionDataGraphicBase mVisionDataGraphic;
		/// <summary>
		/// Graphic built from the current Cog3DBox subject; null when the subject is null or not a
		/// box.
		/// </summary>
		private Cog3DBoxGraphic mRegionGraphic;
		private Cog3DDisplayV2WF mDisplay;
		/// <summary>
		/// Floating display window; it is null unless the window is open, and
		/// OnFloatingDisplayFormClosed resets it.
		/// </summary>
		private Cog3DDisplayV2Form mFloatingDisplayForm;
		/// <summary>
		/// Title used for error message boxes and for the floating window, which reads it when the
		/// window opens.
		/// </summary>
		private string mCaption;
		/// <summary>
		/// The mInner* buttons are the up/down buttons found inside the CogNumericUpDown controls,
		/// and the outer +/- buttons drive them.
		/// </summary>
		private Button mInnerSizeXPlus;
		private Button mInnerSizeXMinus;
		private Button mInnerSizeYPlus;
		private Button mInnerSizeYMinus;
		private Button mInnerSizeZPlus;
		private Button mInnerSizeZMinus;
		private Button mInnerTranslationXPlus;
		private Button mInnerTranslationXMinus;
		private Button mInnerTranslationYPlus;
		private Button mInnerTranslationYMinus;
		private Button mInnerTranslationZPlus;
		private Button mInnerTranslationZMinus;
		private Button mInnerRotationXPlus;
		private Button mInnerRotationXMinus;
		private Button mInnerRotationYPlus;
		private Button mInnerRotationYMinus;
		private Button mInnerRotationZPlus;
		private Button mInnerRotationZMinus;
		/// <summary>
		/// Held while SetupControls writes values into the controls, so the ValueChanged and
		/// SelectedIndexChanged handlers can tell those writes from user input.
		/// </summary>
		private CogInUseFlag mWritingToControlFlag;
		/// <summary>
		/// A single converter instance is shared by the three rotation fields; whether numRotationX
		/// holds it decides degree versus radian mode in OnBtnRotationDegRadClick.
		/// </summary>
		private RadToDegConverter mRadToDegConverter;
		private IContainer components;
		private Panel pnlDisplay;
		private Button btnFloatingDisplay;
		private GroupBox grpRotation;
		private Button btnRotationDegRad;
		private Label lblRotationZ;
		private Label lblRotationY;
		private Label lblRotationX;
		private GroupBox grpTranslation;
		private Label lblTranslationZ;
		private Label lblTranslationY;
		private Label lblTranslationX;
		private GroupBox grpSize;
		private Label lblSizeZ;
		private Label lblSizeY;
		private Label lblSizeX;
		private ComboBox cboRegionShape;
		private Label lblRegionShape;
		private Button btnRotationZPlus;
		private Button btnRotationZMinus;
		private Button btnRotationXMinus;
		private Button btnRotationXPlus;
		private Button btnRotationYMinus;
		private Button btnRotationYPlus;
		private CogNumericUpDown numRotationZ;
		private CogNumericUpDown numRotationY;
		private CogNumericUpDown numRotationX;
		private CogNumericUpDown numTranslationZ;
		private CogNumericUpDown numTranslationY;
		private CogNumericUpDown numTranslationX;
		private CogNumericUpDown numSizeZ;
		private CogNumericUpDown numSizeY;
		private CogNumericUpDown numSizeX;
		private Button btnTranslationXMinus;
		private Button btnTranslationYMinus;
		private Button btnTranslationXPlus;
		private Button btnTranslationYPlus;
		private Button btnTranslationZMinus;
		private Button btnTranslationZPlus;
		private Button btnSizeXMinus;
		private Button btnSizeYMinus;
		private Button btnSizeZMinus;
		private Button btnSizeXPlus;
		private Button btnSizeYPlus;
		private Button btnSizeZPlus;
		/// <summary>
		/// Child editor that receives the subject and a range image chosen by SetupSpaceTreeSource.
		/// </summary>
		private Cog3DAlignSSN3DEditV2 ctlSSN3D;
		#endregion Fields
		/// <summary>
		/// Gates disposed first in Dispose.
		/// </summary>
		private readonly List<ICogGate> mGates = new List<ICogGate>() {  };
		#region Initializing
		/// <summary>
		/// The constructor.
		/// </summary>
		public Cog3DAlignRegionEditV2() : this(false, false) {}
		/// <summary>
		/// this is the constructor
		/// </summary>
		/// <param name="subjectInUse"></param>
		/// <param name="enableDelegateQueuing"></param>
		public Cog3DAlignRegionEditV2(bool subjectInUse, bool enableDelegateQueuing) : 
			base(false, enableDelegateQueuing)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Programmer initialization goes after here.
			mRadToDegConverter = new RadToDegConverter();
			// The flag and converter must exist before InitializeControls assigns the converter
			// and before SetupControls uses the flag.
			mWritingToControlFlag = new CogInUseFlag();
			// InitializeControls creates mDisplay, so every later Setup* call that touches the
			// display depends on it having run.
			InitializeDisplayEnvironment();
			LocalizeStrings();
			// Handlers are attached here, so the SetupControls call that follows writes the fields
			// under the in-use flag and does not push values back into the subject.
			InitializeControls();
			SetupControls();
			SetupEnablements();
			SetupSpaceTreeSource();
			SetupSpaceName();
			SetupVisionDataGraphic();
			SetupGeometryGraphic();
			// SubjectInUse is assigned last, after all controls and graphics have been built from
			// the initial null subject.
			SubjectInUse = subjectInUse;
		}
		#endregion Initializing
		#region Properties
		/// <summary>
		/// Getting or setting for caption string which will be appeared on the message box.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public string Caption
		{
			get
			{
				return mCaption;
			}
			set
			{
				// Assigning a new caption does not retitle a floating window that is already open,
				// because that window copies the caption only when it is created.
				if (mCaption != value)
				{
					mCaption = value;
				}
			}
		}
		/// <summary>
		/// Getting or setting for current region shape object.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public ICog3DShape Subject
		{
			get
			{
				// The cast throws InvalidCastException if the base class holds a subject that is
				// not an ICog3DShape.
				return (ICog3DShape)GetSubject();
			}
			set
			{
				SetSubject(value);
			}
		}
		/// <summary>
		/// Getting or setting for IPellaRioData object which will be for this display.
		/// The visionData will be used to compute direction of the shape.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public IPellaRioData VisionData
		{
			get
			{
				return mVisionData;
			}
			set
			{
				// Assigning the same instance returns early, so the display is not cleared and
				// refitted for no change.
				if (ReferenceEquals(mVisionData, value))
				{
					return;
				}
				mVisionData = value;
				// The range image for the space-name editor is updated first, then both displays
				// are cleared and rebuilt around the new vision data.
				SetupSpaceTreeSource();
				SetupVisionDataGraphic();
			}
		}
		/// <summary>
		/// Getting or setting for Cog3DTransformRigid object which will be used as a local coordinate system.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public Cog3DTransformRigid Origin
		{
			get
			{
				return mOrigin;
			}
			set
			{
				// Reassigning the same instance skips the rebuild of the axis graphics.
				if (ReferenceEquals(mOrigin, value))
				{
					return;
				}
				mOrigin = value;
				// The axis graphics are rebuilt, and the region graphic is rebuilt with them,
				// against the current first vision data graphic of each display.
				SetupGeometryGraphic();
			}
		}
		#endregion Properties
		#region Public / Protected Members
		/// <summary>
		/// Runs when the subject is replaced; it refreshes the fields, enablement, the space-name
		/// editor and the geometry graphics, but leaves the vision data graphic as it is.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
			SetupControls();
			SetupEnablements();
			SetupSpaceName();
			SetupGeometryGraphic();
		}
		/// <summary>
		/// Only the enabled state depends on SubjectInUse here; field values are left as they are.
		/// </summary>
		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
			SetupEnablements();
		}
		/// <summary>
		/// Only the numeric fields and the shape combo are refreshed when subject values change;
		/// the graphics are not rebuilt here.
		/// </summary>
		protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);
			SetupControls();
		}
		#endregion Public / Protected Members (Private Implementations)
		#region Local Utilities
		/// <summary>
		/// Looks up the string in the 3D resource key table.
		/// </summary>
		private static string LocalizeString(string key)
		{
			return CogLocalizer.GetString(typeof(Cog3DResourceKeys), key);
		}
		private static string WrapLocalizeString(string key)
		{
			// Wraps the localized text to a width of 100.
			return CogHandy.WrapText(LocalizeString(key), 100);
		}
		/// <summary>
		/// Uses the mToolTips provider inherited from the base control; tooltip text is wrapped the
		/// same way as WrapLocalizeString.
		/// </summary>
		private void ToolTipSet(Control target, string key)
		{
			mToolTips.SetToolTip(target, CogHandy.WrapText(CogLocalizer.GetString(typeof(Cog3DResourceKeys), key), 100));
		}
		/// <summary>
		/// The same X, Y and Z keys serve the labels of all three groups, while each label, field
		/// and button gets its own tooltip key.
		/// </summary>
		private void LocalizeStrings()
		{
			lblRegionShape.Text = LocalizeString("RkAlignEditRegionShape");
			grpSize.Text = LocalizeString("RkAlignEditRegionSize");
			grpTranslation.Text = LocalizeString("RkAlignEditTranslation");
			grpRotation.Text = LocalizeString("RkAlignEditRotation");
			btnFloatingDisplay.Text = LocalizeString("RkAlignEditFloatingDisplay");
			lblSizeX.Text = LocalizeString("RkAlignEditX");
			lblSizeY.Text = LocalizeString("RkAlignEditY");
			lblSizeZ.Text = LocalizeString("RkAlignEditZ");
			lblTranslationX.Text = LocalizeString("RkAlignEditX");
			lblTranslationY.Text = LocalizeString("RkAlignEditY");
			lblTranslationZ.Text = LocalizeString("RkAlignEditZ");
			lblRotationX.Text = LocalizeString("RkAlignEditX");
			lblRotationY.Text = LocalizeString("RkAlignEditY");
			lblRotationZ.Text = LocalizeString("RkAlignEditZ");
			ToolTipSet(lblRegionShape, "RkAlignEditRegionShapeTipText");
			ToolTipSet(cboRegionShape, "RkAlignEditRegionShapeTipText");
			ToolTipSet(lblSizeX, "RkAlignEditRegionSizeXTipText");
			ToolTipSet(numSizeX, "RkAlignEditRegionSizeXTipText");
			ToolTipSet(btnSizeXMinus, "RkAlignEditRegionSizeXMinusTipText");
			ToolTipSet(btnSizeXPlus, "RkAlignEditRegionSizeXPlusTipText");
			ToolTipSet(lblSizeY, "RkAlignEditRegionSizeYTipText");
			ToolTipSet(numSizeY, "RkAlignEditRegionSizeYTipText");
			ToolTipSet(btnSizeYMinus, "RkAlignEditRegionSizeYMinusTipText");
			ToolTipSet(btnSizeYPlus, "RkAlignEditRegionSizeYPlusTipText");
			ToolTipSet(lblSizeZ, "RkAlignEditRegionSizeZTipText");
			ToolTipSet(numSizeZ, "RkAlignEditRegionSizeZTipText");
			ToolTipSet(btnSizeZMinus, "RkAlignEditRegionSizeZMinusTipText");
			ToolTipSet(btnSizeZPlus, "RkAlignEditRegionSizeZPlusTipText");
			ToolTipSet(lblTranslationX, "RkAlignEditTranslationXTipText");
			ToolTipSet(numTranslationX, "RkAlignEditTranslationXTipText");
			ToolTipSet(btnTranslationXMinus, "RkAlignEditTranslationXMinusTipText");
			ToolTipSet(btnTranslationXPlus, "RkAlignEditTranslationXPlusTipText");
			ToolTipSet(lblTranslationY, "RkAlignEditTranslationYTipText");
			ToolTipSet(numTranslationY, "RkAlignEditTranslationYTipText");
			ToolTipSet(btnTranslationYMinus, "RkAlignEditTranslationYMinusTipText");
			ToolTipSet(btnTranslationYPlus, "RkAlignEditTranslationYPlusTipText");
			ToolTipSet(lblTranslationZ, "RkAlignEditTranslationZTipText");
			ToolTipSet(numTranslationZ, "RkAlignEditTranslationZTipText");
			ToolTipSet(btnTranslationZMinus, "RkAlignEditTranslationZMinusTipText");
			ToolTipSet(btnTranslationZPlus, "RkAlignEditTranslationZPlusTipText");
			ToolTipSet(lblRotationX, "RkAlignEditRotationXTipText");
			ToolTipSet(numRotationX, "RkAlignEditRotationXTipText");
			ToolTipSet(btnRotationXMinus, "RkAlignEditRotationXMinusTipText");
			ToolTipSet(btnRotationXPlus, "RkAlignEditRotationXPlusTipText");
			ToolTipSet(lblRotationY, "RkAlignEditRotationYTipText");
			ToolTipSet(numRotationY, "RkAlignEditRotationYTipText");
			ToolTipSet(btnRotationYMinus, "RkAlignEditRotationYMinusTipText");
			ToolTipSet(btnRotationYPlus, "RkAlignEditRotationYPlusTipText");
			ToolTipSet(lblRotationZ, "RkAlignEditRotationZTipText");
			ToolTipSet(numRotationZ, "RkAlignEditRotationZTipText");
			ToolTipSet(btnRotationZMinus, "RkAlignEditRotationZMinusTipText");
			ToolTipSet(btnRotationZPlus, "RkAlignEditRotationZPlusTipText");
			ToolTipSet(btnRotationDegRad, "RkAlignEditDegRadTipText");
		}
		/// <summary>
		/// Runs the electric delegate only when the subject is not in use, a subject exists and
		/// electric mode is active; each direct edit and each SetRegion calls this afterwards.
		/// </summary>
		private void RunIfElectric()
		{
			// Queued edits made while the subject is in use reach here again when they execute
			// later, and only then can they trigger the delegate.
			if (SubjectInUse)
			{
				return;
			}
			if (Subject is null)
			{
				return;
			}
			if (mElectricProvider.Active)
			{
				mPropertyProvider.ExecuteElectricDelegate();
			}
		}
		/// <summary>
		/// SendMessage delivers the message synchronously to the inner button's window; wParam 0
		/// means no modifier keys and a zero lParam places the click at client point (0,0).
		/// </summary>
		private void SendMessageMouseDown(Button btnTarget)
		{
			SendMessage(btnTarget.Handle, WM_LBUTTONDOWN, 0, IntPtr.Zero);
		}
		private void SendMessageMouseUp(Button btnTarget)
		{
			SendMessage(btnTarget.Handle, WM_LBUTTONUP, 0, IntPtr.Zero);
		}
		/// <summary>
		/// Win32 SendMessage from user32, used to push raw mouse messages to the hidden spinner
		/// buttons.
		/// </summary>
		[
		System.Runtime.InteropServices.DllImport("user32.dll")
		]
		private static extern int SendMessage(
		IntPtr hWnd,      // handle to destination window
		int wMsg,         // message
		int wParam,       // first message parameter
		IntPtr lParam     // second message parameter
		);
		/// <summary>
		/// Walks the child controls by name, from pnlBackground to pnlUpDown to sName. The final
		/// "as" yields null if that control is not a Button, and a missing intermediate panel makes
		/// the next Controls access throw NullReferenceException.
		/// </summary>
		private Button GetButtonFromCogNumericUpDown(string sName, CogNumericUpDown ctlNum)
		{
			Control pnlBackground = ctlNum.Controls["pnlBackground"];
			Control pnlUpDown = pnlBackground.Controls["pnlUpDown"];
			Control ctl = pnlUpDown.Controls[sName];
			return ctl as Button;
		}
		private Button GetPlusButtonFromCogNumericUpDown(CogNumericUpDown ctlNum)
		{
			// The up button increases the value, so it backs the outer "+" button.
			return GetButtonFromCogNumericUpDown("btnUp", ctlNum);
		}
		private Button GetMinusButtonFromCogNumericUpDown(CogNumericUpDown ctlNum)
		{
			return GetButtonFromCogNumericUpDown("btnDown", ctlNum);
		}
		/// <summary>
		/// Any exception from creating or disposing this throwaway display is swallowed so that
		/// construction continues.
		/// </summary>
		private void InitializeDisplayEnvironment()
		{
			try
			{
				// To make class Cog3DDisplayV2WF is included and used from this control dll.
				Cog3DDisplayV2WF disp = new Cog3DDisplayV2WF();
				disp.Dispose();
			}
			catch(Exception)
			{
			}
		}
		private void InitializeControls()
		{
			// The working display fills pnlDisplay and is disposed in Dispose.
			mDisplay = new Cog3DDisplayV2WF();
			mDisplay.Dock = DockStyle.Fill;
			pnlDisplay.Controls.Add(mDisplay);
			// Caption starts empty, so error boxes and the floating window have no title until a
			// caller sets Caption.
			mCaption = "";
			mFloatingDisplayForm = null;
			mVisionDataGraphic = null;
			mRegionGraphic = null;
			mOriginXGraphic = null;
			mOriginYGraphic = null;
			mOriginZGraphic = null;
			btnFloatingDisplay.Click += OnBtnFloatingDisplayClick;
			// Item order matters: index 0 means no shape and index 1 means box, as
			// OnCboRegionShapeSelectedIndexChanged and SetupControls both assume.
			cboRegionShape.Items.Add(LocalizeString("RkAlignEditRegionShapeNone"));
			cboRegionShape.Items.Add(LocalizeString("RkAlignEditRegionShapeBox"));
			// The selection is set before the handler is attached, so the initial selection does
			// not create a box.
			cboRegionShape.SelectedIndex = 0;
			cboRegionShape.SelectedIndexChanged += OnCboRegionShapeSelectedIndexChanged;
			// Registers the child space-name editor with the base control.
			RegisterComponent(ctlSSN3D, true, true);
			numSizeX.ValueChanged += OnNumSizeXValueChanged;
			numSizeY.ValueChanged += OnNumSizeYValueChanged;
			numSizeZ.ValueChanged += OnNumSizeZValueChanged;
			numTranslationX.ValueChanged += OnNumTranslationXValueChanged;
			numTranslationY.ValueChanged += OnNumTranslationYValueChanged;
			numTranslationZ.ValueChanged += OnNumTranslationZValueChanged;
			// Rotation fields start in degree mode: the converter shows the radian value in
			// degrees, and an increment of 1 is one degree.
			numRotationX.ValueConverter = mRadToDegConverter;
			numRotationX.Increment = 1;
			numRotationY.ValueConverter = mRadToDegConverter;
			numRotationY.Increment = 1;
			numRotationZ.ValueConverter = mRadToDegConverter;
			numRotationZ.Increment = 1;
			numRotationX.ValueChanged += OnNumRotationXValueChanged;
			numRotationY.ValueChanged += OnNumRotationYValueChanged;
			numRotationZ.ValueChanged += OnNumRotationZValueChanged;
			// On numRotation, the range of Y component is given as the following.
			// And when modify the value of other components, we must consider this limitation case by case.
			// For numRotationX, numRotationZ, no special case occurs.
			// <Summary of the Rotation-Y repesentation when the value of Y is rad>
			// 1. As for rotation on X-Z plane, its representation is ZXZ euler 
			// with limitation of Y[rad] exclusively ranges from -pi/2 to pi/2.
			// 2. When Y=pi/2(=90[deg]) or Y=-pi/2(=-90[deg]), we cannot represent the rotation uniquely, 
			// we must modify the value of X and Z simultaneously, 
			// and should represent only the difference of them.
			numRotationY.Minimum = -89.9999;
			numRotationY.MinimumInclusive = false;
			numRotationY.Maximum = 89.9999;
			numRotationY.MaximumInclusive = false;
			// Each outer button has its mouse press and release forwarded to the matching inner
			// spinner button, so the outer button behaves like pressing that spinner directly.
			mInnerSizeXMinus = GetMinusButtonFromCogNumericUpDown(numSizeX);
			btnSizeXMinus.MouseDown += OnBtnSizeXMinusMouseDown;
			btnSizeXMinus.MouseUp += OnBtnSizeXMinusMouseUp;
			mInnerSizeXPlus = GetPlusButtonFromCogNumericUpDown(numSizeX);
			btnSizeXPlus.MouseDown += OnBtnSizeXPlusMouseDown;
			btnSizeXPlus.MouseUp += OnBtnSizeXPlusMouseUp;
			mInnerSizeYMinus = GetMinusButtonFromCogNumericUpDown(numSizeY);
			btnSizeYMinus.MouseDown += OnBtnSizeYMinusMouseDown;
			btnSizeYMinus.MouseUp += OnBtnSizeYMinusMouseUp;
			mInnerSizeYPlus = GetPlusButtonFromCogNumericUpDown(numSizeY);
			btnSizeYPlus.MouseDown += OnBtnSizeYPlusMouseDown;
			btnSizeYPlus.MouseUp += OnBtnSizeYPlusMouseUp;
			mInnerSizeZMinus = GetMinusButtonFromCogNumericUpDown(numSizeZ);
			btnSizeZMinus.MouseDown += OnBtnSizeZMinusMouseDown;
			btnSizeZMinus.MouseUp += OnBtnSizeZMinusMouseUp;
			mInnerSizeZPlus = GetPlusButtonFromCogNumericUpDown(numSizeZ);
			btnSizeZPlus.MouseDown += OnBtnSizeZPlusMouseDown;
			btnSizeZPlus.MouseUp += OnBtnSizeZPlusMouseUp;
			mInnerTranslationXMinus = GetMinusButtonFromCogNumericUpDown(numTranslationX);
			btnTranslationXMinus.MouseDown += OnBtnTranslationXMinusMouseDown;
			btnTranslationXMinus.MouseUp += OnBtnTranslationXMinusMouseUp;
			mInnerTranslationXPlus = GetPlusButtonFromCogNumericUpDown(numTranslationX);
			btnTranslationXPlus.MouseDown += OnBtnTranslationXPlusMouseDown;
			btnTranslationXPlus.MouseUp += OnBtnTranslationXPlusMouseUp;
			mInnerTranslationYMinus = GetMinusButtonFromCogNumericUpDown(numTranslationY);
			btnTranslationYMinus.MouseDown += OnBtnTranslationYMinusMouseDown;
			btnTranslationYMinus.MouseUp += OnBtnTranslationYMinusMouseUp;
			mInnerTranslationYPlus = GetPlusButtonFromCogNumericUpDown(numTranslationY);
			btnTranslationYPlus.MouseDown += OnBtnTranslationYPlusMouseDown;
			btnTranslationYPlus.MouseUp += OnBtnTranslationYPlusMouseUp;
			mInnerTranslationZMinus = GetMinusButtonFromCogNumericUpDown(numTranslationZ);
			btnTranslationZMinus.MouseDown += OnBtnTranslationZMinusMouseDown;
			btnTranslationZMinus.MouseUp += OnBtnTranslationZMinusMouseUp;
			mInnerTranslationZPlus = GetPlusButtonFromCogNumericUpDown(numTranslationZ);
			btnTranslationZPlus.MouseDown += OnBtnTranslationZPlusMouseDown;
			btnTranslationZPlus.MouseUp += OnBtnTranslationZPlusMouseUp;
			mInnerRotationXMinus = GetMinusButtonFromCogNumericUpDown(numRotationX);
			btnRotationXMinus.MouseDown += OnBtnRotationXMinusMouseDown;
			btnRotationXMinus.MouseUp += OnBtnRotationXMinusMouseUp;
			mInnerRotationXPlus = GetPlusButtonFromCogNumericUpDown(numRotationX);
			btnRotationXPlus.MouseDown += OnBtnRotationXPlusMouseDown;
			btnRotationXPlus.MouseUp += OnBtnRotationXPlusMouseUp;
			mInnerRotationYMinus = GetMinusButtonFromCogNumericUpDown(numRotationY);
			btnRotationYMinus.MouseDown += OnBtnRotationYMinusMouseDown;
			btnRotationYMinus.MouseUp += OnBtnRotationYMinusMouseUp;
			mInnerRotationYPlus = GetPlusButtonFromCogNumericUpDown(numRotationY);
			btnRotationYPlus.MouseDown += OnBtnRotationYPlusMouseDown;
			btnRotationYPlus.MouseUp += OnBtnRotationYPlusMouseUp;
			mInnerRotationZMinus = GetMinusButtonFromCogNumericUpDown(numRotationZ);
			btnRotationZMinus.MouseDown += OnBtnRotationZMinusMouseDown;
			btnRotationZMinus.MouseUp += OnBtnRotationZMinusMouseUp;
			mInnerRotationZPlus = GetPlusButtonFromCogNumericUpDown(numRotationZ);
			btnRotationZPlus.MouseDown += OnBtnRotationZPlusMouseDown;
			btnRotationZPlus.MouseUp += OnBtnRotationZPlusMouseUp;
			btnRotationDegRad.Click += OnBtnRotationDegRadClick;
		}
		/// <summary>
		/// Reads the state of a Cog3DBox subject into the nine fields. A null subject, or any
		/// subject that is not a Cog3DBox, shows zeros everywhere and selects "None" in the combo.
		/// </summary>
		private void SetupControls()
		{
			Cog3DBox box = null;
			if (Subject != null)
			{
				box = Subject as Cog3DBox;
			}
			double sizeX = 0;
			double sizeY = 0;
			double sizeZ = 0;
			double translationX = 0;
			double translationY = 0;
			double translationZ = 0;
			double rotationX = 0;
			double rotationY = 0;
			double rotationZ = 0;
			if (box != null)
			{
				Cog3DVect3 size = box.Size;
				sizeX = size.X;
				sizeY = size.Y;
				sizeZ = size.Z;
				// The same scaled-unit-box pose that ModifyBoxTranslation and ModifyBoxRotation
				// write back is read here, so the fields and the edits use one frame.
				Cog3DTransformRigid pose = box.GetShapeFromScaledUnitBox();
				Cog3DVect3 translation = pose.Translation;
				translationX = translation.X;
				translationY = translation.Y;
				translationZ = translation.Z;
				Cog3DTransformRotation rotation = pose.Rotation;
				// Rotation is read as PELVILIA Euler angles in radians; the rotation fields
				// convert them for display only when degree mode is on.
				Cog3DEulerPELVILIA euler = rotation.GetEulerPELVILIA();
				rotationX = euler.X;
				rotationY = euler.Y;
				rotationZ = euler.Z;
			}
			// While the flag is held, each write fires a change handler that returns at once. For
			// example, setting numSizeX.Value to 100 reaches OnNumSizeXValueChanged, which sees
			// InUse and does not call ModifyRegionSizeSafely.
			using(mWritingToControlFlag.StartUsing())
			{
				cboRegionShape.SelectedIndex = (box == null) ? 0 : 1;
				numSizeX.Value = sizeX;
				numSizeY.Value = sizeY;
				numSizeZ.Value = sizeZ;
				numTranslationX.Value = translationX;
				numTranslationY.Value = translationY;
				numTranslationZ.Value = translationZ;
				numRotationX.Value = rotationX;
				numRotationY.Value = rotationY;
				numRotationZ.Value = rotationZ;
			}
		}
		/// <summary>
		/// Three states. When the subject is in use, every control is disabled. When it is not in
		/// use and no subject exists, only the shape combo, the space-name editor and the
		/// floating-display button stay enabled. Otherwise everything is enabled, including for a
		/// subject that is not a box.
		/// </summary>
		private void SetupEnablements()
		{
			bool bEnableCtlExceptSpaceName = true;
            bool bEnableCtlExceptRegionShape = true;
            bool bEnableCtlExceptDegRad = true;
            bool bEnableCtlExceptFloating = true;
			if (SubjectInUse)
			{
				bEnableCtlExceptSpaceName = false;
                bEnableCtlExceptRegionShape = false;
                bEnableCtlExceptDegRad = false;
                bEnableCtlExceptFloating = false;
            }
			else
			{
				if (Subject is null)
				{
                    bEnableCtlExceptRegionShape = false;
                    bEnableCtlExceptDegRad = false;
                }
			}
			// The shape combo and the space-name editor follow the first flag, which becomes false
			// only while the subject is in use.
			cboRegionShape.Enabled = bEnableCtlExceptSpaceName;
			ctlSSN3D.Enabled = bEnableCtlExceptSpaceName;
			numSizeX.Enabled = bEnableCtlExceptRegionShape;
			numSizeY.Enabled = bEnableCtlExceptRegionShape;
			numSizeZ.Enabled = bEnableCtlExceptRegionShape;
			numTranslationX.Enabled = bEnableCtlExceptRegionShape;
			numTranslationY.Enabled = bEnableCtlExceptRegionShape;
			numTranslationZ.Enabled = bEnableCtlExceptRegionShape;
			numRotationX.Enabled = bEnableCtlExceptRegionShape;
			numRotationY.Enabled = bEnableCtlExceptRegionShape;
			numRotationZ.Enabled = bEnableCtlExceptRegionShape;
			btnSizeXMinus.Enabled = bEnableCtlExceptRegionShape;
			btnSizeXPlus.Enabled = bEnableCtlExceptRegionShape;
			btnSizeYMinus.Enabled = bEnableCtlExceptRegionShape;
			btnSizeYPlus.Enabled = bEnableCtlExceptRegionShape;
			btnSizeZMinus.Enabled = bEnableCtlExceptRegionShape;
			btnSizeZPlus.Enabled = bEnableCtlExceptRegionShape;
			btnTranslationXMinus.Enabled = bEnableCtlExceptRegionShape;
			btnTranslationXPlus.Enabled = bEnableCtlExceptRegionShape;
			btnTranslationYMinus.Enabled = bEnableCtlExceptRegionShape;
			btnTranslationYPlus.Enabled = bEnableCtlExceptRegionShape;
			btnTranslationZMinus.Enabled = bEnableCtlExceptRegionShape;
			btnTranslationZPlus.Enabled = bEnableCtlExceptRegionShape;
			btnRotationXMinus.Enabled = bEnableCtlExceptRegionShape;
			btnRotationXPlus.Enabled = bEnableCtlExceptRegionShape;
			btnRotationYMinus.Enabled = bEnableCtlExceptRegionShape;
			btnRotationYPlus.Enabled = bEnableCtlExceptRegionShape;
			btnRotationZMinus.Enabled = bEnableCtlExceptRegionShape;
			btnRotationZPlus.Enabled = bEnableCtlExceptRegionShape;
			// Degree/radian switching is disabled in the same cases as the value fields, and the
			// floating-display button is disabled only while the subject is in use.
			btnRotationDegRad.Enabled = bEnableCtlExceptDegRad;
			btnFloatingDisplay.Enabled = bEnableCtlExceptFloating;
		}
		/// <summary>
		/// Rebuilds the region and axis graphics and attaches them to the first vision data graphic
		/// of the embedded display and, when open, of the floating display. With no vision data
		/// graphic the objects are still built but not added; SetupVisionDataGraphic or the
		/// floating-display button adds them later.
		/// </summary>
		private void SetupGeometryGraphic()
		{
			try 
			{
				mRegionGraphic = null;
				mOriginXGraphic = null;
				mOriginYGraphic = null;
				mOriginYGraphic = null;
				// The count is captured once and index 0 is removed that many times, because each
				// removal shrinks the list; a count of 0 removes nothing.
				for (int i = mDisplay.GeometryGraphicsCount, j = 0; j < i; ++j)
				{
					mDisplay.RemoveGeometryGraphicByIndex(0);
				}
				bool bNeedToUseFloating = (mFloatingDisplayForm != null);
				Cog3DDisplayV2WF floatingDisp =
					bNeedToUseFloating ? mFloatingDisplayForm.Display : null;
				if (bNeedToUseFloating)
				{
					for (int i = floatingDisp.GeometryGraphicsCount, j = 0; j < i; ++j)
					{
						floatingDisp.RemoveGeometryGraphicByIndex(0);
					}
				}
				Cog3DBox box = null;
				if (Subject != null)
				{
					box = Subject as Cog3DBox;
				}
				// The box graphic is drawn cyan at 0.3 opacity.
				if (box != null)
				{
					mRegionGraphic = new Cog3DBoxGraphic(box);
					mRegionGraphic.Color = CogColorConstants.Cyan;
					mRegionGraphic.DisplayState = Cog3DGraphicDisplayStateConstants.SelectedOnly;
					mRegionGraphic.Opacity = 0.3;
				}
				Cog3DTransformRigid origin = Origin;
				if (origin != null)
				{
					// Each axis is 50 units long in the origin's local frame; with an identity
					// origin, t1 maps to (50,0,0) and the X segment runs from (0,0,0) to that
					// point.
					Cog3DVect3 t0 = new Cog3DVect3(0.0, 0.0, 0.0);
					Cog3DVect3 t1 = new Cog3DVect3(50.0, 0.0, 0.0);
					Cog3DVect3 t2 = new Cog3DVect3(0.0, 50.0, 0.0);
					Cog3DVect3 t3 = new Cog3DVect3(0.0, 0.0, 50.0);
					Cog3DVect3 p0 = origin.MapPoint(t0);
					Cog3DVect3 p1 = origin.MapPoint(t1);
					Cog3DVect3 p2 = origin.MapPoint(t2);
					Cog3DVect3 p3 = origin.MapPoint(t3);
					Cog3DLineSeg lx = new Cog3DLineSeg(p0, p1, Cog3DShapeStateConstants.SelectedOnly);
					Cog3DLineSeg ly = new Cog3DLineSeg(p0, p2, Cog3DShapeStateConstants.SelectedOnly);
					Cog3DLineSeg lz = new Cog3DLineSeg(p0, p3, Cog3DShapeStateConstants.SelectedOnly);
					mOriginXGraphic = new Cog3DLineSegGraphic(lx);
					mOriginXGraphic.Color = CogColorConstants.Red;
					mOriginYGraphic = new Cog3DLineSegGraphic(ly);
					mOriginYGraphic.Color = CogColorConstants.Green;
					mOriginZGraphic = new Cog3DLineSegGraphic(lz);
					mOriginZGraphic.Color = CogColorConstants.Blue;
				}
				Cog3DGeometryGraphicBase region = mRegionGraphic;
				Cog3DGeometryGraphicBase originX = mOriginXGraphic;
				Cog3DGeometryGraphicBase originY = mOriginYGraphic;
				Cog3DGeometryGraphicBase originZ = mOriginZGraphic;
				// Geometry is attached under a parent vision data graphic; when the display has
				// none, this step adds nothing.
				if (mDisplay.VisionDataGraphicsCount > 0)
				{
					Cog3DVisionDataGraphicBase vegr = mDisplay.GetVisionDataGraphic(0);
					if (region != null)
					{
						// The same graphic objects are shared by both displays rather than
						// duplicated.
						mDisplay.Add(region, vegr, "__default");
					}
					if ((originX != null) && (originY != null) && (originZ != null))
					{
						mDisplay.Add(originX, vegr, "__default");
						mDisplay.Add(originY, vegr, "__default");
						mDisplay.Add(originZ, vegr, "__default");
					}
				}
				if (bNeedToUseFloating && (floatingDisp.VisionDataGraphicsCount > 0))
				{
					Cog3DVisionDataGraphicBase vegr = floatingDisp.GetVisionDataGraphic(0);
					if (region != null)
					{
						floatingDisp.Add(region, vegr, "__default");
					}
					if ((originX != null) && (originY != null) && (originZ != null))
					{
						floatingDisp.Add(originX, vegr, "__default");
						floatingDisp.Add(originY, vegr, "__default");
						floatingDisp.Add(originZ, vegr, "__default");
					}
				}
			}
			catch (Exception ex)
			{
				mRegionGraphic = null;
				mOriginXGraphic = null;
				mOriginYGraphic = null;
				mOriginYGraphic = null;
				// Any failure is reported in a message box titled with mCaption instead of
				// propagating.
				MessageBox.Show(ex.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Clears both displays entirely, geometry included. It then adds a graphic built from
		/// VisionData and re-attaches the existing region and axis graphics under it, and fits both
		/// views. With null VisionData both displays are left empty.
		/// </summary>
		private void SetupVisionDataGraphic()
		{
			try 
			{
				mVisionDataGraphic = null;
				bool bNeedToUseFloating = (mFloatingDisplayForm != null);
				Cog3DDisplayV2WF floatingDisp =
					bNeedToUseFloating ? mFloatingDisplayForm.Display : null;
				// Clear also drops the geometry graphics, which is why they are re-added below
				// once the new parent exists.
				mDisplay.Clear();
				if (bNeedToUseFloating)
				{
					floatingDisp.Clear();
				}
				IPellaRioData visionData = VisionData;
				if (visionData is null)
				{
					// Returning here leaves mVisionDataGraphic null, so opening a floating window
					// afterwards adds no graphics to it.
					return;
				}
				mVisionDataGraphic = Cog3DGraphicFactory.Create(visionData, false);
				mDisplay.Add(mVisionDataGraphic, "__default");
				if (bNeedToUseFloating)
				{
					floatingDisp.Add(mVisionDataGraphic, "__default");
				}
				if (mRegionGraphic != null)
				{
					mDisplay.Add(mRegionGraphic, mVisionDataGraphic, "__default");
					if (bNeedToUseFloating)
					{
						floatingDisp.Add(mRegionGraphic, mVisionDataGraphic, "__default");
					}
				}
				if ((mOriginXGraphic != null) && (mOriginYGraphic != null) && (mOriginZGraphic != null))
				{
					mDisplay.Add(mOriginXGraphic, mVisionDataGraphic, "__default");
					mDisplay.Add(mOriginYGraphic, mVisionDataGraphic, "__default");
					mDisplay.Add(mOriginZGraphic, mVisionDataGraphic, "__default");
					if (bNeedToUseFloating)
					{
						floatingDisp.Add(mOriginXGraphic, mVisionDataGraphic, "__default");
						floatingDisp.Add(mOriginYGraphic, mVisionDataGraphic, "__default");
						floatingDisp.Add(mOriginZGraphic, mVisionDataGraphic, "__default");
					}
				}
				// Fitting happens only after all graphics are added, so the view covers the box
				// and axes as well as the data.
				mDisplay.FitView();
				if (bNeedToUseFloating)
				{
					floatingDisp.FitView();
				}
			}
			catch(Exception ex)
			{
				mVisionDataGraphic = null;
				MessageBox.Show(ex.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Chooses the range image handed to the space-name editor. It is the vision data itself if
		/// that is a CogImage16Range, or the range element of a two-element container that pairs
		/// one range image with one grey image in either order. Any other data, including null,
		/// clears the editor's image.
		/// </summary>
		private void SetupSpaceTreeSource()
		{
			CogImage16Range image16Range = null;
			IPellaRioData visionData = VisionData;
			if (visionData != null)
			{
				if (visionData as CogImage16Range != null)
				{
					image16Range = visionData as CogImage16Range;
				}
				else if (visionData as PellaRioDataContainer != null)
				{
					// TO supporting "displaying 2D image" even if space of region shape isn't in container as 2D image,
					// we defined the cases of PellaRioDataContainer. The code section is placed here.
					PellaRioDataContainer container = visionData as PellaRioDataContainer;
					// A container with a count other than two, or with a null element, leaves the
					// image null.
					if ((container.Count == 2) && 
						(container[0] != null) && 
						(container[1] != null))
					{
						// For a container of [range, grey] the range image is element 0; for
						// [grey, range] it is element 1.
						if ((container[0] as CogImage16Range != null) &&
							(container[1] as CogImage16Grey != null))
						{
							image16Range = container[0] as CogImage16Range;
						}
						else if ((container[0] as CogImage16Grey != null) &&
							(container[1] as CogImage16Range != null))
						{
							image16Range = container[1] as CogImage16Range;
						}
					}
				}
			}
			ctlSSN3D.Image = image16Range;
		}
		private void SetupSpaceName()
		{
			// The space-name editor works on the same shape object as this control.
			ctlSSN3D.Subject = Subject;
		}
		/// <summary>
		/// All +/- mouse handlers follow one pattern: they do nothing while the subject is in use,
		/// and otherwise forward the press or release to the matching inner spinner button.
		/// </summary>
		private void OnBtnSizeXMinusMouseDown(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseDown(mInnerSizeXMinus);
		}
		/// <summary>
		/// The release is forwarded separately so that the inner button sees a complete
		/// press-and-release pair.
		/// </summary>
		private void OnBtnSizeXMinusMouseUp(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseUp(mInnerSizeXMinus);
		}
		private void OnBtnSizeXPlusMouseDown(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseDown(mInnerSizeXPlus);
		}
		private void OnBtnSizeXPlusMouseUp(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseUp(mInnerSizeXPlus);
		}
		private void OnBtnSizeYMinusMouseDown(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseDown(mInnerSizeYMinus);
		}
		private void OnBtnSizeYMinusMouseUp(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseUp(mInnerSizeYMinus);
		}
		private void OnBtnSizeYPlusMouseDown(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseDown(mInnerSizeYPlus);
		}
		private void OnBtnSizeYPlusMouseUp(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseUp(mInnerSizeYPlus);
		}
		private void OnBtnSizeZMinusMouseDown(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseDown(mInnerSizeZMinus);
		}
		private void OnBtnSizeZMinusMouseUp(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseUp(mInnerSizeZMinus);
		}
		private void OnBtnSizeZPlusMouseDown(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseDown(mInnerSizeZPlus);
		}
		private void OnBtnSizeZPlusMouseUp(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseUp(mInnerSizeZPlus);
		}
		/// <summary>
		/// Translation buttons drive the spinners of the translation fields, whose ValueChanged
		/// handlers then edit the box pose.
		/// </summary>
		private void OnBtnTranslationXMinusMouseDown(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseDown(mInnerTranslationXMinus);
		}
		private void OnBtnTranslationXMinusMouseUp(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseUp(mInnerTranslationXMinus);
		}
		private void OnBtnTranslationXPlusMouseDown(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseDown(mInnerTranslationXPlus);
		}
		private void OnBtnTranslationXPlusMouseUp(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseUp(mInnerTranslationXPlus);
		}
		private void OnBtnTranslationYMinusMouseDown(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseDown(mInnerTranslationYMinus);
		}
		private void OnBtnTranslationYMinusMouseUp(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseUp(mInnerTranslationYMinus);
		}
		private void OnBtnTranslationYPlusMouseDown(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseDown(mInnerTranslationYPlus);
		}
		private void OnBtnTranslationYPlusMouseUp(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseUp(mInnerTranslationYPlus);
		}
		private void OnBtnTranslationZMinusMouseDown(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseDown(mInnerTranslationZMinus);
		}
		private void OnBtnTranslationZMinusMouseUp(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseUp(mInnerTranslationZMinus);
		}
		private void OnBtnTranslationZPlusMouseDown(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseDown(mInnerTranslationZPlus);
		}
		private void OnBtnTranslationZPlusMouseUp(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseUp(mInnerTranslationZPlus);
		}
		/// <summary>
		/// Rotation spinner steps use the field's current Increment, which is one degree in either
		/// display mode.
		/// </summary>
		private void OnBtnRotationXMinusMouseDown(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseDown(mInnerRotationXMinus);
		}
		private void OnBtnRotationXMinusMouseUp(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseUp(mInnerRotationXMinus);
		}
		private void OnBtnRotationXPlusMouseDown(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseDown(mInnerRotationXPlus);
		}
		private void OnBtnRotationXPlusMouseUp(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseUp(mInnerRotationXPlus);
		}
		/// <summary>
		/// Steps on the Y rotation spinner are bounded by the exclusive ±89.9999 degree limit set
		/// on numRotationY.
		/// </summary>
		private void OnBtnRotationYMinusMouseDown(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseDown(mInnerRotationYMinus);
		}
		private void OnBtnRotationYMinusMouseUp(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseUp(mInnerRotationYMinus);
		}
		private void OnBtnRotationYPlusMouseDown(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseDown(mInnerRotationYPlus);
		}
		private void OnBtnRotationYPlusMouseUp(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseUp(mInnerRotationYPlus);
		}
		private void OnBtnRotationZMinusMouseDown(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseDown(mInnerRotationZMinus);
		}
		private void OnBtnRotationZMinusMouseUp(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseUp(mInnerRotationZMinus);
		}
		private void OnBtnRotationZPlusMouseDown(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseDown(mInnerRotationZPlus);
		}
		private void OnBtnRotationZPlusMouseUp(object sender, MouseEventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			SendMessageMouseUp(mInnerRotationZPlus);
		}
		/// <summary>
		/// Opens at most one floating window and does nothing while the subject is in use. The new
		/// window receives the same graphic objects as the embedded display, and the window is
		/// shown modeless.
		/// </summary>
		private void OnBtnFloatingDisplayClick(object sender, EventArgs e)
		{
			if (SubjectInUse)
			{
				return;
			}
			// A second click while the window is open is ignored rather than opening another.
			if (mFloatingDisplayForm != null)
			{
				return;
			}
			try
			{
				using (CogWaitCursor cursor = new CogWaitCursor())
				{
					mFloatingDisplayForm = new Cog3DDisplayV2Form();
					mFloatingDisplayForm.Text = mCaption;
					Cog3DDisplayV2WF floatingDisplay = mFloatingDisplayForm.Display;
					// The close handler resets mFloatingDisplayForm, so later Setup* calls stop
					// updating the window and the button can open a new one.
					mFloatingDisplayForm.FormClosed += OnFloatingDisplayFormClosed;
					// Geometry needs a parent vision data graphic, so without one the window opens
					// empty.
					if (mVisionDataGraphic != null)
					{
						floatingDisplay.Add(mVisionDataGraphic, "__default");
						if (mRegionGraphic != null)
						{
							floatingDisplay.Add(mRegionGraphic, mVisionDataGraphic, "__default");
						}
						if ((mOriginXGraphic != null) && (mOriginYGraphic != null) && (mOriginZGraphic != null))
						{
							floatingDisplay.Add(mOriginXGraphic, mVisionDataGraphic, "__default");
							floatingDisplay.Add(mOriginYGraphic, mVisionDataGraphic, "__default");
							floatingDisplay.Add(mOriginZGraphic, mVisionDataGraphic, "__default");
						}
						floatingDisplay.FitView();
					}
					mFloatingDisplayForm.Show();
				}
			}
			catch(Exception ex)
			{
				// Errors while creating the window are reported in a message box;
				// mFloatingDisplayForm may already be set if the failure came after its creation.
				MessageBox.Show(ex.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Detaching the handler and clearing the field lets the next click on the floating-display
		/// button create a fresh window.
		/// </summary>
		private void OnFloatingDisplayFormClosed(object sender, FormClosedEventArgs e)
		{
			if (mFloatingDisplayForm != null)
			{
				mFloatingDisplayForm.FormClosed -= OnFloatingDisplayFormClosed;
			}
			mFloatingDisplayForm = null;
		}
		/// <summary>
		/// Toggles the rotation fields between degrees and radians, judged by whether numRotationX
		/// holds the converter. The values handed to the edit methods stay radians, because with no
		/// converter the field shows the radian value directly.
		/// </summary>
		private void OnBtnRotationDegRadClick(object sender, EventArgs e)
		{
			bool bUseDeg = (numRotationX.ValueConverter != null);
			// Going from degrees to radians removes the converter, and going back restores it.
			ICogDoubleConverter converter = bUseDeg ? null : mRadToDegConverter;
			// One step stays one degree in both modes: an increment of 1 while degrees are shown,
			// and mDegToRadFactor (about 0.01745) while radians are shown.
			double increment = bUseDeg ? mDegToRadFactor : 1.0;
			// 1.5707945814656445 equals 89.9999 × mDegToRadFactor, the radian form of the degree
			// limit; the bounds stay exclusive because the inclusive flags were set false in
			// InitializeControls.
			double rotationYLimit = bUseDeg ? 1.5707945814656445 : 89.9999;
			double rotationNagYLimit = bUseDeg ? -1.5707945814656445 : -89.9999;
			// The button is relabeled to the mode just switched to: "rad" after leaving degrees,
			// "deg" after leaving radians.
			string btnText = bUseDeg ?
				CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkRad") :
				CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkDeg");
			numRotationX.ValueConverter = converter;
			numRotationX.Increment = increment;
			numRotationY.ValueConverter = converter;
			numRotationY.Increment = increment;
			numRotationY.Minimum = rotationNagYLimit;
			numRotationY.Maximum = rotationYLimit;
			numRotationZ.ValueConverter = converter;
			numRotationZ.Increment = increment;
			btnRotationDegRad.Text = btnText;
		}
		/// <summary>
		/// Index 0 removes the region and index 1 creates a new default box; changes written by
		/// SetupControls are ignored.
		/// </summary>
		private void OnCboRegionShapeSelectedIndexChanged(object sender, EventArgs e)
		{
			if (mWritingToControlFlag.InUse)
			{
				return;
			}
			int index = cboRegionShape.SelectedIndex;
			if (index == 0)
			{
				// Do not make a shape.  
				SetRegionSafely(null);
			}
			else if (index == 1)
			{
				// When the combo box of region shape is selected box shape, 
				// the 3D box shape, which has the specified size and transformation, is made.
				Cog3DVect3 boxSize = new Cog3DVect3(100.0, 100.0, 150.0);
				// With a size of (100,100,150), halfXY = -0.5 × 100 = -50, so the pose has
				// translation (-50,-50,0) and no rotation.
				double halfXY = (-0.5) * boxSize.X;
				Cog3DVect3 boxTranslation = new Cog3DVect3(halfXY, halfXY, 0.0);
				Cog3DTransformRigid boxPose =
					new Cog3DTransformRigid(new Cog3DTransformRotation(), boxTranslation);
				Cog3DBox box = new Cog3DBox(boxSize, boxPose, Cog3DShapeStateConstants.CenteredOnly);
				SetRegionSafely(box);
			}
		}
		/// <summary>
		/// Signature used to queue SetRegion on the property provider's delegate queue.
		/// </summary>
		private delegate void BoxDelegate(Cog3DBox aBox);
		/// <summary>
		/// Changes one component of the box size, with index 0, 1 or 2 meaning X, Y or Z; any other
		/// index changes nothing. The size is reassigned as a whole new vector, and the ref
		/// parameter is only read.
		/// </summary>
		private void ModifyBoxSize(ref Cog3DBox target, int index, double dValue)
		{
			if (target is null)
			{
				return;
			}
			// Get the current values.
			Cog3DVect3 vSize =  target.Size;
			double dSizeX = vSize.X;
			double dSizeY = vSize.Y;
			double dSizeZ = vSize.Z;
			if (index == 0)
			{
				dSizeX = dValue;
			}
			else if (index == 1)
			{
				dSizeY = dValue;
			}
			else if (index == 2)
			{
				dSizeZ = dValue;
			}
			else
			{
				return;
			}
			Cog3DVect3 vNewSize = new Cog3DVect3(dSizeX, dSizeY, dSizeZ);
			try
			{
				// If the box rejects the new size, the exception is shown in a message box and not
				// rethrown.
				target.Size = vNewSize;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Edits apply only to a Cog3DBox subject; the electric delegate runs afterwards whether or
		/// not the size setter succeeded.
		/// </summary>
		private void ModifyRegionSize(int index, double dValue)
		{
			if (Subject is null)
			{
				return;
			}
			if (!(Subject is Cog3DBox))
			{
				return;
			}
			Cog3DBox box = Subject as Cog3DBox;
			// Change the value of index + 1. 
			ModifyBoxSize(ref box, index, dValue);
			RunIfElectric();
		}
		private delegate void IndexDoubleDelegate(int index, double dValue);
		/// <summary>
		/// While the subject is in use, the edit is wrapped with its arguments and queued on the
		/// property provider; otherwise it runs at once. The translation and rotation variants
		/// follow the same pattern.
		/// </summary>
		private void ModifyRegionSizeSafely(int index, double dValue)
		{
			if(SubjectInUse)
			{
				mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new IndexDoubleDelegate(ModifyRegionSize), index, dValue));
			}
			else
			{
				ModifyRegionSize(index, dValue);
			}
		}
		/// <summary>
		/// Replaces one translation component of the scaled-unit-box pose and keeps its rotation
		/// unchanged; an index outside 0 to 2 changes nothing.
		/// </summary>
		private void ModifyBoxTranslation(ref Cog3DBox target, int index, double dValue)
		{
			if (target is null)
			{
				return;
			}
			// Get the current pose and values of translation.
			// And get the current values.
			Cog3DTransformRigid vPose =  target.GetShapeFromScaledUnitBox();
			Cog3DTransformRotation transRot = vPose.Rotation;
			Cog3DVect3 vTranslation = vPose.Translation;
			double dTranslationX = vTranslation.X;
			double dTranslationY = vTranslation.Y;
			double dTranslationZ = vTranslation.Z;
			if (index == 0)
			{
				dTranslationX = dValue;
			}
			else if (index == 1)
			{
				dTranslationY = dValue;
			}
			else if (index == 2)
			{
				dTranslationZ = dValue;
			}
			else
			{
				return;
			}
			// Change the rigid-part of the pose of box shape, 
			// i.e. the translation part between a origin of shape and the central pose of it.
			Cog3DVect3 vNewTranslation = new Cog3DVect3(dTranslationX, dTranslationY, dTranslationZ);
			Cog3DTransformRigid vNewPose = new Cog3DTransformRigid(transRot, vNewTranslation);
			try
			{
				target.SetShapeFromScaledUnitBox(vNewPose);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Same guard and electric step as ModifyRegionSize, applied to the translation.
		/// </summary>
		private void ModifyRegionTranslation(int index, double dValue)
		{
			if (Subject is null)
			{
				return;
			}
			if (!(Subject is Cog3DBox))
			{
				return;
			}
			Cog3DBox box = Subject as Cog3DBox;
			// Change the value of index + 1. 
			ModifyBoxTranslation(ref box, index, dValue);
			RunIfElectric();
		}
		private void ModifyRegionTranslationSafely(int index, double dValue)
		{
			if(SubjectInUse)
			{
				mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new IndexDoubleDelegate(ModifyRegionTranslation), index, dValue));
			}
			else
			{
				ModifyRegionTranslation(index, dValue);
			}
		}
		// It is needed to adjust operate part of rotation when it approaches to singular point. 
		private Cog3DTransformRigid ComputeNewPoseRotatedAroundY(Cog3DTransformRigid aInitialPose, double dValue)
		{
			Cog3DVect3 vTranslationErr = aInitialPose.Translation;
			Cog3DTransformRotation initialRot = aInitialPose.Rotation;
			Cog3DEulerPELVILIA initialEuler = initialRot.GetEulerPELVILIA();
			double initialRotationX = initialEuler.X;
			double initialRotationY = initialEuler.Y;
			double initialRotationZ = initialEuler.Z;
			// The difference from the current Y is applied on top of the current Y rotation,
			// leaving X and Z as read from the pose.
			double deltaY = dValue - initialRotationY;
			Cog3DVect3 xAxis = new Cog3DVect3(1.0, 0.0, 0.0);
			Cog3DVect3 yAxis = new Cog3DVect3(0.0, 1.0, 0.0);
			Cog3DVect3 zAxis = new Cog3DVect3(0.0, 0.0, 1.0);
			Cog3DAxisAngle aaInitialX = new Cog3DAxisAngle(xAxis, initialRotationX);
			Cog3DAxisAngle aaInitialY = new Cog3DAxisAngle(yAxis, initialRotationY);
			Cog3DAxisAngle aaInitialZ = new Cog3DAxisAngle(zAxis, initialRotationZ);
			Cog3DAxisAngle aaDeltaY = new Cog3DAxisAngle(yAxis, deltaY);
			Cog3DTransformRotation rotInitialX = new Cog3DTransformRotation(aaInitialX);
			Cog3DTransformRotation rotInitialY = new Cog3DTransformRotation(aaInitialY);
			Cog3DTransformRotation rotInitialZ = new Cog3DTransformRotation(aaInitialZ);
			Cog3DTransformRotation rotDeltaY = new Cog3DTransformRotation(aaDeltaY);
			Cog3DTransformRotation rotDeltaXZ = rotDeltaY.Compose(rotInitialY);
			Cog3DTransformRotation rotNewXZ = rotDeltaXZ.Compose(rotInitialX);
			// Z is applied outermost and X innermost, which matches the PELVILIA Euler order that
			// GetEulerPELVILIA read the angles from. If this order is changed, X and Z no longer mean
			// what the numeric fields show.
			Cog3DTransformRotation rotNew = rotInitialZ.Compose(rotNewXZ);
			Cog3DTransformRigid vNewPose = new Cog3DTransformRigid(rotNew, vTranslationErr);
			return vNewPose;
		}
		/// <summary>
		/// Rebuilds the rotation from PELVILIA Euler angles with X (index 0) or Z (index 2)
		/// replaced, keeping the translation; any other index rebuilds the rotation from unchanged
		/// angles.
		/// </summary>
		private Cog3DTransformRigid ComputeNewPoseRotatedAroundXorZ(
			Cog3DTransformRigid aInitialPose, int index, double dValue)
		{
			Cog3DVect3 vTranslationErr = aInitialPose.Translation;
			Cog3DTransformRotation initialRot = aInitialPose.Rotation;
			Cog3DEulerPELVILIA initialEuler = initialRot.GetEulerPELVILIA();
			double rotationX = initialEuler.X;
			double rotationY = initialEuler.Y;
			double rotationZ = initialEuler.Z;
			if (index == 0)
			{
				rotationX = dValue;
			}
			else if (index == 2)
			{
				rotationZ = dValue;
			}
			Cog3DEulerPELVILIA newEuler = new Cog3DEulerPELVILIA(rotationX, rotationY, rotationZ);
			Cog3DTransformRotation vNewRot = new Cog3DTransformRotation(newEuler);
			Cog3DTransformRigid vNewPose = new Cog3DTransformRigid(vNewRot, vTranslationErr);
			return vNewPose;
		}
		/// <summary>
		/// Index 1 takes the separate Y path and every other index takes the X/Z path; a failure
		/// from SetShapeFromScaledUnitBox is shown in a message box.
		/// </summary>
		private void ModifyBoxRotation(ref Cog3DBox target, int index, double dValue)
		{
			if (target is null)
			{
				return;
			}
			// Get the current pose and values of translation.
			// And get the current values.
			Cog3DTransformRigid vPose =  target.GetShapeFromScaledUnitBox();
			Cog3DTransformRigid vNewPose;
			// Y component maintains some consistent context with respect to X and Z components.
			// So we need the exclusive method to update the value of Y.
			if (index == 1)
			{
				vNewPose = ComputeNewPoseRotatedAroundY(vPose, dValue);
			}
			else
			{
				vNewPose = ComputeNewPoseRotatedAroundXorZ(vPose, index, dValue);
			}
			try
			{
				target.SetShapeFromScaledUnitBox(vNewPose);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Same guard and electric step as ModifyRegionSize, applied to the rotation.
		/// </summary>
		private void ModifyRegionRotation(int index, double dValue)
		{
			if (Subject is null)
			{
				return;
			}
			if (!(Subject is Cog3DBox))
			{
				return;
			}
			Cog3DBox box = Subject as Cog3DBox;
			// Change the value of index + 1. 
			ModifyBoxRotation(ref box, index, dValue);
			RunIfElectric();
		}
		private void ModifyRegionRotationSafely(int index, double dValue)
		{
			if(SubjectInUse)
			{
				mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new IndexDoubleDelegate(ModifyRegionRotation), index, dValue));
			}
			else
			{
				ModifyRegionRotation(index, dValue);
			}
		}
		/// <summary>
		/// Replaces the subject through the Subject setter; null removes the region.
		/// </summary>
		private void SetRegion(Cog3DBox aBox)
		{
			ICog3DShape subject = aBox;
			Subject = subject;
			RunIfElectric();
		}
		/// <summary>
		/// Queues the replacement while the subject is in use, otherwise applies it at once.
		/// </summary>
		private void SetRegionSafely(Cog3DBox aBox)
		{
			if (SubjectInUse)
			{
				mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new BoxDelegate(SetRegion), aBox));
			}
			else
			{
				SetRegion(aBox);
			}
		}
		/// <summary>
		/// Each value handler ignores writes made by SetupControls and passes its field's value
		/// with its axis index (0 = X, 1 = Y, 2 = Z) to the matching *Safely method.
		/// </summary>
		private void OnNumSizeXValueChanged(object sender, EventArgs e)
		{
			if (mWritingToControlFlag.InUse)
			{
				return;
			}
			double dValue = numSizeX.Value;
			ModifyRegionSizeSafely(0, dValue);
		}
		private void OnNumSizeYValueChanged(object sender, EventArgs e)
		{
			if (mWritingToControlFlag.InUse)
			{
				return;
			}
			double dValue = numSizeY.Value;
			ModifyRegionSizeSafely(1, dValue);
		}
		private void OnNumSizeZValueChanged(object sender, EventArgs e)
		{
			if (mWritingToControlFlag.InUse)
			{
				return;
			}
			double dValue = numSizeZ.Value;
			ModifyRegionSizeSafely(2, dValue);
		}
		private void OnNumTranslationXValueChanged(object sender, EventArgs e)
		{
			if (mWritingToControlFlag.InUse)
			{
				return;
			}
			double dValue = numTranslationX.Value;
			ModifyRegionTranslationSafely(0, dValue);
		}
		private void OnNumTranslationYValueChanged(object sender, EventArgs e)
		{
			if (mWritingToControlFlag.InUse)
			{
				return;
			}
			double dValue = numTranslationY.Value;
			ModifyRegionTranslationSafely(1, dValue);
		}
		private void OnNumTranslationZValueChanged(object sender, EventArgs e)
		{
			if (mWritingToControlFlag.InUse)
			{
				return;
			}
			double dValue = numTranslationZ.Value;
			ModifyRegionTranslationSafely(2, dValue);
		}
		private void OnNumRotationXValueChanged(object sender, EventArgs e)
		{
			if (mWritingToControlFlag.InUse)
			{
				return;
			}
			double dValue = numRotationX.Value;
			ModifyRegionRotationSafely(0, dValue);
		}
		private void OnNumRotationYValueChanged(object sender, EventArgs e)
		{
			if (mWritingToControlFlag.InUse)
			{
				return;
			}
			// The value handed on is in radians in either display mode, which matches what the
			// Euler and axis-angle constructors receive.
			double dValue = numRotationY.Value;
			ModifyRegionRotationSafely(1, dValue);
		}
		private void OnNumRotationZValueChanged(object sender, EventArgs e)
		{
			if (mWritingToControlFlag.InUse)
			{
				return;
			}
			double dValue = numRotationZ.Value;
			ModifyRegionRotationSafely(2, dValue);
		}
		#endregion Local Utilities
		#region Disposing
		/// <summary>
		/// Only a disposing call releases managed objects. The gates go first, then the embedded
		/// display, then the floating window, then designer components, and the base class is
		/// disposed last.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// First, you must dispose items of the list (mGates).
				foreach(ICogGate gate in mGates)
				{
					gate.Dispose();
				}
				// Fields are nulled after disposal so that a repeated call skips them.
				if(mDisplay != null)
				{
					mDisplay.Dispose();
					mDisplay = null;
				}
				if(mFloatingDisplayForm != null)
				{
					mFloatingDisplayForm.Dispose();
					mFloatingDisplayForm = null;
				}
				// Clean up any resources being used.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion Disposing
		#region Component Designer generated code
		/// <summary>
		/// Designer-built layout. The initial values set here, such as size and translation fields
		/// at 1, are overwritten by SetupControls in the constructor. The size fields have an
		/// exclusive minimum of 0, so a size must be greater than zero.
		/// </summary>
		private void InitializeComponent()
		{
			pnlDisplay = new Panel();
			btnFloatingDisplay = new Button();
			grpRotation = new GroupBox();
			btnRotationZPlus = new Button();
			btnRotationZMinus = new Button();
			btnRotationXMinus = new Button();
			btnRotationXPlus = new Button();
			btnRotationYMinus = new Button();
			btnRotationYPlus = new Button();
			btnRotationDegRad = new Button();
			lblRotationZ = new Label();
			lblRotationY = new Label();
			lblRotationX = new Label();
			numRotationZ = new CogNumericUpDown();
			numRotationY = new CogNumericUpDown();
			numRotationX = new CogNumericUpDown();
			grpTranslation = new GroupBox();
			btnTranslationXMinus = new Button();
			btnTranslationYMinus = new Button();
			btnTranslationXPlus = new Button();
			btnTranslationYPlus = new Button();
			btnTranslationZMinus = new Button();
			btnTranslationZPlus = new Button();
			lblTranslationZ = new Label();
			lblTranslationY = new Label();
			lblTranslationX = new Label();
			numTranslationZ = new CogNumericUpDown();
			numTranslationY = new CogNumericUpDown();
			numTranslationX = new CogNumericUpDown();
			grpSize = new GroupBox();
			btnSizeXMinus = new Button();
			btnSizeYMinus = new Button();
			btnSizeZMinus = new Button();
			btnSizeXPlus = new Button();
			btnSizeYPlus = new Button();
			btnSizeZPlus = new Button();
			lblSizeZ = new Label();
			lblSizeY = new Label();
			lblSizeX = new Label();
			numSizeZ = new CogNumericUpDown();
			numSizeY = new CogNumericUpDown();
			numSizeX = new CogNumericUpDown();
			cboRegionShape = new ComboBox();
			lblRegionShape = new Label();
			ctlSSN3D = new Cog3DAlignSSN3DEditV2();
			grpRotation.SuspendLayout();
			grpTranslation.SuspendLayout();
			grpSize.SuspendLayout();
			SuspendLayout();
			// pnlDisplay
			pnlDisplay.BorderStyle = BorderStyle.FixedSingle;
			pnlDisplay.Location = new Point(2, 2);
			pnlDisplay.Name = "pnlDisplay";
			pnlDisplay.Size = new Size(270, 282);
			pnlDisplay.TabIndex = 1;
			// btnFloatingDisplay
			btnFloatingDisplay.Location = new Point(2, 288);
			btnFloatingDisplay.Name = "btnFloatingDisplay";
			btnFloatingDisplay.Size = new Size(270, 23);
			btnFloatingDisplay.TabIndex = 5;
			btnFloatingDisplay.Text = "Floating 3D Display";
			btnFloatingDisplay.UseVisualStyleBackColor = true;
			// grpRotation
			grpRotation.Controls.Add(btnRotationZPlus);
			grpRotation.Controls.Add(btnRotationZMinus);
			grpRotation.Controls.Add(btnRotationXMinus);
			grpRotation.Controls.Add(btnRotationXPlus);
			grpRotation.Controls.Add(btnRotationYMinus);
			grpRotation.Controls.Add(btnRotationYPlus);
			grpRotation.Controls.Add(btnRotationDegRad);
			grpRotation.Controls.Add(lblRotationZ);
			grpRotation.Controls.Add(lblRotationY);
			grpRotation.Controls.Add(lblRotationX);
			grpRotation.Controls.Add(numRotationZ);
			grpRotation.Controls.Add(numRotationY);
			grpRotation.Controls.Add(numRotationX);
			grpRotation.Location = new Point(280, 258);
			grpRotation.Name = "grpRotation";
			grpRotation.Size = new Size(190, 88);
			grpRotation.TabIndex = 6;
			grpRotation.TabStop = false;
			grpRotation.Text = "~Rotation";
			// btnRotationZPlus
			btnRotationZPlus.Location = new Point(160, 62);
			btnRotationZPlus.Name = "btnRotationZPlus";
			btnRotationZPlus.Size = new Size(23, 20);
			btnRotationZPlus.TabIndex = 39;
			btnRotationZPlus.Text = "+";
			btnRotationZPlus.UseVisualStyleBackColor = true;
			// btnRotationZMinus
			btnRotationZMinus.Location = new Point(69, 62);
			btnRotationZMinus.Name = "btnRotationZMinus";
			btnRotationZMinus.Size = new Size(23, 20);
			btnRotationZMinus.TabIndex = 38;
			btnRotationZMinus.Text = "-";
			btnRotationZMinus.UseVisualStyleBackColor = true;
			// btnRotationXMinus
			btnRotationXMinus.Location = new Point(69, 14);
			btnRotationXMinus.Name = "btnRotationXMinus";
			btnRotationXMinus.Size = new Size(23, 20);
			btnRotationXMinus.TabIndex = 37;
			btnRotationXMinus.Text = "-";
			btnRotationXMinus.UseVisualStyleBackColor = true;
			// btnRotationXPlus
			btnRotationXPlus.Location = new Point(160, 14);
			btnRotationXPlus.Name = "btnRotationXPlus";
			btnRotationXPlus.Size = new Size(23, 20);
			btnRotationXPlus.TabIndex = 36;
			btnRotationXPlus.Text = "+";
			btnRotationXPlus.UseVisualStyleBackColor = true;
			// btnRotationYMinus
			btnRotationYMinus.Location = new Point(69, 38);
			btnRotationYMinus.Name = "btnRotationYMinus";
			btnRotationYMinus.Size = new Size(23, 20);
			btnRotationYMinus.TabIndex = 35;
			btnRotationYMinus.Text = "-";
			btnRotationYMinus.UseVisualStyleBackColor = true;
			// btnRotationYPlus
			btnRotationYPlus.Location = new Point(160, 38);
			btnRotationYPlus.Name = "btnRotationYPlus";
			btnRotationYPlus.Size = new Size(23, 20);
			btnRotationYPlus.TabIndex = 34;
			btnRotationYPlus.Text = "+";
			btnRotationYPlus.UseVisualStyleBackColor = true;
			// btnRotationDegRad
			btnRotationDegRad.Location = new Point(5, 37);
			btnRotationDegRad.Name = "btnRotationDegRad";
			btnRotationDegRad.Size = new Size(35, 23);
			btnRotationDegRad.TabIndex = 33;
			btnRotationDegRad.Text = "deg";
			btnRotationDegRad.UseVisualStyleBackColor = true;
			// lblRotationZ
			lblRotationZ.AutoSize = true;
			lblRotationZ.Location = new Point(41, 66);
			lblRotationZ.Name = "lblRotationZ";
			lblRotationZ.Size = new Size(24, 13);
			lblRotationZ.TabIndex = 27;
			lblRotationZ.Text = "~Z:";
			// lblRotationY
			lblRotationY.AutoSize = true;
			lblRotationY.Location = new Point(41, 42);
			lblRotationY.Name = "lblRotationY";
			lblRotationY.Size = new Size(24, 13);
			lblRotationY.TabIndex = 26;
			lblRotationY.Text = "~Y:";
			// lblRotationX
			lblRotationX.AutoSize = true;
			lblRotationX.Location = new Point(41, 18);
			lblRotationX.Name = "lblRotationX";
			lblRotationX.Size = new Size(24, 13);
			lblRotationX.TabIndex = 25;
			lblRotationX.Text = "~X:";
			// numRotationZ
			mElectricProvider.SetElectric(numRotationZ, true);
			mElectricProvider.SetElectricIconPadding(numRotationZ, 25);
			numRotationZ.HideSpinnersAlways = true;
			numRotationZ.Location = new Point(95, 62);
			numRotationZ.Name = "numRotationZ";
			numRotationZ.Size = new Size(62, 20);
			numRotationZ.TabIndex = 6;
			// numRotationY
			mElectricProvider.SetElectric(numRotationY, true);
			mElectricProvider.SetElectricIconPadding(numRotationY, 25);
			numRotationY.HideSpinnersAlways = true;
			numRotationY.Location = new Point(95, 38);
			numRotationY.Maximum = 89.9999;
			numRotationY.MaximumInclusive = false;
			numRotationY.Minimum = -89.9999;
			numRotationY.MinimumInclusive = false;
			numRotationY.Name = "numRotationY";
			numRotationY.Size = new Size(62, 20);
			numRotationY.TabIndex = 5;
			// numRotationX
			mElectricProvider.SetElectric(numRotationX, true);
			mElectricProvider.SetElectricIconPadding(numRotationX, 25);
			numRotationX.HideSpinnersAlways = true;
			numRotationX.Location = new Point(95, 14);
			numRotationX.Name = "numRotationX";
			numRotationX.Size = new Size(62, 20);
			numRotationX.TabIndex = 4;
			// grpTranslation
			grpTranslation.Controls.Add(btnTranslationXMinus);
			grpTranslation.Controls.Add(btnTranslationYMinus);
			grpTranslation.Controls.Add(btnTranslationXPlus);
			grpTranslation.Controls.Add(btnTranslationYPlus);
			grpTranslation.Controls.Add(btnTranslationZMinus);
			grpTranslation.Controls.Add(btnTranslationZPlus);
			grpTranslation.Controls.Add(lblTranslationZ);
			grpTranslation.Controls.Add(lblTranslationY);
			grpTranslation.Controls.Add(lblTranslationX);
			grpTranslation.Controls.Add(numTranslationZ);
			grpTranslation.Controls.Add(numTranslationY);
			grpTranslation.Controls.Add(numTranslationX);
			grpTranslation.Location = new Point(280, 169);
			grpTranslation.Name = "grpTranslation";
			grpTranslation.Size = new Size(190, 88);
			grpTranslation.TabIndex = 7;
			grpTranslation.TabStop = false;
			grpTranslation.Text = "~Translation";
			// btnTranslationXMinus
			btnTranslationXMinus.Location = new Point(51, 14);
			btnTranslationXMinus.Name = "btnTranslationXMinus";
			btnTranslationXMinus.Size = new Size(23, 20);
			btnTranslationXMinus.TabIndex = 42;
			btnTranslationXMinus.Text = "-";
			btnTranslationXMinus.UseVisualStyleBackColor = true;
			// btnTranslationYMinus
			btnTranslationYMinus.Location = new Point(51, 38);
			btnTranslationYMinus.Name = "btnTranslationYMinus";
			btnTranslationYMinus.Size = new Size(23, 20);
			btnTranslationYMinus.TabIndex = 41;
			btnTranslationYMinus.Text = "-";
			btnTranslationYMinus.UseVisualStyleBackColor = true;
			// btnTranslationXPlus
			btnTranslationXPlus.Location = new Point(160, 14);
			btnTranslationXPlus.Name = "btnTranslationXPlus";
			btnTranslationXPlus.Size = new Size(23, 20);
			btnTranslationXPlus.TabIndex = 40;
			btnTranslationXPlus.Text = "+";
			btnTranslationXPlus.UseVisualStyleBackColor = true;
			// btnTranslationYPlus
			btnTranslationYPlus.Location = new Point(160, 38);
			btnTranslationYPlus.Name = "btnTranslationYPlus";
			btnTranslationYPlus.Size = new Size(23, 20);
			btnTranslationYPlus.TabIndex = 39;
			btnTranslationYPlus.Text = "+";
			btnTranslationYPlus.UseVisualStyleBackColor = true;
			// btnTranslationZMinus
			btnTranslationZMinus.Location = new Point(51, 62);
			btnTranslationZMinus.Name = "btnTranslationZMinus";
			btnTranslationZMinus.Size = new Size(23, 20);
			btnTranslationZMinus.TabIndex = 38;
			btnTranslationZMinus.Text = "-";
			btnTranslationZMinus.UseVisualStyleBackColor = true;
			// btnTranslationZPlus
			btnTranslationZPlus.Location = new Point(160, 62);
			btnTranslationZPlus.Name = "btnTranslationZPlus";
			btnTranslationZPlus.Size = new Size(23, 20);
			btnTranslationZPlus.TabIndex = 37;
			btnTranslationZPlus.Text = "+";
			btnTranslationZPlus.UseVisualStyleBackColor = true;
			// lblTranslationZ
			lblTranslationZ.AutoSize = true;
			lblTranslationZ.Location = new Point(23, 66);
			lblTranslationZ.Name = "lblTranslationZ";
			lblTranslationZ.Size = new Size(24, 13);
			lblTranslationZ.TabIndex = 26;
			lblTranslationZ.Text = "~Z:";
			// lblTranslationY
			lblTranslationY.AutoSize = true;
			lblTranslationY.Location = new Point(23, 42);
			lblTranslationY.Name = "lblTranslationY";
			lblTranslationY.Size = new Size(24, 13);
			lblTranslationY.TabIndex = 25;
			lblTranslationY.Text = "~Y:";
			// lblTranslationX
			lblTranslationX.AutoSize = true;
			lblTranslationX.Location = new Point(23, 18);
			lblTranslationX.Name = "lblTranslationX";
			lblTranslationX.Size = new Size(24, 13);
			lblTranslationX.TabIndex = 24;
			lblTranslationX.Text = "~X:";
			// numTranslationZ
			mElectricProvider.SetElectric(numTranslationZ, true);
			mElectricProvider.SetElectricIconPadding(numTranslationZ, 25);
			numTranslationZ.HideSpinnersAlways = true;
			numTranslationZ.Location = new Point(77, 62);
			numTranslationZ.Name = "numTranslationZ";
			numTranslationZ.Size = new Size(80, 20);
			numTranslationZ.TabIndex = 5;
			numTranslationZ.Value = 1;
			// numTranslationY
			mElectricProvider.SetElectric(numTranslationY, true);
			mElectricProvider.SetElectricIconPadding(numTranslationY, 25);
			numTranslationY.HideSpinnersAlways = true;
			numTranslationY.Location = new Point(77, 38);
			numTranslationY.Name = "numTranslationY";
			numTranslationY.Size = new Size(80, 20);
			numTranslationY.TabIndex = 4;
			numTranslationY.Value = 1;
			// numTranslationX
			mElectricProvider.SetElectric(numTranslationX, true);
			mElectricProvider.SetElectricIconPadding(numTranslationX, 25);
			numTranslationX.HideSpinnersAlways = true;
			numTranslationX.Location = new Point(77, 14);
			numTranslationX.Name = "numTranslationX";
			numTranslationX.Size = new Size(80, 20);
			numTranslationX.TabIndex = 3;
			numTranslationX.Value = 1;
			// grpSize
			grpSize.Controls.Add(btnSizeXMinus);
			grpSize.Controls.Add(btnSizeYMinus);
			grpSize.Controls.Add(btnSizeZMinus);
			grpSize.Controls.Add(btnSizeXPlus);
			grpSize.Controls.Add(btnSizeYPlus);
			grpSize.Controls.Add(btnSizeZPlus);
			grpSize.Controls.Add(lblSizeZ);
			grpSize.Controls.Add(lblSizeY);
			grpSize.Controls.Add(lblSizeX);
			grpSize.Controls.Add(numSizeZ);
			grpSize.Controls.Add(numSizeY);
			grpSize.Controls.Add(numSizeX);
			grpSize.Location = new Point(280, 80);
			grpSize.Name = "grpSize";
			grpSize.Size = new Size(190, 88);
			grpSize.TabIndex = 8;
			grpSize.TabStop = false;
			grpSize.Text = "~Size";
			// btnSizeXMinus
			btnSizeXMinus.Location = new Point(51, 14);
			btnSizeXMinus.Name = "btnSizeXMinus";
			btnSizeXMinus.Size = new Size(23, 20);
			btnSizeXMinus.TabIndex = 46;
			btnSizeXMinus.Text = "-";
			btnSizeXMinus.UseVisualStyleBackColor = true;
			// btnSizeYMinus
			btnSizeYMinus.Location = new Point(51, 38);
			btnSizeYMinus.Name = "btnSizeYMinus";
			btnSizeYMinus.Size = new Size(23, 20);
			btnSizeYMinus.TabIndex = 45;
			btnSizeYMinus.Text = "-";
			btnSizeYMinus.UseVisualStyleBackColor = true;
			// btnSizeZMinus
			btnSizeZMinus.Location = new Point(51, 62);
			btnSizeZMinus.Name = "btnSizeZMinus";
			btnSizeZMinus.Size = new Size(23, 20);
			btnSizeZMinus.TabIndex = 44;
			btnSizeZMinus.Text = "-";
			btnSizeZMinus.UseVisualStyleBackColor = true;
			// btnSizeXPlus
			btnSizeXPlus.Location = new Point(160, 14);
			btnSizeXPlus.Name = "btnSizeXPlus";
			btnSizeXPlus.Size = new Size(23, 20);
			btnSizeXPlus.TabIndex = 43;
			btnSizeXPlus.Text = "+";
			btnSizeXPlus.UseVisualStyleBackColor = true;
			// btnSizeYPlus
			btnSizeYPlus.Location = new Point(160, 38);
			btnSizeYPlus.Name = "btnSizeYPlus";
			btnSizeYPlus.Size = new Size(23, 20);
			btnSizeYPlus.TabIndex = 42;
			btnSizeYPlus.Text = "+";
			btnSizeYPlus.UseVisualStyleBackColor = true;
			// btnSizeZPlus
			btnSizeZPlus.Location = new Point(160, 62);
			btnSizeZPlus.Name = "btnSizeZPlus";
			btnSizeZPlus.Size = new Size(23, 20);
			btnSizeZPlus.TabIndex = 41;
			btnSizeZPlus.Text = "+";
			btnSizeZPlus.UseVisualStyleBackColor = true;
			// lblSizeZ
			lblSizeZ.AutoSize = true;
			lblSizeZ.Location = new Point(23, 66);
			lblSizeZ.Name = "lblSizeZ";
			lblSizeZ.Size = new Size(24, 13);
			lblSizeZ.TabIndex = 25;
			lblSizeZ.Text = "~Z:";
			// lblSizeY
			lblSizeY.AutoSize = true;
			lblSizeY.Location = new Point(23, 42);
			lblSizeY.Name = "lblSizeY";
			lblSizeY.Size = new Size(24, 13);
			lblSizeY.TabIndex = 24;
			lblSizeY.Text = "~Y:";
			// lblSizeX
			lblSizeX.AutoSize = true;
			lblSizeX.Location = new Point(23, 18);
			lblSizeX.Name = "lblSizeX";
			lblSizeX.Size = new Size(24, 13);
			lblSizeX.TabIndex = 23;
			lblSizeX.Text = "~X:";
			// numSizeZ
			mElectricProvider.SetElectric(numSizeZ, true);
			mElectricProvider.SetElectricIconPadding(numSizeZ, 25);
			numSizeZ.HideSpinnersAlways = true;
			numSizeZ.Location = new Point(77, 62);
			numSizeZ.Minimum = 0;
			numSizeZ.MinimumInclusive = false;
			numSizeZ.Name = "numSizeZ";
			numSizeZ.Size = new Size(80, 20);
			numSizeZ.TabIndex = 4;
			numSizeZ.Value = 1;
			// numSizeY
			mElectricProvider.SetElectric(numSizeY, true);
			mElectricProvider.SetElectricIconPadding(numSizeY, 25);
			numSizeY.HideSpinnersAlways = true;
			numSizeY.Location = new Point(77, 38);
			numSizeY.Minimum = 0;
			numSizeY.MinimumInclusive = false;
			numSizeY.Name = "numSizeY";
			numSizeY.Size = new Size(80, 20);
			numSizeY.TabIndex = 3;
			numSizeY.Value = 1;
			// numSizeX
			mElectricProvider.SetElectric(numSizeX, true);
			mElectricProvider.SetElectricIconPadding(numSizeX, 25);
			numSizeX.HideSpinnersAlways = true;
			numSizeX.Location = new Point(77, 14);
			numSizeX.Minimum = 0;
			numSizeX.MinimumInclusive = false;
			numSizeX.Name = "numSizeX";
			numSizeX.Size = new Size(80, 20);
			numSizeX.TabIndex = 2;
			numSizeX.Value = 1;
			// cboRegionShape
			cboRegionShape.DropDownStyle = ComboBoxStyle.DropDownList;
			mElectricProvider.SetElectric(cboRegionShape, true);
			cboRegionShape.FormattingEnabled = true;
			cboRegionShape.Location = new Point(286, 19);
			cboRegionShape.Name = "cboRegionShape";
			cboRegionShape.Size = new Size(180, 21);
			cboRegionShape.TabIndex = 31;
			// lblRegionShape
			lblRegionShape.AutoSize = true;
			lblRegionShape.Location = new Point(286, 2);
			lblRegionShape.Name = "lblRegionShape";
			lblRegionShape.Size = new Size(85, 13);
			lblRegionShape.TabIndex = 32;
			lblRegionShape.Text = "~Region Shape:";
			// ctlSSN3D
			ctlSSN3D.Location = new Point(278, 45);
			ctlSSN3D.Name = "ctlSSN3D";
			ctlSSN3D.ReadOnly = false;
			ctlSSN3D.Size = new Size(193, 34);
			ctlSSN3D.TabIndex = 34;
			// Cog3DAlignRegionEditV2
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(ctlSSN3D);
			Controls.Add(lblRegionShape);
			Controls.Add(cboRegionShape);
			Controls.Add(grpSize);
			Controls.Add(grpTranslation);
			Controls.Add(grpRotation);
			Controls.Add(btnFloatingDisplay);
			Controls.Add(pnlDisplay);
			Name = "Cog3DAlignRegionEditV2";
			Size = new Size(474, 350);
			grpRotation.ResumeLayout(false);
			grpRotation.PerformLayout();
			grpTranslation.ResumeLayout(false);
			grpTranslation.PerformLayout();
			grpSize.ResumeLayout(false);
			grpSize.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion Component Designer generated code
		#region Nested Types
		/// <summary>
		/// Converts a value in radians to degrees for display, and back.
		/// </summary>
		private class RadToDegConverter : ICogDoubleConverter
		{
			/// <summary>
			/// Stateless; one instance is shared by the three rotation fields.
			/// </summary>
			public RadToDegConverter()
			{
			}
			/// <summary>
			/// Converts the stored radian value to degrees for display: 1 rad gives about 57.2958
			/// and π/2 gives 90.
			/// </summary>
			public double ConvertTo(double radianValue)
			{
				return radianValue * mRadToDegFactor;
			}
			/// <summary>
			/// Converts a typed degree value back to the stored radians: 90 gives about 1.5707963.
			/// </summary>
			public double ConvertFrom(double degreeValue)
			{
				return degreeValue * mDegToRadFactor;
			}
		}
		#endregion Nested Types
	}
}
