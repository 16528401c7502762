/*
 * Shows the coefficients of a 2D transform, or of each transform inside a composed one, in numeric
 * boxes that the designer marks read-only. InitializeFromSubject fills the combo box with one list
 * item per transform and selects the first. The selection hands that transform to
 * mSelectedTransformPropertyProvider, and the provider's SubjectChanged event runs
 * RefreshTransformControls. That refresh enables labels, masks boxes and re-points the linear
 * boxes' property paths, depending on whether the selected transform is a perspective-and-radial
 * transform, a linear one, or neither. Gates made through CreateGate are kept in mGates, receive
 * the control's subject on every reinitialisation and are disposed with the control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.CalibFix.Implementation.Resources;
using System.Collections.Generic;

namespace Cognex.VisionPro.CalibFix
{
    /// <summary>
    /// Summary description for CogNonlinearTransformEdit.
    /// </summary>
    internal partial class CogNonlinearTransformEditV2 : Cognex.VisionPro.CogEditControlBaseV2
    {
        /// <summary>
        /// Delegates to the main constructor with subjectInUse and enableDelegateQueuing both
        /// false.
        /// </summary>
        public CogNonlinearTransformEditV2() : this(false, false)
        {
        }

        /// <summary>
        /// Filled only by CreateGate. InitializeFromSubject pushes the current subject into each
        /// gate, and Dispose casts each one to IDisposable, so every gate stored here must
        /// implement that interface.
        /// </summary>
        private readonly List<ICogGate> mGates = new List<ICogGate>();

        #region Construction
        /// <summary>
        /// The base always receives false for its first argument; the subjectInUse argument takes
        /// effect only through the property assignment at the end, after every control and handler
        /// is wired.
        /// </summary>
        public CogNonlinearTransformEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // Must run first, because every later step reads or subscribes to the controls created
            // here.
            InitializeComponent();

            // The combo box is still empty at this point, so this leaves it and its label disabled
            // until a subject arrives.
            InitializeCboTransform();
            // Performs an initial refresh with no selected transform, which masks every box, and
            // then starts listening for selection changes.
            InitializeTransformControls();

            // Links each degree/radian button to the numeric box it converts.
            InitializeBtnLinearTransformRotation();
            InitializeBtnLinearTransformSkew();

            // Replaces the placeholder label texts set by InitializeComponent with localized
            // strings and attaches tooltips.
            LocalizeStrings();

            this.SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Fills the transform list from the subject and updates the gates.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            // Base initialization runs before the list is rebuilt.
            base.InitializeFromSubject();

            // Clearing first keeps repeated reinitialisations from stacking duplicate entries.
            cboTransform.Items.Clear();
            // A composition with Count 3 yields three items in order, for indexes 0 to 2. A
            // non-null subject that is not composed yields a single item, and a null subject
            // yields none.
            CogTransform2DComposed composition = Subject as CogTransform2DComposed;
            if (composition != null)
            {
                for (Int32 i = 0; i < composition.Count; ++i)
                {
                    ICogTransform2D item = composition.GetTransform(i);
                    cboTransform.Items.Add(new CogTransformListItem(item));
                }
            }
            else if (Subject != null)
            {
                cboTransform.Items.Add(new CogTransformListItem(Subject));
            }

            // The label and the combo box are enabled only when at least one transform is listed.
            lblTransform.Enabled = cboTransform.Items.Count > 0;
            cboTransform.Enabled = cboTransform.Items.Count > 0;

            if (cboTransform.Items.Count > 0)
            {
                // Clearing the items resets the selection, so setting index 0 is a real change. It
                // raises SelectedIndexChanged, which hands the first transform to the coefficient
                // provider, either immediately or through the delegate queue.
                cboTransform.SelectedIndex = 0;
            }
            else
            {
                // With nothing listed, clearing the provider's subject keeps the boxes from still
                // showing a transform from an earlier subject.
                mSelectedTransformPropertyProvider.Subject = null;
            }

            // Every gate follows the control's own subject, not the transform selected in the
            // combo box.
            foreach (ICogGate gate in mGates)
            {
                gate.Subject = Subject;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on an explicit dispose. The gates are disposed
            // before the designer container.
            if (disposing)
            {
                foreach (var gate in mGates)
                {
                    ((IDisposable)gate).Dispose();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base cleanup always runs, whether or not disposing is true.
            base.Dispose(disposing);
        }

        #endregion

        #region Transform List Combobox
        /// <summary>
        /// Provide basic initialization to the transform list combobox.
        /// </summary>
        private void InitializeCboTransform()
        {
            // Same enablement rule as InitializeFromSubject, applied here to the still-empty list.
            lblTransform.Enabled = cboTransform.Items.Count > 0;
            cboTransform.Enabled = cboTransform.Items.Count > 0;
            // Only this handler reacts to the selection. Nothing else reads
            // cboTransform.SelectedItem.
            cboTransform.SelectedIndexChanged += new EventHandler(cboTransform_SelectedIndexChanged);
        }
        private void cboTransform_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While the subject is in use, the provider change is deferred by enqueuing it on the
            // base provider's loop-safe queue. Otherwise it runs at once on the current call.
            if (SubjectInUse)
            {
                mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(
                    new MethodInvoker(HandleSelectedIndexChanged), null));
            }
            else
            {
                HandleSelectedIndexChanged();
            }
        }
        private void HandleSelectedIndexChanged()
        {
            // The cast relies on every entry being a CogTransformListItem, which
            // InitializeFromSubject ensures.
            CogTransformListItem item = (CogTransformListItem)cboTransform.SelectedItem;
            mSelectedTransformPropertyProvider.Subject = item.Transform;
        }
        #endregion

        #region Transform Controls
        private void InitializeTransformControls()
        {
            // Refreshing before subscribing sets the masked, disabled starting state without
            // waiting for a first SubjectChanged event.
            RefreshTransformControls();
            mSelectedTransformPropertyProvider.SubjectChanged += new EventHandler(mSelectedTransformPropertyProvider_SubjectChanged);
        }
        private void mSelectedTransformPropertyProvider_SubjectChanged(object sender, EventArgs e)
        {
            RefreshTransformControls();
        }
        /// <summary>
        /// With a perspective-and-radial subject, all perspective and radial fields show, and the
        /// linear boxes bind to "LinearTranslationX" and so on, with the rotation box masked. With
        /// a linear subject, the perspective fields are masked and all six linear boxes bind to the
        /// plain names. With a null subject or any other type, every box is masked and every label
        /// is disabled.
        /// </summary>
        private void RefreshTransformControls()
        {
            // Checks the calling context before any control is touched.
            AssertSafe();
            bool isPlanarPerspective = (mSelectedTransformPropertyProvider.Subject is CogTransform2DPerspectiveAndRadial);
            bool isLinear = (mSelectedTransformPropertyProvider.Subject is CogTransform2DLinear);
            lblPlanarPerspectiveTransformCoefficients.Enabled = isPlanarPerspective;
            lblPlanarPerspectiveTransformCoefficientXX.Enabled = isPlanarPerspective;
            lblPlanarPerspectiveTransformCoefficientXY.Enabled = isPlanarPerspective;
            lblPlanarPerspectiveTransformCoefficientXC.Enabled = isPlanarPerspective;
            lblPlanarPerspectiveTransformCoefficientYX.Enabled = isPlanarPerspective;
            lblPlanarPerspectiveTransformCoefficientYY.Enabled = isPlanarPerspective;
            lblPlanarPerspectiveTransformCoefficientYC.Enabled = isPlanarPerspective;
            lblPlanarPerspectiveTransformCoefficientDX.Enabled = isPlanarPerspective;
            lblPlanarPerspectiveTransformCoefficientDY.Enabled = isPlanarPerspective;
            lblRadialTransformCoefficient.Enabled = isPlanarPerspective;
            lblRadialTransformCoefficientK.Enabled = isPlanarPerspective;
            numPlanarPerspectiveTransformCoefficientXX.IsMasked = !isPlanarPerspective;
            numPlanarPerspectiveTransformCoefficientXY.IsMasked = !isPlanarPerspective;
            numPlanarPerspectiveTransformCoefficientXC.IsMasked = !isPlanarPerspective;
            numPlanarPerspectiveTransformCoefficientYX.IsMasked = !isPlanarPerspective;
            numPlanarPerspectiveTransformCoefficientYY.IsMasked = !isPlanarPerspective;
            numPlanarPerspectiveTransformCoefficientYC.IsMasked = !isPlanarPerspective;
            numPlanarPerspectiveTransformCoefficientDX.IsMasked = !isPlanarPerspective;
            numPlanarPerspectiveTransformCoefficientDY.IsMasked = !isPlanarPerspective;
            numRadialTransformCoefficientK.IsMasked = !isPlanarPerspective;

            // The linear group is used by both transform kinds, because the perspective-and-radial
            // transform exposes its own linear part.
            lblLinearTransformCoefficients.Enabled = isPlanarPerspective || isLinear;
            lblLinearTransformTranslationX.Enabled = isPlanarPerspective || isLinear;
            lblLinearTransformTranslationY.Enabled = isPlanarPerspective || isLinear;
            lblLinearTransformScaling.Enabled = isPlanarPerspective || isLinear;
            lblLinearTransformAspect.Enabled = isPlanarPerspective || isLinear;
            lblLinearTransformRotation.Enabled = isLinear;
            lblLinearTransformSkew.Enabled = isPlanarPerspective || isLinear;
            // Paths set in InitializeComponent use the plain names, so this rebinding must run on
            // every subject change; otherwise a perspective-and-radial subject would be read
            // through the linear transform's property names.
            string namePrefix = (isPlanarPerspective) ? "Linear" : "";
            mSelectedTransformPropertyProvider.SetPath(numLinearTransformTranslationX, namePrefix + "TranslationX");
            mSelectedTransformPropertyProvider.SetPath(numLinearTransformTranslationY, namePrefix + "TranslationY");
            mSelectedTransformPropertyProvider.SetPath(numLinearTransformScaling, namePrefix + "Scaling");
            mSelectedTransformPropertyProvider.SetPath(numLinearTransformAspect, namePrefix + "Aspect");
            mSelectedTransformPropertyProvider.SetPath(numLinearTransformRotation, namePrefix + "Rotation");
            mSelectedTransformPropertyProvider.SetPath(numLinearTransformSkew, namePrefix + "Skew");
            // Rotation is shown only for a purely linear transform; the other five linear boxes
            // are shown for either kind.
            numLinearTransformRotation.IsMasked = !isLinear;
            numLinearTransformTranslationX.IsMasked = !isLinear && !isPlanarPerspective;
            numLinearTransformTranslationY.IsMasked = !isLinear && !isPlanarPerspective;
            numLinearTransformScaling.IsMasked = !isLinear && !isPlanarPerspective;
            numLinearTransformAspect.IsMasked = !isLinear && !isPlanarPerspective;
            numLinearTransformSkew.IsMasked = !isLinear && !isPlanarPerspective;
            // Lists all fifteen numeric boxes, nine perspective and radial plus six linear, so
            // each one goes back to the provider's default background after a refresh.
            CogNumericTextBox[] masked = new CogNumericTextBox[] {
				numPlanarPerspectiveTransformCoefficientXX,
				numPlanarPerspectiveTransformCoefficientXY, numPlanarPerspectiveTransformCoefficientXC,
				numPlanarPerspectiveTransformCoefficientYX, numPlanarPerspectiveTransformCoefficientYY,
				numPlanarPerspectiveTransformCoefficientYC, numPlanarPerspectiveTransformCoefficientDX,
				numPlanarPerspectiveTransformCoefficientDY, numRadialTransformCoefficientK,
				numLinearTransformTranslationX, numLinearTransformTranslationY, numLinearTransformScaling,
				numLinearTransformAspect, numLinearTransformRotation, numLinearTransformSkew
			};
            foreach (CogNumericTextBox control in masked)
            {
                control.BackColor = CogToolPropertyProvider.DefaultBackColor;
            }
        }
        #endregion

        /// <summary>
        /// The button reads and converts the rotation box's value between degrees and radians.
        /// </summary>
        private void InitializeBtnLinearTransformRotation()
        {
            btnLinearTransformRotation.NumericControl = numLinearTransformRotation;
        }

        /// <summary>
        /// Same pairing for the skew box.
        /// </summary>
        private void InitializeBtnLinearTransformSkew()
        {
            btnLinearTransformSkew.NumericControl = numLinearTransformSkew;
        }

        /// <summary>
        /// Yields null when the base subject is null or is not a 2D transform, and in that case
        /// InitializeFromSubject lists nothing.
        /// </summary>
        private ICogTransform2D Subject
        {
            get
            {
                return GetSubject() as ICogTransform2D;
            }
        }

        /// <summary>
        /// Wraps one transform as a combo box entry. The box displays the entry through ToString
        /// and hands back Transform when it is selected.
        /// </summary>
        private class CogTransformListItem
        {
            public CogTransformListItem(ICogTransform2D transform)
            {
                // Rejecting null means every entry always carries a transform, which
                // HandleSelectedIndexChanged relies on.
                if (null == transform)
                    throw new ArgumentNullException();

                mTransform = transform;
            }
            public ICogTransform2D Transform
            {
                get { return mTransform; }
            }
            /// <summary>
            /// Builds the resource key from the runtime class name. A CogTransform2DLinear entry,
            /// for example, looks up "RkCalibChecker" followed by "CogTransform2DLinear".
            /// </summary>
            public override string ToString()
            {
                string type = mTransform.GetType().Name;
                return LocalizeString(String.Format(
                    "RkCalibChecker{0}", type));
            }
            private readonly ICogTransform2D mTransform;
        }

        /// <summary>
        /// A numeric control built on a single right-aligned text box that fills it. It can blank
        /// its display through IsMasked and keeps two separate read-only sources.
        /// </summary>
        private class CogNumericTextBox : Cognex.VisionPro.Implementation.CogNumericControlBase
        {
            private System.Windows.Forms.TextBox mTextBox = new System.Windows.Forms.TextBox();
            /// <summary>
            /// Starts masked, so a box stays blank until RefreshTransformControls unmasks it for a
            /// matching transform.
            /// </summary>
            private bool mIsMasked = true;

            public CogNumericTextBox()
            {
                this.mTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                this.mTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
                this.Controls.Add(this.mTextBox);
            }

            /// <summary>
            /// The setter redraws only on a real change, so repeated refreshes with the same mask
            /// state do not redraw the value.
            /// </summary>
            public bool IsMasked
            {
                get { return mIsMasked; }
                set
                {
                    if (mIsMasked != value)
                    {
                        mIsMasked = value;
                        OnRefreshDisplayedValue();
                    }
                }
            }
            #region CogNumericControlBase Overrides

            protected override string GetDisplayedString()
            {
                // A blank box, for example a masked one, reports an empty string, which the base
                // class does not parse, so it keeps the stored value.
                if (string.IsNullOrEmpty(mTextBox.Text))
                {
                    return "";
                }
                return mTextBox.Text;
            }

            /// <summary>
            /// While masked, the incoming value is ignored and the box shows nothing.
            /// </summary>
            protected override void SetDisplayedString(string value)
            {
                if (mIsMasked)
                {
                    this.mTextBox.Text = "";
                }
                else
                {
                    this.mTextBox.Text = value;
                }
            }

            /// <summary>
            /// mUserReadOnly comes from the ReadOnly property, which InitializeComponent sets to
            /// true, and mPropReadOnly comes from the access mode. The text box is read-only when
            /// either flag is set.
            /// </summary>
            private bool mUserReadOnly;
            private bool mPropReadOnly;

            /// <summary>
            /// ReadWrite clears the property flag and NotApplicable clears it too, while ReadOnly
            /// and None set it. Only NotApplicable and None disable the control. Any other value
            /// leaves the state as it was.
            /// </summary>
            protected override void SetAccessMode(Cognex.VisionPro.Implementation.CogAccessModeConstants state)
            {
                if (state == Cognex.VisionPro.Implementation.CogAccessModeConstants.ReadWrite)
                {
                    this.mPropReadOnly = false;
                    this.mTextBox.ReadOnly = mPropReadOnly || mUserReadOnly;
                    this.Enabled = true;
                }
                else if (state == Cognex.VisionPro.Implementation.CogAccessModeConstants.ReadOnly)
                {
                    this.mPropReadOnly = true;
                    this.mTextBox.ReadOnly = mPropReadOnly || mUserReadOnly;
                    this.Enabled = true;
                }
                else if (state == Cognex.VisionPro.Implementation.CogAccessModeConstants.NotApplicable)
                {
                    this.mPropReadOnly = false;
                    this.mTextBox.ReadOnly = mPropReadOnly || mUserReadOnly;
                    this.Enabled = false;
                }
                else if (state == Cognex.VisionPro.Implementation.CogAccessModeConstants.None)
                {
                    this.mPropReadOnly = true;
                    this.mTextBox.ReadOnly = mPropReadOnly || mUserReadOnly;
                    this.Enabled = false;
                }
            }

            /// <summary>
            /// Left empty, so no validation parameters are applied to these boxes.
            /// </summary>
            protected override void SetValidationParameters(PropertyDescriptor validationParameters)
            {
            }

            /// <summary>
            /// Resetting blanks the text but leaves the mask and read-only flags as they are.
            /// </summary>
            protected override void ResetToInitialState()
            {
                mTextBox.Text = "";
            }

            /// <summary>
            /// The getter reports either source. The setter changes only the user flag and
            /// recomputes the text box state, so a read-only access mode still applies afterwards.
            /// </summary>
            public override bool ReadOnly
            {
                get
                {
                    return mUserReadOnly || mPropReadOnly;
                }
                set
                {
                    mUserReadOnly = value;
                    mTextBox.ReadOnly = mUserReadOnly || mPropReadOnly;
                }
            }

            #endregion
        }

        #region Code to Localize Strings

        /// <summary>
        /// Looks the key up in the CogResourceKeys resource type.
        /// </summary>
        static private string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(CogResourceKeys), key);
        }

        /// <summary>
        /// Several controls share one tooltip key: each label shares its key with its numeric box,
        /// lblTransform shares its key with cboTransform, and both radial controls share theirs
        /// with the radial heading label.
        /// </summary>
        private void LocalizeStrings()
        {
            this.lblTransform.Text = LocalizeString("RkCalibChecker1167");
            this.lblRadialTransformCoefficientK.Text = LocalizeString("RkCalibChecker1129");
            this.lblPlanarPerspectiveTransformCoefficientYC.Text = LocalizeString("RkCalibChecker1131");
            this.lblPlanarPerspectiveTransformCoefficientXC.Text = LocalizeString("RkCalibChecker1133");
            this.lblPlanarPerspectiveTransformCoefficientYY.Text = LocalizeString("RkCalibChecker1135");
            this.lblPlanarPerspectiveTransformCoefficientYX.Text = LocalizeString("RkCalibChecker1137");
            this.lblPlanarPerspectiveTransformCoefficientXY.Text = LocalizeString("RkCalibChecker1139");
            this.lblPlanarPerspectiveTransformCoefficientXX.Text = LocalizeString("RkCalibChecker1141");
            this.lblLinearTransformSkew.Text = LocalizeString("RkSkew");
            this.lblLinearTransformScaling.Text = LocalizeString("RkScale");
            this.lblLinearTransformAspect.Text = LocalizeString("RkAspect");
            this.lblLinearTransformTranslationY.Text = LocalizeString("RkTransY");
            this.lblLinearTransformTranslationX.Text = LocalizeString("RkTransX");
            this.lblLinearTransformRotation.Text = LocalizeString("RkRotation");
            this.lblPlanarPerspectiveTransformCoefficientDY.Text = LocalizeString("RkCalibChecker1155");
            this.lblPlanarPerspectiveTransformCoefficientDX.Text = LocalizeString("RkCalibChecker1157");
            this.lblRadialTransformCoefficient.Text = LocalizeString("RkCalibChecker1159");
            this.lblLinearTransformCoefficients.Text = LocalizeString("RkCalibChecker1161");
            this.lblPlanarPerspectiveTransformCoefficients.Text = LocalizeString("RkCalibChecker1163");

            this.mToolTips.SetToolTip(this.lblPlanarPerspectiveTransformCoefficients, LocalizeString("RkCalibChecker1164"));
            this.mToolTips.SetToolTip(this.lblRadialTransformCoefficient, LocalizeString("RkCalibChecker1130"));
            this.mToolTips.SetToolTip(this.lblLinearTransformCoefficients, LocalizeString("RkCalibChecker1162"));
            this.mToolTips.SetToolTip(this.lblTransform, LocalizeString("RkCalibChecker1168"));
            this.mToolTips.SetToolTip(this.cboTransform, LocalizeString("RkCalibChecker1168"));
            this.mToolTips.SetToolTip(this.lblRadialTransformCoefficientK, LocalizeString("RkCalibChecker1130"));
            this.mToolTips.SetToolTip(this.numRadialTransformCoefficientK, LocalizeString("RkCalibChecker1130"));
            this.mToolTips.SetToolTip(this.lblPlanarPerspectiveTransformCoefficientYC, LocalizeString("RkCalibChecker1132"));
            this.mToolTips.SetToolTip(this.numPlanarPerspectiveTransformCoefficientYC, LocalizeString("RkCalibChecker1132"));
            this.mToolTips.SetToolTip(this.lblPlanarPerspectiveTransformCoefficientXC, LocalizeString("RkCalibChecker1134"));
            this.mToolTips.SetToolTip(this.numPlanarPerspectiveTransformCoefficientXC, LocalizeString("RkCalibChecker1134"));
            this.mToolTips.SetToolTip(this.lblPlanarPerspectiveTransformCoefficientYY, LocalizeString("RkCalibChecker1136"));
            this.mToolTips.SetToolTip(this.numPlanarPerspectiveTransformCoefficientYY, LocalizeString("RkCalibChecker1136"));
            this.mToolTips.SetToolTip(this.lblPlanarPerspectiveTransformCoefficientYX, LocalizeString("RkCalibChecker1138"));
            this.mToolTips.SetToolTip(this.numPlanarPerspectiveTransformCoefficientYX, LocalizeString("RkCalibChecker1138"));
            this.mToolTips.SetToolTip(this.lblPlanarPerspectiveTransformCoefficientXY, LocalizeString("RkCalibChecker1140"));
            this.mToolTips.SetToolTip(this.numPlanarPerspectiveTransformCoefficientXY, LocalizeString("RkCalibChecker1140"));
            this.mToolTips.SetToolTip(this.lblPlanarPerspectiveTransformCoefficientXX, LocalizeString("RkCalibChecker1142"));
            this.mToolTips.SetToolTip(this.numPlanarPerspectiveTransformCoefficientXX, LocalizeString("RkCalibChecker1142"));
            this.mToolTips.SetToolTip(this.lblLinearTransformSkew, LocalizeString("RkCalibChecker1144"));
            this.mToolTips.SetToolTip(this.numLinearTransformSkew, LocalizeString("RkCalibChecker1144"));
            this.mToolTips.SetToolTip(this.lblLinearTransformScaling, LocalizeString("RkCalibChecker1146"));
            this.mToolTips.SetToolTip(this.numLinearTransformScaling, LocalizeString("RkCalibChecker1146"));
            this.mToolTips.SetToolTip(this.lblLinearTransformAspect, LocalizeString("RkCalibChecker1148"));
            this.mToolTips.SetToolTip(this.numLinearTransformAspect, LocalizeString("RkCalibChecker1148"));
            this.mToolTips.SetToolTip(this.lblLinearTransformTranslationY, LocalizeString("RkCalibChecker1150"));
            this.mToolTips.SetToolTip(this.numLinearTransformTranslationY, LocalizeString("RkCalibChecker1150"));
            this.mToolTips.SetToolTip(this.lblLinearTransformTranslationX, LocalizeString("RkCalibChecker1152"));
            this.mToolTips.SetToolTip(this.numLinearTransformTranslationX, LocalizeString("RkCalibChecker1152"));
            this.mToolTips.SetToolTip(this.lblLinearTransformRotation, LocalizeString("RkCalibChecker1154"));
            this.mToolTips.SetToolTip(this.numLinearTransformRotation, LocalizeString("RkCalibChecker1154"));
            this.mToolTips.SetToolTip(this.lblPlanarPerspectiveTransformCoefficientDY, LocalizeString("RkCalibChecker1156"));
            this.mToolTips.SetToolTip(this.numPlanarPerspectiveTransformCoefficientDY, LocalizeString("RkCalibChecker1156"));
            this.mToolTips.SetToolTip(this.lblPlanarPerspectiveTransformCoefficientDX, LocalizeString("RkCalibChecker1158"));
            this.mToolTips.SetToolTip(this.numPlanarPerspectiveTransformCoefficientDX, LocalizeString("RkCalibChecker1158"));

        }

        /// <summary>
        /// Builds a gate over this control, the current Subject and the given property path. It
        /// registers the gate in mGates so that InitializeFromSubject updates it and Dispose
        /// releases it.
        /// </summary>
        private ICogGate CreateGate(params string[] path)
        {
            AssertSafe();

            ICogGate retVal = new CogGate(this, Subject, path);
            mGates.Add(retVal);
            return retVal;
        }

        #endregion
    }
}
