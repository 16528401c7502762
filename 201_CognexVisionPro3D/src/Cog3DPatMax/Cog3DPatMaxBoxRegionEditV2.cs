/*
 * Edits a 3D box region through nine numeric fields for size, translation and rotation about X, Y
 * and Z, plus a space-name child control, ctlSSN3D, that is given the same box. SetupControls
 * copies the box's size and its pose from GetShapeFromScaledUnitBox into the fields while
 * mWritingToControlFlag is held, and the ValueChanged handlers check that flag so they act only on
 * user edits. A user edit goes to a ...Safely method: while the subject is in use the change is
 * queued on mPropertyProvider.DelegateQueue, otherwise it is applied to the box at once and
 * RunIfElectric may run the electric delegate. The visible plus and minus buttons forward their
 * mouse presses to the spinner buttons hidden inside each numeric field. A toggle button switches
 * the three rotation fields between degree and radian display.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;

using Cognex.VisionPro3D.Implementation;
using Cognex.VisionPro3D.Implementation.Internal;
using Cognex.VisionPro3D.Controls.Resources;

namespace Cognex.VisionPro3D.Cog3DPatMax
{
    /// <summary>
    /// Editor for the Cog3DBox.
    /// </summary>
    public partial class Cog3DPatMaxBoxRegionEditV2 : CogEditControlBaseV2 
    {
        /// <summary>
        /// Title for the error message boxes shown when the box rejects a new size or pose. It is
        /// only stored through Caption and read by the Modify methods, and stays null until Caption
        /// is set.
        /// </summary>
        private string mCaption;
        //
        private System.Windows.Forms.Button mInnerSizeXPlus;
        /// <summary>
        /// Spinner buttons found inside the numeric fields by GetMinusButtonFromCogNumericUpDown
        /// and GetPlusButtonFromCogNumericUpDown in InitializeControls, one minus and one plus per
        /// field. The visible buttons of the same name forward their mouse presses to these, so the
        /// stepping itself is done by the numeric field while its own spinners stay hidden.
        /// </summary>
        private System.Windows.Forms.Button mInnerSizeXMinus;
        private System.Windows.Forms.Button mInnerSizeYPlus;
        private System.Windows.Forms.Button mInnerSizeYMinus;
        private System.Windows.Forms.Button mInnerSizeZPlus;
        private System.Windows.Forms.Button mInnerSizeZMinus;
        private System.Windows.Forms.Button mInnerTranslationXPlus;
        private System.Windows.Forms.Button mInnerTranslationXMinus;
        private System.Windows.Forms.Button mInnerTranslationYPlus;
        private System.Windows.Forms.Button mInnerTranslationYMinus;
        private System.Windows.Forms.Button mInnerTranslationZPlus;
        private System.Windows.Forms.Button mInnerTranslationZMinus;
        private System.Windows.Forms.Button mInnerRotationXPlus;
        private System.Windows.Forms.Button mInnerRotationXMinus;
        private System.Windows.Forms.Button mInnerRotationYPlus;
        private System.Windows.Forms.Button mInnerRotationYMinus;
        private System.Windows.Forms.Button mInnerRotationZPlus;
        private System.Windows.Forms.Button mInnerRotationZMinus;
        //
        private CogInUseFlag mWritingToControlFlag;
        /// <summary>
        /// Degrees per radian, about 57.2958. RadToDegConverter multiplies by it for display, so a
        /// stored 0.5 rad shows as about 28.65.
        /// </summary>
        private const double mRadToDegFactor = 180.0 / Math.PI;
        /// <summary>
        /// Radians per degree, about 0.0174533. It turns typed degrees back into radians. In radian
        /// display it is also the step size and the scale for the Y limits: 89.9999 times this is
        /// about 1.570795, just under half of pi.
        /// </summary>
        private const double mDegToRadFactor = Math.PI / 180.0;
        /// <summary>
        /// Data source passed on to ctlSSN3D. The VisionData setter pushes each new value to the
        /// child through SetupSpaceTreeSource.
        /// </summary>
        private IPellaRioData mVisionData;
        /// <summary>
        /// One converter instance shared by all three rotation fields. btnRotationDegRad_Click
        /// picks the mode to switch to only from whether numRotationX currently holds a converter.
        /// For that reason all three fields are always changed together.
        /// </summary>
        private RadToDegConverter mRadToDegConverter;
        //--------------------------------------------------------
        private static string LocalizeString(string key)
        {
            // Looks the key up in the Cog3DResourceKeys table. Every group title and label in
            // LocalizeStrings goes through this.
            return CogLocalizer.GetString(typeof(Cog3DResourceKeys), key);
        }
        //------------------------------------------------------
        private static string WrapLocalizeString(string key)
        {
            // to 100 chars
            return CogHandy.WrapText(LocalizeString(key), 100);
        }
        //------------------------------------------------------
        private void ToolTipSet(System.Windows.Forms.Control target, string key)
        {
            // to 100 chars
            mToolTips.SetToolTip(target, CogHandy.WrapText(CogLocalizer.GetString(typeof(Cog3DResourceKeys), key), 100));
        }
        //--------------------------------------------------------
        private class RadToDegConverter : ICogDoubleConverter
        {
            /// <summary>
            /// Turns the radian value held by the field into the value shown. For example pi/2
            /// gives 90, and 0.5 gives about 28.65.
            /// </summary>
            public double ConvertTo(double radianValue)
            {
                return radianValue * mRadToDegFactor;
            }
            /// <summary>
            /// Turns a value typed in degrees back into radians for the field. For example 30 gives
            /// about 0.5236, and 90 gives about 1.5708.
            /// </summary>
            public double ConvertFrom(double degreeValue)
            {
                return degreeValue * mDegToRadFactor;
            }
        }
        //--------------------------------------------------------
        private void LocalizeStrings()
        {
            // Runs once from the constructor. It replaces the designer's tilde-prefixed
            // placeholder texts with localized strings.
            grpSize.Text          = LocalizeString("RkAlignEditRegionSize");
            grpTranslation.Text   = LocalizeString("RkAlignEditTranslation");
            grpRotation.Text      = LocalizeString("RkAlignEditRotation");
            //
            lblSizeX.Text        = LocalizeString("RkAlignEditX");
            // The same X, Y and Z keys serve all three groups, so the three rows of axis labels
            // always read alike.
            lblSizeY.Text        = LocalizeString("RkAlignEditY");
            lblSizeZ.Text        = LocalizeString("RkAlignEditZ");
            //
            lblTranslationX.Text = LocalizeString("RkAlignEditX");
            lblTranslationY.Text = LocalizeString("RkAlignEditY");
            lblTranslationZ.Text = LocalizeString("RkAlignEditZ");
            //
            lblRotationX.Text    = LocalizeString("RkAlignEditX");
            lblRotationY.Text    = LocalizeString("RkAlignEditY");
            lblRotationZ.Text    = LocalizeString("RkAlignEditZ");
            //
            ToolTipSet(lblSizeX          , "RkAlignEditRegionSizeXTipText");
            // Each axis label shares its tooltip key with the numeric field beside it, so hovering
            // over either shows the same text. The plus and minus buttons each get their own key.
            // ToolTipSet wraps every text at 100 characters.
            ToolTipSet(numSizeX          , "RkAlignEditRegionSizeXTipText");
            ToolTipSet(btnSizeXMinus     , "RkAlignEditRegionSizeXMinusTipText");
            ToolTipSet(btnSizeXPlus      , "RkAlignEditRegionSizeXPlusTipText");
            ToolTipSet(lblSizeY          , "RkAlignEditRegionSizeYTipText");
            ToolTipSet(numSizeY          , "RkAlignEditRegionSizeYTipText");
            ToolTipSet(btnSizeYMinus     , "RkAlignEditRegionSizeYMinusTipText");
            ToolTipSet(btnSizeYPlus      , "RkAlignEditRegionSizeYPlusTipText");
            ToolTipSet(lblSizeZ          , "RkAlignEditRegionSizeZTipText");
            ToolTipSet(numSizeZ          , "RkAlignEditRegionSizeZTipText");
            ToolTipSet(btnSizeZMinus     , "RkAlignEditRegionSizeZMinusTipText");
            ToolTipSet(btnSizeZPlus      , "RkAlignEditRegionSizeZPlusTipText");
            //
            ToolTipSet(lblTranslationX   , "RkAlignEditTranslationXTipText");
            ToolTipSet(numTranslationX   , "RkAlignEditTranslationXTipText");
            // Translation tooltips follow the same pattern as size: one key per label and field
            // pair, and separate keys for the minus and plus buttons.
            ToolTipSet(btnTranslationXMinus, "RkAlignEditTranslationXMinusTipText");            
            ToolTipSet(btnTranslationXPlus, "RkAlignEditTranslationXPlusTipText");            
            ToolTipSet(lblTranslationY   , "RkAlignEditTranslationYTipText");
            ToolTipSet(numTranslationY   , "RkAlignEditTranslationYTipText");
            ToolTipSet(btnTranslationYMinus, "RkAlignEditTranslationYMinusTipText");            
            ToolTipSet(btnTranslationYPlus, "RkAlignEditTranslationYPlusTipText");            
            ToolTipSet(lblTranslationZ   , "RkAlignEditTranslationZTipText");
            ToolTipSet(numTranslationZ   , "RkAlignEditTranslationZTipText");
            ToolTipSet(btnTranslationZMinus, "RkAlignEditTranslationZMinusTipText");            
            ToolTipSet(btnTranslationZPlus, "RkAlignEditTranslationZPlusTipText");            
            //
            ToolTipSet(lblRotationX      , "RkAlignEditRotationXTipText");
            // The rotation tooltips are set only here. Switching between degree and radian display
            // does not reassign them.
            ToolTipSet(numRotationX      , "RkAlignEditRotationXTipText");
            ToolTipSet(btnRotationXMinus , "RkAlignEditRotationXMinusTipText");            
            ToolTipSet(btnRotationXPlus , "RkAlignEditRotationXPlusTipText");            
            ToolTipSet(lblRotationY      , "RkAlignEditRotationYTipText");
            ToolTipSet(numRotationY      , "RkAlignEditRotationYTipText");
            ToolTipSet(btnRotationYMinus , "RkAlignEditRotationYMinusTipText");            
            ToolTipSet(btnRotationYPlus , "RkAlignEditRotationYPlusTipText");            
            ToolTipSet(lblRotationZ      , "RkAlignEditRotationZTipText");
            ToolTipSet(numRotationZ      , "RkAlignEditRotationZTipText");
            ToolTipSet(btnRotationZMinus , "RkAlignEditRotationZMinusTipText");            
            ToolTipSet(btnRotationZPlus , "RkAlignEditRotationZPlusTipText");            
            //
            ToolTipSet(btnRotationDegRad , "RkAlignEditDegRadTipText");
        }
        //--------------------------------------------------------
        private void RunIfElectric()
        {
            // Runs the electric delegate only when the editor may act directly. That means the
            // subject is not in use, a subject exists, and the electric provider is active. Each
            // Modify...Region method calls this after its change. It also runs when the box
            // rejected the change and an error box was shown, because ModifyBox... catches the
            // exception and returns normally.
            if (SubjectInUse) return;
            if (Subject == null) return;
            if (mElectricProvider.Active)
                mPropertyProvider.ExecuteElectricDelegate();
        }
        //--------------------------------------------------------
        private void SendMessageMouseDown(System.Windows.Forms.Button btnTarget)
        {
            // WM_LBUTTONDOWN
            SendMessage(btnTarget.Handle, 0x0201, 0, IntPtr.Zero);
        }

        /// <summary>
        /// Releases the inner spinner button pressed by SendMessageMouseDown. Each outer button
        /// sends the press on its MouseDown and this release on its MouseUp, so the pair brackets
        /// the whole time the user holds the outer button.
        /// </summary>
        private void SendMessageMouseUp(System.Windows.Forms.Button btnTarget)
        {
            // WM_LBUTTONUP
            SendMessage(btnTarget.Handle, 0x0202, 0, IntPtr.Zero);
        }

        /// <summary>
        /// Default constructor: the subject is not in use and delegate queuing is off.
        /// </summary>
        public Cog3DPatMaxBoxRegionEditV2() : this(false, false)
        {
        }

        /// <summary>
        /// The base always receives false for subject-in-use. The requested state is assigned only
        /// at the very end, so the controls, converter, flag and handlers that SetupEnablements and
        /// the event handlers use all exist by then.
        /// </summary>
        public Cog3DPatMaxBoxRegionEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call
            mRadToDegConverter = new RadToDegConverter();
            // Must exist before SetupControls, which writes the fields inside a using block on
            // this flag. In the same way, mRadToDegConverter must exist before InitializeControls
            // assigns it to the rotation fields.
            mWritingToControlFlag = new CogInUseFlag();
            // The order is strings, then event wiring and converters, then field values, then
            // enable states, then the space control's data source and subject.
            LocalizeStrings();
            InitializeControls();
            SetupControls();
            SetupEnablements();
            SetupSpaceTreeSource();
            SetupSpaceName();
            SubjectInUse = subjectInUse;
        }
        //--------------------------------------------------------
        // PROPERTIES
        //--------------------------------------------------------
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Caption
        {
            get { return mCaption; }
            set
            {
                // Equal values are skipped. The caption has no effect beyond titling the error
                // boxes.
                if (mCaption == value) return;
                mCaption = value;
            }
        }
        //--------------------------------------------------------
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cog3DBox Subject
        {
            // Casts whatever the base holds to Cog3DBox. Null passes through as null, and an
            // object of any other type throws InvalidCastException at this cast.
            get { return (Cog3DBox)GetSubject(); }
            set { SetSubject(value); }
        }
        //--------------------------------------------------------
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPellaRioData VisionData
        {
            get { return mVisionData; }
            set
            {
                // Skips a value that is the same reference, so ctlSSN3D is not handed the same
                // source again.
                if (mVisionData == value) return;
                mVisionData = value;
                SetupSpaceTreeSource();
            }
        }
        //--------------------------------------------------------
        // OVERRIDES
        //--------------------------------------------------------
        protected override void InitializeFromSubject()
        {
            // After the base has taken the subject, this refreshes all nine field values and the
            // enable states, where a null subject greys out the region controls. It then hands the
            // new subject to ctlSSN3D.
            base.InitializeFromSubject();
            SetupControls();
            SetupEnablements();
            SetupSpaceName();
        }
        //--------------------------------------------------------
        protected override void SubjectInUseChanged()
        {
            // Only the enable states depend on whether the subject is in use. Field values are
            // left untouched here.
            base.SubjectInUseChanged();
            SetupEnablements();
        }
        //--------------------------------------------------------
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            // Rereads every field from the box whenever it reports changed values. SetupControls
            // writes under mWritingToControlFlag, so these writes are not fed back into the box as
            // edits.
            base.SubjectValuesChanged(sender, e);
            SetupControls();
        }
        //--------------------------------------------------------
        private System.Windows.Forms.Button GetButtonFromCogNumericUpDown(string sName, CogNumericUpDown ctlNum)
        {
            // Walks the numeric field's child controls by key: pnlBackground, then pnlUpDown, then
            // the named button. The string indexer of a control collection returns null for an
            // unknown key. A missing panel therefore makes the next lookup throw, while a missing
            // or non-Button final child just yields null.
            return ((Control)ctlNum).Controls["pnlBackground"].Controls["pnlUpDown"].Controls[sName] as System.Windows.Forms.Button;
        }
        
        private System.Windows.Forms.Button GetPlusButtonFromCogNumericUpDown(CogNumericUpDown ctlNum)
        {
            // btnUp is the key fetched for the plus side, and btnDown below is the key for the
            // minus side.
            return GetButtonFromCogNumericUpDown("btnUp", ctlNum);
        }
        
        private System.Windows.Forms.Button GetMinusButtonFromCogNumericUpDown(CogNumericUpDown ctlNum)
        {
            return GetButtonFromCogNumericUpDown("btnDown", ctlNum);
        }
        //--------------------------------------------------------
        private void InitializeDisplayEnvironment()
        {
            try
            {
                Cog3DDisplayV2WF displayWF = new Cog3DDisplayV2WF();
                displayWF.Dispose();
            }
            catch (Exception)
            {
            }
        }
        //--------------------------------------------------------
        private void InitializeControls()
        {
            // Hooks the value handlers for all nine fields. Each handler ignores changes made
            // while mWritingToControlFlag is in use, so the SetupControls call that follows in the
            // constructor does not change the box.
            numSizeX.ValueChanged      += new System.EventHandler(OnNumSizeXValueChanged);
            numSizeY.ValueChanged      += new System.EventHandler(OnNumSizeYValueChanged);
            numSizeZ.ValueChanged      += new System.EventHandler(OnNumSizeZValueChanged);
            //
            numTranslationX.ValueChanged += new System.EventHandler(OnNumTranslationXValueChanged);
            numTranslationY.ValueChanged += new System.EventHandler(OnNumTranslationYValueChanged);
            numTranslationZ.ValueChanged += new System.EventHandler(OnNumTranslationZValueChanged);
            //
            numRotationX.ValueConverter = mRadToDegConverter;
            numRotationX.Increment = 1.0;
            numRotationY.ValueConverter = mRadToDegConverter;
            numRotationY.Increment = 1.0;
            numRotationZ.ValueConverter = mRadToDegConverter;
            numRotationZ.Increment = 1.0;
            numRotationX.ValueChanged  += new System.EventHandler(OnNumRotationXValueChanged);
            numRotationY.ValueChanged  += new System.EventHandler(OnNumRotationYValueChanged);
            numRotationZ.ValueChanged  += new System.EventHandler(OnNumRotationZValueChanged);
            //
            numRotationY.Minimum = -89.9999;
            numRotationY.MinimumInclusive = false;
            numRotationY.Maximum =  89.9999;
            numRotationY.MaximumInclusive = false;
            //
            mInnerSizeXMinus          = GetMinusButtonFromCogNumericUpDown(numSizeX);
            btnSizeXMinus.MouseDown  += new System.Windows.Forms.MouseEventHandler(this.OnBtnSizeXMinusMouseDown);
            btnSizeXMinus.MouseUp    += new System.Windows.Forms.MouseEventHandler(this.OnBtnSizeXMinusMouseUp);
            mInnerSizeXPlus           = GetPlusButtonFromCogNumericUpDown(numSizeX);
            btnSizeXPlus.MouseDown   += new System.Windows.Forms.MouseEventHandler(this.OnBtnSizeXPlusMouseDown);
            btnSizeXPlus.MouseUp     += new System.Windows.Forms.MouseEventHandler(this.OnBtnSizeXPlusMouseUp);
            //
            mInnerSizeYMinus          = GetMinusButtonFromCogNumericUpDown(numSizeY);
            btnSizeYMinus.MouseDown  += new System.Windows.Forms.MouseEventHandler(this.OnBtnSizeYMinusMouseDown);
            btnSizeYMinus.MouseUp    += new System.Windows.Forms.MouseEventHandler(this.OnBtnSizeYMinusMouseUp);
            mInnerSizeYPlus           = GetPlusButtonFromCogNumericUpDown(numSizeY);
            btnSizeYPlus.MouseDown   += new System.Windows.Forms.MouseEventHandler(this.OnBtnSizeYPlusMouseDown);
            btnSizeYPlus.MouseUp     += new System.Windows.Forms.MouseEventHandler(this.OnBtnSizeYPlusMouseUp);
            //
            mInnerSizeZMinus          = GetMinusButtonFromCogNumericUpDown(numSizeZ);
            btnSizeZMinus.MouseDown  += new System.Windows.Forms.MouseEventHandler(this.OnBtnSizeZMinusMouseDown);
            btnSizeZMinus.MouseUp    += new System.Windows.Forms.MouseEventHandler(this.OnBtnSizeZMinusMouseUp);
            mInnerSizeZPlus           = GetPlusButtonFromCogNumericUpDown(numSizeZ);
            btnSizeZPlus.MouseDown   += new System.Windows.Forms.MouseEventHandler(this.OnBtnSizeZPlusMouseDown);
            btnSizeZPlus.MouseUp     += new System.Windows.Forms.MouseEventHandler(this.OnBtnSizeZPlusMouseUp);
            //
            mInnerTranslationXMinus   = GetMinusButtonFromCogNumericUpDown(numTranslationX);
            btnTranslationXMinus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnBtnTranslationXMinusMouseDown);
            btnTranslationXMinus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnBtnTranslationXMinusMouseUp);
            mInnerTranslationXPlus    = GetPlusButtonFromCogNumericUpDown(numTranslationX);
            btnTranslationXPlus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnBtnTranslationXPlusMouseDown);
            btnTranslationXPlus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnBtnTranslationXPlusMouseUp);
            //
            mInnerTranslationYMinus   = GetMinusButtonFromCogNumericUpDown(numTranslationY);
            btnTranslationYMinus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnBtnTranslationYMinusMouseDown);
            btnTranslationYMinus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnBtnTranslationYMinusMouseUp);
            mInnerTranslationYPlus    = GetPlusButtonFromCogNumericUpDown(numTranslationY);
            btnTranslationYPlus.MouseDown  += new System.Windows.Forms.MouseEventHandler(this.OnBtnTranslationYPlusMouseDown);
            btnTranslationYPlus.MouseUp    += new System.Windows.Forms.MouseEventHandler(this.OnBtnTranslationYPlusMouseUp);
            //
            mInnerTranslationZMinus   = GetMinusButtonFromCogNumericUpDown(numTranslationZ);
            btnTranslationZMinus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnBtnTranslationZMinusMouseDown);
            btnTranslationZMinus.MouseUp   += new System.Windows.Forms.MouseEventHandler(this.OnBtnTranslationZMinusMouseUp);
            mInnerTranslationZPlus    = GetPlusButtonFromCogNumericUpDown(numTranslationZ);
            btnTranslationZPlus.MouseDown  += new System.Windows.Forms.MouseEventHandler(this.OnBtnTranslationZPlusMouseDown);
            btnTranslationZPlus.MouseUp    += new System.Windows.Forms.MouseEventHandler(this.OnBtnTranslationZPlusMouseUp);
            //
            mInnerRotationXMinus      = GetMinusButtonFromCogNumericUpDown(numRotationX);
            btnRotationXMinus.MouseDown  += new System.Windows.Forms.MouseEventHandler(this.OnBtnRotationXMinusMouseDown);
            btnRotationXMinus.MouseUp    += new System.Windows.Forms.MouseEventHandler(this.OnBtnRotationXMinusMouseUp);
            mInnerRotationXPlus       = GetPlusButtonFromCogNumericUpDown(numRotationX);
            btnRotationXPlus.MouseDown  += new System.Windows.Forms.MouseEventHandler(this.OnBtnRotationXPlusMouseDown);
            btnRotationXPlus.MouseUp    += new System.Windows.Forms.MouseEventHandler(this.OnBtnRotationXPlusMouseUp);
            //
            mInnerRotationYMinus      = GetMinusButtonFromCogNumericUpDown(numRotationY);
            btnRotationYMinus.MouseDown  += new System.Windows.Forms.MouseEventHandler(this.OnBtnRotationYMinusMouseDown);
            btnRotationYMinus.MouseUp    += new System.Windows.Forms.MouseEventHandler(this.OnBtnRotationYMinusMouseUp);
            mInnerRotationYPlus       = GetPlusButtonFromCogNumericUpDown(numRotationY);
            btnRotationYPlus.MouseDown  += new System.Windows.Forms.MouseEventHandler(this.OnBtnRotationYPlusMouseDown);
            btnRotationYPlus.MouseUp    += new System.Windows.Forms.MouseEventHandler(this.OnBtnRotationYPlusMouseUp);
            //
            mInnerRotationZMinus      = GetMinusButtonFromCogNumericUpDown(numRotationZ);
            btnRotationZMinus.MouseDown  += new System.Windows.Forms.MouseEventHandler(this.OnBtnRotationZMinusMouseDown);
            btnRotationZMinus.MouseUp    += new System.Windows.Forms.MouseEventHandler(this.OnBtnRotationZMinusMouseUp);
            mInnerRotationZPlus       = GetPlusButtonFromCogNumericUpDown(numRotationZ);
            btnRotationZPlus.MouseDown  += new System.Windows.Forms.MouseEventHandler(this.OnBtnRotationZPlusMouseDown);
            btnRotationZPlus.MouseUp    += new System.Windows.Forms.MouseEventHandler(this.OnBtnRotationZPlusMouseUp);
            //
            btnRotationDegRad.Click    += btnRotationDegRad_Click;
            //
            // ICogMultithreadedComponent registration
            //
            this.RegisterComponent(ctlSSN3D, true, true);
        }
        //--------------------------------------------------------
        private void SetupControls()
        {
            // With no subject, the nine values below stay 0.0 and are written to the fields as
            // such.
            Cog3DBox currentSubject = null;
            if (Subject != null) currentSubject = Subject;
            //
            double dSizeX = 0.0;
            double dSizeY = 0.0;
            double dSizeZ = 0.0;
            double dTraX  = 0.0;
            double dTraY  = 0.0;
            double dTraZ  = 0.0;
            double dRotX  = 0.0;
            double dRotY  = 0.0;
            double dRotZ  = 0.0;
            //
            if (currentSubject != null)
            {
                // Size is read directly from the box. Translation and rotation come from the rigid
                // transform returned by GetShapeFromScaledUnitBox, and the rotation is split into
                // the X, Y and Z angles of GetEulerPELVILIA.
                Cog3DVect3 size = currentSubject.Size;
                dSizeX = size.X;
                dSizeY = size.Y;
                dSizeZ = size.Z;
                Cog3DTransformRigid aShape = currentSubject.GetShapeFromScaledUnitBox();
                Cog3DVect3 translation     = aShape.Translation;
                dTraX                      = translation.X;
                dTraY                      = translation.Y;
                dTraZ                      = translation.Z;
                // The angles go into the fields exactly as read, and the rotation handlers read
                // Value back and pass it on without conversion. The field Value and the subject
                // therefore use one unit in both display modes.
                Cog3DEulerPELVILIA aEulerPELVILIA    = aShape.Rotation.GetEulerPELVILIA();
                dRotX                      = aEulerPELVILIA.X;
                dRotY                      = aEulerPELVILIA.Y;
                dRotZ                      = aEulerPELVILIA.Z;
            }
            //
            using (mWritingToControlFlag.StartUsing())
            {
                // All nine writes sit inside one using block. Every ValueChanged they raise finds
                // the flag in use and returns without touching the box.
                numSizeX.Value         = dSizeX;
                numSizeY.Value         = dSizeY;
                numSizeZ.Value         = dSizeZ;
                numTranslationX.Value  = dTraX;
                numTranslationY.Value  = dTraY;
                numTranslationZ.Value  = dTraZ;
                numRotationX.Value     = dRotX;
                numRotationY.Value     = dRotY;
                numRotationZ.Value     = dRotZ;
            }//using
        }
        //--------------------------------------------------------
        private void SetupEnablements()
        {
            // There are three cases. If the subject is in use, everything is greyed out, including
            // ctlSSN3D. If there is no subject, the region fields, their buttons and the unit
            // toggle are greyed out, but ctlSSN3D stays enabled. Otherwise everything is enabled.
            bool bEnableAll = true;
            //-----------------------
            // NOTE: these three vars have the same meaning - just
            // more friendly for the code logic used below.
            //-----------------------
            bool bEnableAllRegionCtrls = true;
            bool bEnableAllPatMaxCtrls = true;
            //-----------------------
            if (SubjectInUse)
            {
                // grey out everything
                bEnableAllRegionCtrls = false; // friendly name only
                bEnableAllPatMaxCtrls = bEnableAllRegionCtrls;      // friendly name only
                bEnableAll            = false; // same as above but for the Space Name & Space Tree controls
            }
            else if (Subject == null)
            {
                // keep the Space Name & Space Tree active, but grey out everything else
                bEnableAllRegionCtrls = false; // friendly name only
                bEnableAllPatMaxCtrls = bEnableAllRegionCtrls;      // friendly name only
            }
            //-----------------------
            numSizeX.Enabled         = bEnableAllRegionCtrls;
            numSizeY.Enabled         = bEnableAllRegionCtrls;
            numSizeZ.Enabled         = bEnableAllRegionCtrls;
            numTranslationX.Enabled  = bEnableAllRegionCtrls;
            numTranslationY.Enabled  = bEnableAllRegionCtrls;
            numTranslationZ.Enabled  = bEnableAllRegionCtrls;
            numRotationX.Enabled     = bEnableAllRegionCtrls;
            numRotationY.Enabled     = bEnableAllRegionCtrls;
            numRotationZ.Enabled     = bEnableAllRegionCtrls;
            btnSizeXMinus.Enabled    = bEnableAllRegionCtrls;
            btnSizeXPlus.Enabled     = bEnableAllRegionCtrls;
            btnSizeYMinus.Enabled    = bEnableAllRegionCtrls;
            btnSizeYPlus.Enabled     = bEnableAllRegionCtrls;
            btnSizeZMinus.Enabled    = bEnableAllRegionCtrls;
            btnSizeZPlus.Enabled     = bEnableAllRegionCtrls;
            btnTranslationXMinus.Enabled = bEnableAllRegionCtrls;            
            btnTranslationXPlus.Enabled = bEnableAllRegionCtrls;            
            btnTranslationYMinus.Enabled = bEnableAllRegionCtrls;            
            btnTranslationYPlus.Enabled = bEnableAllRegionCtrls;            
            btnTranslationZMinus.Enabled = bEnableAllRegionCtrls;            
            btnTranslationZPlus.Enabled = bEnableAllRegionCtrls;            
            btnRotationXMinus.Enabled = bEnableAllRegionCtrls;            
            btnRotationXPlus.Enabled  = bEnableAllRegionCtrls;            
            btnRotationYMinus.Enabled = bEnableAllRegionCtrls;            
            btnRotationYPlus.Enabled  = bEnableAllRegionCtrls;            
            btnRotationZMinus.Enabled = bEnableAllRegionCtrls;            
            btnRotationZPlus.Enabled  = bEnableAllRegionCtrls;            
            //------------------------
            btnRotationDegRad.Enabled = bEnableAllPatMaxCtrls;
            // NOTE: enable or disable Space Tree & Space Name controls
            ctlSSN3D.Enabled          = bEnableAll;
            //------------------------
        }
        //--------------------------------------------------------
        private void SetupSpaceTreeSource()
        {
            // Called from the constructor and from the VisionData setter, so ctlSSN3D is always
            // given the current source, including null.
            ctlSSN3D.VisionData = VisionData;
        }
        //--------------------------------------------------------
        private void SetupSpaceName()
        {
            // Gives ctlSSN3D the same box this editor edits. It is called from the constructor and
            // from InitializeFromSubject, so the two always follow the same subject.
            ctlSSN3D.Subject = Subject;
        }
        //--------------------------------------------------------
        // BUTTON MOUSE EVENT HANDLERS
        //--------------------------------------------------------
        private void OnBtnSizeXMinusMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Each forwarding handler returns while the subject is in use, on top of
            // SetupEnablements disabling the buttons in that state. No press reaches a spinner
            // then.
            if (SubjectInUse) return;
            //
            SendMessageMouseDown(mInnerSizeXMinus);
        }

        private void OnBtnSizeXMinusMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseUp(mInnerSizeXMinus);
        }
        //--------------------------------------------------------
        private void OnBtnSizeXPlusMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseDown(mInnerSizeXPlus);
        }

        private void OnBtnSizeXPlusMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseUp(mInnerSizeXPlus);
        }
        //--------------------------------------------------------
        private void OnBtnSizeYMinusMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseDown(mInnerSizeYMinus);
        }

        private void OnBtnSizeYMinusMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseUp(mInnerSizeYMinus);
        }
        //--------------------------------------------------------
        private void OnBtnSizeYPlusMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseDown(mInnerSizeYPlus);
        }

        private void OnBtnSizeYPlusMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseUp(mInnerSizeYPlus);
        }
        //--------------------------------------------------------
        private void OnBtnSizeZMinusMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseDown(mInnerSizeZMinus);
        }

        private void OnBtnSizeZMinusMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseUp(mInnerSizeZMinus);
        }
        //--------------------------------------------------------
        private void OnBtnSizeZPlusMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseDown(mInnerSizeZPlus);
        }

        private void OnBtnSizeZPlusMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseUp(mInnerSizeZPlus);
        }
        //-----------------
        private void OnBtnTranslationXMinusMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The translation handlers work like the size handlers, each pointing at the hidden
            // spinner of its own translation field.
            if (SubjectInUse) return;
            //
            SendMessageMouseDown(mInnerTranslationXMinus);
        }

        private void OnBtnTranslationXMinusMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseUp(mInnerTranslationXMinus);
        }
        //--------------------------------------------------------
        private void OnBtnTranslationXPlusMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseDown(mInnerTranslationXPlus);
        }

        private void OnBtnTranslationXPlusMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseUp(mInnerTranslationXPlus);
        }
        //--------------------------------------------------------
        private void OnBtnTranslationYMinusMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseDown(mInnerTranslationYMinus);
        }

        private void OnBtnTranslationYMinusMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseUp(mInnerTranslationYMinus);
        }
        //--------------------------------------------------------
        private void OnBtnTranslationYPlusMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseDown(mInnerTranslationYPlus);
        }

        private void OnBtnTranslationYPlusMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseUp(mInnerTranslationYPlus);
        }
        //--------------------------------------------------------
        private void OnBtnTranslationZMinusMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseDown(mInnerTranslationZMinus);
        }

        private void OnBtnTranslationZMinusMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseUp(mInnerTranslationZMinus);
        }
        //--------------------------------------------------------
        private void OnBtnTranslationZPlusMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseDown(mInnerTranslationZPlus);
        }

        private void OnBtnTranslationZPlusMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseUp(mInnerTranslationZPlus);
        }
        //------------------------
        private void OnBtnRotationXMinusMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The rotation handlers forward in the same way. The step each forwarded press
            // produces is whatever Increment the rotation field currently has, which
            // btnRotationDegRad_Click sets.
            if (SubjectInUse) return;
            //
            SendMessageMouseDown(mInnerRotationXMinus);
        }

        private void OnBtnRotationXMinusMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseUp(mInnerRotationXMinus);
        }
        //--------------------------------------------------------
        private void OnBtnRotationXPlusMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseDown(mInnerRotationXPlus);
        }

        private void OnBtnRotationXPlusMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseUp(mInnerRotationXPlus);
        }
        //--------------------------------------------------------
        private void OnBtnRotationYMinusMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseDown(mInnerRotationYMinus);
        }

        private void OnBtnRotationYMinusMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseUp(mInnerRotationYMinus);
        }
        //--------------------------------------------------------
        private void OnBtnRotationYPlusMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseDown(mInnerRotationYPlus);
        }

        private void OnBtnRotationYPlusMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseUp(mInnerRotationYPlus);
        }
        //--------------------------------------------------------
        private void OnBtnRotationZMinusMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseDown(mInnerRotationZMinus);
        }

        private void OnBtnRotationZMinusMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseUp(mInnerRotationZMinus);
        }
        //--------------------------------------------------------
        private void OnBtnRotationZPlusMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseDown(mInnerRotationZPlus);
        }

        private void OnBtnRotationZPlusMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (SubjectInUse) return;
            //
            SendMessageMouseUp(mInnerRotationZPlus);
        }
        //--------------------------------------------------------
        // OTHER EVENT HANDLERS
        //--------------------------------------------------------
        private void btnRotationDegRad_Click(object sender, System.EventArgs e)
        {
            // A converter on numRotationX means degree display, so the click switches to radians.
            // It removes the converter, sets the step to mDegToRadFactor and the Y limits to about
            // plus or minus 1.570795, and sets the button text from RkRad. With no converter it
            // switches back: shared converter, step 1.0, limits of plus or minus 89.9999, and text
            // RkDeg.
            ICogDoubleConverter aConverter = (numRotationX.ValueConverter != null)
                                           ? null
                                           : mRadToDegConverter;

            double dIncrement = (numRotationX.ValueConverter != null)
                              ? mDegToRadFactor
                              : 1.0;

            double dMaximum       = (numRotationX.ValueConverter != null)
                                  ? 89.9999 * mDegToRadFactor
                                  : 89.9999;

            double dMinimum       = (numRotationX.ValueConverter != null)
                                  ? -89.9999 * mDegToRadFactor
                                  : -89.9999;

            string btnTextReplace = (numRotationX.ValueConverter != null)
                                  ? CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkRad")
                                  : CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkDeg");

            // All three fields receive the same converter and step, and only Y receives limits. No
            // Value is assigned here.
            numRotationX.ValueConverter = aConverter;
            numRotationX.Increment      = dIncrement;
            numRotationY.ValueConverter = aConverter;
            numRotationY.Increment      = dIncrement;
            numRotationY.Minimum        = dMinimum;
            numRotationY.Maximum        = dMaximum;
            numRotationZ.ValueConverter = aConverter;
            numRotationZ.Increment      = dIncrement;
            // The button text names the mode just entered: RkRad after removing the converter and
            // RkDeg after restoring it. This matches the designer's initial "deg" for the starting
            // degree mode.
            btnRotationDegRad.Text      = btnTextReplace;
        }
        //--------------------------------------------------------
        // MODIFY CONTROLS
        //--------------------------------------------------------
        private void ModifyBoxSize(ref Cog3DBox target, int index, double dValue)
        {
            // Rebuilds the size vector from the current one, replacing only the component chosen
            // by index: 0 for X, 1 for Y, 2 for Z. Any other index returns before the box is
            // touched. target is read and mutated but never reassigned, so passing it by ref
            // leaves the caller's variable as it was.
            if (target == null) return;
            //
            Cog3DVect3 sizeOld = target.Size;
            // For example, with a size of (10, 20, 5), index 1 and a value of 8, the new vector is
            // (10, 8, 5).
            double sizeXNew    = sizeOld.X;
            double sizeYNew    = sizeOld.Y;
            double sizeZNew    = sizeOld.Z;
            //
            if (index == 0)
                sizeXNew = dValue;
            else if (index == 1)
                sizeYNew = dValue;
            else if (index == 2)
                sizeZNew = dValue;
            else
                return; // no-op...
            //
            Cog3DVect3 sizeNew = new Cog3DVect3(sizeXNew, sizeYNew, sizeZNew);
            try
            {   
                target.Size = sizeNew; //throws exception
            }
            catch (Exception exception)
            {
                // A rejected size is reported in an error box titled with Caption, and control
                // returns normally to ModifyRegionSize.
                MessageBox.Show(exception.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //--------------------------------------------------------
        private void ModifyRegionSize(int index, double dValue)
        {
            if (Subject == null) return;
            //
            if (Subject == null) return;
            // Subject is a property and cannot be passed by ref, so the box goes through the local
            // variable.
            Cog3DBox boxToModify;
            boxToModify = Subject;
            ModifyBoxSize(ref boxToModify, index, dValue);
            RunIfElectric();
        }
        //--------------------------------------------------------
        private void ModifyRegionSizeSafely(int index, double dValue)
        {
            // While the subject is in use, the change is queued as a DelegateQueueItem. It holds
            // ModifyRegionSize plus the index and value boxed in an object array, so the queued
            // item keeps the value read at the moment of the edit. Otherwise the change runs at
            // once.
            if (SubjectInUse)
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new IndexDoubleDelegate(ModifyRegionSize), new object[] { index, dValue }));
            else
                ModifyRegionSize(index, dValue);
        }
        //--------------------------------------------------------
        private void ModifyBoxTranslation(ref Cog3DBox target, int index, double dValue)
        {
            // Keeps the current rotation and replaces one translation component, then writes a new
            // rigid transform back through SetShapeFromScaledUnitBox; size is untouched. For
            // example, translation (1, 2, 3) with index 2 and value 7 becomes (1, 2, 7) with the
            // same rotation. Any index other than 0, 1 or 2 returns without a write.
            if (target == null) return;
            //
            Cog3DTransformRigid aRigidTransform = target.GetShapeFromScaledUnitBox();
            Cog3DTransformRotation aRotation    = aRigidTransform.Rotation;
            Cog3DVect3 translationOld           = aRigidTransform.Translation;
            double translationXNew              = translationOld.X;
            double translationYNew              = translationOld.Y;
            double translationZNew              = translationOld.Z;
            //
            if (index == 0)
                translationXNew = dValue;
            else if (index == 1)
                translationYNew = dValue;
            else if (index == 2)
                translationZNew = dValue;
            else
                return; // no-op...
            //
            Cog3DVect3 traNew           = new Cog3DVect3(translationXNew, translationYNew, translationZNew);
            Cog3DTransformRigid rigidTf = new Cog3DTransformRigid(aRotation, traNew);
            try
            {   
                target.SetShapeFromScaledUnitBox(rigidTf); //throws exception
            }
            catch (Exception exception)
            {
                // Errors are reported the same way as for size, titled with Caption, and
                // ModifyRegionTranslation still calls RunIfElectric afterwards.
                MessageBox.Show(exception.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //--------------------------------------------------------
        private void ModifyRegionTranslation(int index, double dValue)
        {
            if (Subject == null) return;
            //
            if (Subject == null) return;
            Cog3DBox boxToModify;
            boxToModify = Subject;
            // Same structure as ModifyRegionSize: a local copy for the ref call, then
            // RunIfElectric.
            ModifyBoxTranslation(ref boxToModify, index, dValue);
            RunIfElectric();
        }
        //--------------------------------------------------------
        private void ModifyRegionTranslationSafely(int index, double dValue)
        {
            // Same queue-or-run rule as ModifyRegionSizeSafely, with ModifyRegionTranslation as
            // the queued delegate.
            if (SubjectInUse)
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new IndexDoubleDelegate(ModifyRegionTranslation), new object[] { index, dValue }));
            else
                ModifyRegionTranslation(index, dValue);
        }
        //--------------------------------------------------------
        private Cog3DTransformRigid ComputeNewPoseRotatedAroundY(Cog3DTransformRigid aInitialPose, double dValue)
        {
            // Takes the translation and the current X, Y and Z angles from the initial pose. Only
            // the Y angle ends up replaced, and the translation is carried unchanged into the
            // result.
            Cog3DVect3 tr             = aInitialPose.Translation;
            Cog3DEulerPELVILIA aEulerPELVILIA   = aInitialPose.Rotation.GetEulerPELVILIA();
            //
            double dCurX              = aEulerPELVILIA.X;
            double dCurY              = aEulerPELVILIA.Y;
            double dCurZ              = aEulerPELVILIA.Z;
            //
            double dReqYDelta     = dValue - dCurY;
            //
            Cog3DVect3 xAxis      = new Cog3DVect3(1.0, 0.0, 0.0);
            // Unit vectors along the three axes. Each Cog3DAxisAngle below pairs one of them with
            // an angle in the same units the Euler values use.
            Cog3DVect3 yAxis      = new Cog3DVect3(0.0, 1.0, 0.0);
            Cog3DVect3 zAxis      = new Cog3DVect3(0.0, 0.0, 1.0);
            Cog3DAxisAngle x      = new Cog3DAxisAngle(xAxis, dCurX);
            Cog3DAxisAngle y      = new Cog3DAxisAngle(yAxis, dCurY);
            Cog3DAxisAngle z      = new Cog3DAxisAngle(zAxis, dCurZ);
            // A negative difference turns the other way. For example, current Y 0.5 and a request
            // of 0.2 give a delta of -0.3, and delta plus current Y again equals the requested
            // 0.2.
            Cog3DAxisAngle yDelta = new Cog3DAxisAngle(yAxis, dReqYDelta);
            // X
            Cog3DTransformRotation x_r = new Cog3DTransformRotation(x);
            Cog3DTransformRotation y_r = new Cog3DTransformRotation(y);
            Cog3DTransformRotation z_r = new Cog3DTransformRotation(z);
            Cog3DTransformRotation yDelta_r = new Cog3DTransformRotation(yDelta);
            // The Y rotation is rebuilt by composition rather than by writing a new Euler triple.
            // Two rotations about the same Y axis add, so yDelta then y gives a single Y rotation
            // of exactly dValue. For example, with current Y = 0.3 rad and a request of 0.5 rad,
            // yDelta is 0.2 rad and the combined Y rotation is 0.5 rad. The result is Z applied
            // after (Y applied after X). X and Z keep the angles read back from GetEulerPELVILIA.
            Cog3DTransformRotation tf1 = yDelta_r.Compose(y_r).Compose(x_r);
            // The translation read at the start is paired unchanged with the composed rotation.
            return  new Cog3DTransformRigid(z_r.Compose(tf1), tr);
        }
        //--------------------------------------------------------
        private Cog3DTransformRigid ComputeNewPoseRotatedAroundXorZ(Cog3DTransformRigid aInitialPose, int index, double dValue)
        {
            // NOTE: for X & Z, we can just reset the angle
            //-----------------------
            Cog3DVect3 tr             = aInitialPose.Translation;
            // Replaces X for index 0 or Z for index 2, keeps Y, and rebuilds the rotation from the
            // Euler triple. For example, angles (0.1, 0.2, 0.3) with index 2 and value 0.5 give
            // (0.1, 0.2, 0.5). Any other index reaching here rebuilds the same angles.
            Cog3DEulerPELVILIA aEulerPELVILIA   = aInitialPose.Rotation.GetEulerPELVILIA();
            //
            double dCurX              = aEulerPELVILIA.X;
            double dCurY              = aEulerPELVILIA.Y;
            double dCurZ              = aEulerPELVILIA.Z;
            //
            if (index == 0)
                dCurX = dValue;
            else if (index == 2)
                dCurZ = dValue;
            //
            return new Cog3DTransformRigid(new Cog3DTransformRotation(new Cog3DEulerPELVILIA(dCurX, dCurY, dCurZ)), tr);
        }
        //--------------------------------------------------------
        private void ModifyBoxRotation(ref Cog3DBox target, int index, double dValue)
        {
            // Reads the whole pose and lets the Y path or the X/Z path compute its replacement. It
            // writes the result back in a single SetShapeFromScaledUnitBox call, so size is
            // untouched and both paths carry the translation over. Index 1 is the only one routed
            // to the composition path.
            if (target == null) return;
            // get pose...
            Cog3DTransformRigid aRigidTransform = target.GetShapeFromScaledUnitBox();
            //
            // Compute new pose
            Cog3DTransformRigid aRigidTransformNew = (index == 1)
                                                   ? ComputeNewPoseRotatedAroundY(aRigidTransform, dValue)
                                                   : ComputeNewPoseRotatedAroundXorZ(aRigidTransform, index, dValue);
            try
            {   
                target.SetShapeFromScaledUnitBox(aRigidTransformNew); //throws exception
            }
            catch (Exception exception)
            {
                // Same error box as the other modify methods. ModifyRegionRotation still calls
                // RunIfElectric afterwards.
                MessageBox.Show(exception.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //--------------------------------------------------------
        private void ModifyRegionRotation(int index, double dValue)
        {
            if (Subject == null) return;
            //
            if (Subject == null) return;
            Cog3DBox boxToModify;
            boxToModify = Subject;
            // Same structure as the other Modify...Region methods: a local copy for the ref call,
            // then RunIfElectric.
            ModifyBoxRotation(ref boxToModify, index, dValue);
            RunIfElectric();
        }
        //--------------------------------------------------------
        private void ModifyRegionRotationSafely(int index, double dValue)
        {
            // Queued or run at once by the same rule as the size and translation edits, with
            // ModifyRegionRotation as the queued delegate.
            if (SubjectInUse)
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new IndexDoubleDelegate(ModifyRegionRotation), new object[] { index, dValue }));
            else
                ModifyRegionRotation(index, dValue);
        }

        /// <summary>
        /// Signature shared by the three queued region edits: the axis index 0, 1 or 2 and the new
        /// value, both boxed into each DelegateQueueItem's argument array.
        /// </summary>
        private delegate void IndexDoubleDelegate(int index, double dValue);
        //--------------------------------------------------------
        private void SetRegion(Cog3DBox aBox)
        {
            // Since we have no Apply button, we have to run her directly...
            Subject = aBox;
            RunIfElectric();
        }
        //--------------------------------------------------------
        private void SetRegionSafely(Cog3DBox aBox)
        {
            if (SubjectInUse)
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new BoxDelegate(SetRegion), new object[] { aBox }));
            else
                SetRegion(aBox);
        }
        //--------------------------------------------------------
        private delegate void BoxDelegate(Cog3DBox aBox);
        //--------------------------------------------------------
        // EVENT HANDLERS
        //--------------------------------------------------------
        private void OnNumSizeXValueChanged(object sender, System.EventArgs e)
        {
            // Since the Editor writes to the control as a response to
            // the subject changing, we can't always take action on this event.  We need
            // to make sure the change came from the user.
            if (mWritingToControlFlag.InUse)
                return;
            //
            double dValue = (double)numSizeX.Value;
            // The field's Value goes on as a double with index 0 for X. The Y and Z size handlers
            // below differ only in their field and index.
            ModifyRegionSizeSafely(0, dValue);
        }

        private void OnNumSizeYValueChanged(object sender, System.EventArgs e)
        {
            // Since the Editor writes to the control as a response to
            // the subject changing, we can't always take action on this event.  We need
            // to make sure the change came from the user.
            if (mWritingToControlFlag.InUse)
                return;
            //
            double dValue = (double)numSizeY.Value;
            ModifyRegionSizeSafely(1, dValue);
        }

        private void OnNumSizeZValueChanged(object sender, System.EventArgs e)
        {
            // Since the Editor writes to the control as a response to
            // the subject changing, we can't always take action on this event.  We need
            // to make sure the change came from the user.
            if (mWritingToControlFlag.InUse)
                return;
            //
            double dValue = (double)numSizeZ.Value;
            ModifyRegionSizeSafely(2, dValue);
        }

        private void OnNumTranslationXValueChanged(object sender, System.EventArgs e)
        {
            // Since the Editor writes to the control as a response to
            // the subject changing, we can't always take action on this event.  We need
            // to make sure the change came from the user.
            if (mWritingToControlFlag.InUse)
                return;
            //
            double dValue = (double)numTranslationX.Value;
            // The translation handlers map X, Y and Z to indices 0, 1 and 2 for
            // ModifyBoxTranslation.
            ModifyRegionTranslationSafely(0, dValue);
        }

        private void OnNumTranslationYValueChanged(object sender, System.EventArgs e)
        {
            // Since the Editor writes to the control as a response to
            // the subject changing, we can't always take action on this event.  We need
            // to make sure the change came from the user.
            if (mWritingToControlFlag.InUse)
                return;
            //
            double dValue = (double)numTranslationY.Value;
            ModifyRegionTranslationSafely(1, dValue);
        }

        private void OnNumTranslationZValueChanged(object sender, System.EventArgs e)
        {
            // Since the Editor writes to the control as a response to
            // the subject changing, we can't always take action on this event.  We need
            // to make sure the change came from the user.
            if (mWritingToControlFlag.InUse)
                return;
            //
            double dValue = (double)numTranslationZ.Value;
            ModifyRegionTranslationSafely(2, dValue);
        }

        /// <summary>
        /// The rotation Value goes on in the subject's angle units whatever the display mode,
        /// because SetupControls fills it from GetEulerPELVILIA without conversion. Index 0
        /// replaces the X Euler angle directly.
        /// </summary>
        private void OnNumRotationXValueChanged(object sender, System.EventArgs e)
        {
            // Since the Editor writes to the control as a response to
            // the subject changing, we can't always take action on this event.  We need
            // to make sure the change came from the user.
            if (mWritingToControlFlag.InUse)
                return;
            //
            double dValue         = (double)numRotationX.Value;
            //
            ModifyRegionRotationSafely(0, dValue);
        }

        /// <summary>
        /// Index 1 sends this value down the composition path in ComputeNewPoseRotatedAroundY
        /// instead of writing a new Euler triple.
        /// </summary>
        private void OnNumRotationYValueChanged(object sender, System.EventArgs e)
        {
            // Since the Editor writes to the control as a response to
            // the subject changing, we can't always take action on this event.  We need
            // to make sure the change came from the user.
            if (mWritingToControlFlag.InUse)
                return;
            //
            double dValue         = (double)numRotationY.Value;
            //
            ModifyRegionRotationSafely(1, dValue);
        }

        /// <summary>
        /// Index 2 replaces the Z Euler angle directly and keeps X and Y, the same way index 0 does
        /// for X.
        /// </summary>
        private void OnNumRotationZValueChanged(object sender, System.EventArgs e)
        {
            // Since the Editor writes to the control as a response to
            // the subject changing, we can't always take action on this event.  We need
            // to make sure the change came from the user.
            if (mWritingToControlFlag.InUse)
                return;
            //
            double dValue         = (double)numRotationZ.Value;
            //
            ModifyRegionRotationSafely(2, dValue);
        }

    }
}
