/*
 * Edits a CogTransform2DLinear through six numeric fields, each bound by the designer's property
 * path to TranslationX, TranslationY, Scaling, Aspect, Rotation or Skew on the subject. The
 * constructor builds the designer controls, gathers the fields into a list, pairs the two
 * CogDegRadButtons with their fields, applies the read-only, visible and enabled states, localizes
 * texts and only then sets SubjectInUse. ReadOnly, DOFVisible and DOFEnable each store a value and
 * re-apply it to the controls. ReadOnly defers that re-apply through the provider's delegate queue
 * while the subject is in use; the other two apply at once.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro
{
    /// <summary>
    /// <para>The CogTransform2DLinearEdit is a series of controls which allow a user to perform edit maintenance on CogTransform2DLinear. </para>
    /// Each DoF in the CogTransform2DLinear is shown. Each DoF can be assigned to be the enabled, visible, and/or read only state and is entered 
    /// by the user.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(CogTransform2DLinearEditV2), "Bitmaps.CogTransform2DLinearEdit.bmp")]
    public partial class CogTransform2DLinearEditV2 : CogEditControlBaseV2
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public CogTransform2DLinearEditV2() : this(false, false)
        {
        }

        /// <summary>
        /// To specify to queue subject set operations use constructor with SubjectInUse property and enableDelegateQueuing set to true.
        /// </summary>
        public CogTransform2DLinearEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // Must run first: every following line reads control fields that stay null until the
            // designer code creates them.
            InitializeComponent();

            // Filled before RefreshReadOnlyModeLayout runs below, so the initial read-only state
            // reaches all six fields.
            mNumericUpDowns.AddRange(new CogNumericUpDown[]
            {
                numTranslationX,
                numTranslationY,
                numScaling,
                numAspectRatio,
                numRotation,
                numSkew
            });

            // Pairs each CogDegRadButton with the numeric field that sits beside it in the same
            // row panel.
            btnRotationDegRad.NumericControl = numRotation;
            btnSkewDegRad.NumericControl     = numSkew;

            // Applies the default mReadOnly of false so no field starts forced read-only.
            RefreshReadOnlyModeLayout();

            // Applies the DOFAll defaults of both masks to the rows and fields.
            RefreshDofVisible();
            RefreshDofEnable();

            // Localize text strings
            LocalizeStrings();
            // Left alignment keeps the error icon off the right edge, where the Y/X label and the
            // deg/rad buttons are docked.
            mPropertyProvider.ErrorProvider.SetIconAlignment(numTranslationX, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numTranslationY, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numScaling, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numAspectRatio, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numRotation, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numSkew, ErrorIconAlignment.MiddleLeft);

            // Applied last, after all other setup; the base constructor is always given false and
            // the requested value is set here.
            SubjectInUse = subjectInUse;
        }

        #region Properties 

        /// <summary>
        /// Gets or sets the transform to be edited
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CogTransform2DLinear Subject
        {
            // The hard cast throws InvalidCastException if the base holds a subject of any other
            // type.
            get { return (CogTransform2DLinear)(base.GetSubject()); }
            set { base.SetSubject(value); }
        }

        private bool mReadOnly = false;
        /// <summary>
        /// If true, allow no changes on the dialog
        /// </summary>
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get
            {
                return mReadOnly;
            }
            set
            {
                mReadOnly = value;
                // mReadOnly is stored before the branch, so the getter returns the new value even
                // while the control refresh waits in the queue.
                if (SubjectInUse)
                {
                    mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(RefreshReadOnlyModeLayout), null));
                }
                else
                {
                    RefreshReadOnlyModeLayout();
                }
            }
        }

        private CogTransform2DLinearEditV2DOFConstants mDofVisible = CogTransform2DLinearEditV2DOFConstants.DOFAll;
        /// <summary>
        /// Set the DoFs that are visible
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(CogTransform2DLinearEditV2DOFConstants.DOFAll)]
        public CogTransform2DLinearEditV2DOFConstants DOFVisible
        {
            get { return mDofVisible; }
            set
            {
                // Unlike ReadOnly, the refresh runs at once whether or not the subject is in use.
                mDofVisible = value;
                RefreshDofVisible();
            }
        }

        private CogTransform2DLinearEditV2DOFConstants mDofEnable = CogTransform2DLinearEditV2DOFConstants.DOFAll;
        /// <summary>
        /// Set the DoFs that are enabled
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(CogTransform2DLinearEditV2DOFConstants.DOFAll)]
        public CogTransform2DLinearEditV2DOFConstants DOFEnable
        {
            get { return mDofEnable; }
            set
            {
                // Applied immediately, with no queuing, just as DOFVisible is.
                mDofEnable = value;
                RefreshDofEnable();
            }
        }

        #endregion

        #region Readonly Mode

        /// <summary>
        /// Holds the six fields in constructor order; RefreshReadOnlyModeLayout walks it, so a new
        /// field must be added here to follow ReadOnly.
        /// </summary>
        readonly List<CogNumericUpDown> mNumericUpDowns = new List<CogNumericUpDown>();

        void RefreshReadOnlyModeLayout()
        {
            // Goes through the property provider's forced read-only flag, not a property on the
            // field itself.
            foreach (CogNumericUpDown num in mNumericUpDowns)
                mPropertyProvider.SetForceReadOnly(num, mReadOnly);
        }
        #endregion


        #region localization
        private string LocalizeString(string key)
        {
            // Every key in this class is looked up in the CogControlsResourceKeys resource set.
            return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
        }

        private void SetToolTip(Control ctrl, string key)
        {
            mToolTips.SetToolTip(ctrl, LocalizeString(key));
        }

        /// <summary>
        /// Replaces the designer's "~"-prefixed placeholder texts with localized ones.
        /// </summary>
        private void LocalizeStrings()
        {
            // Labels
            lblTranslationX.Text = LocalizeString("RkTransform2DLinearTranslationX");
            lblTranslationY.Text = LocalizeString("RkTransform2DLinearTranslationY");
            lblScaling.Text = LocalizeString("RkTransform2DLinearScaling");
            lblAspectRatio.Text = LocalizeString("RkTransform2DLinearAspectRatio");
            lblYX.Text = LocalizeString("RkTransform2DLinearYX");
            // Rotation and skew reuse the RectangleAffine label keys, while their tooltips use
            // Transform2DLinear keys.
            lblRotation.Text = LocalizeString("RkRectangleAffineRotation");
            lblSkew.Text = LocalizeString("RkRectangleAffineSkew");

            SetToolTip(lblTranslationX, "RkTransform2DLinearTipTranslationX");
            SetToolTip(numTranslationX, "RkTransform2DLinearTipTranslationX");
            SetToolTip(lblTranslationY, "RkTransform2DLinearTipTranslationY");
            SetToolTip(numTranslationY, "RkTransform2DLinearTipTranslationY");
            SetToolTip(lblScaling, "RkTransform2DLinearTipScaling");
            SetToolTip(numScaling, "RkTransform2DLinearTipScaling");
            SetToolTip(lblAspectRatio, "RkTransform2DLinearTipAspectRatio");
            SetToolTip(numAspectRatio, "RkTransform2DLinearTipAspectRatio");
            // The Y/X label shares the aspect ratio tooltip; the deg/rad buttons get no tooltip.
            SetToolTip(lblYX, "RkTransform2DLinearTipAspectRatio");
            SetToolTip(lblRotation, "RkTransform2DLinearTipRotation");
            SetToolTip(numRotation, "RkTransform2DLinearTipRotation");
            SetToolTip(lblSkew, "RkTransform2DLinearTipSkew");
            SetToolTip(numSkew, "RkTransform2DLinearTipSkew");
        }
        #endregion

        #region dof visible and enable help functions
        private static bool IsDofSet(CogTransform2DLinearEditV2DOFConstants prop, CogTransform2DLinearEditV2DOFConstants dof)
        {
            // True only when every bit of dof is set in prop: with prop = DOFTranslationX |
            // DOFScale, dof = DOFScale gives true, while dof = DOFScale | DOFSkew gives false.
            return ((prop & dof) == dof);
        }
        private bool IsDofVisibleSet(CogTransform2DLinearEditV2DOFConstants dof)
        {
            return IsDofSet(mDofVisible, dof);
        }
        private bool IsDofEnableSet(CogTransform2DLinearEditV2DOFConstants dof)
        {
            return IsDofSet(mDofEnable, dof);
        }
        private void RefreshDofVisible()
        {
            // Hides the whole row panel, label included; since the panels dock to the top, the
            // remaining rows move up to close the gap.
            pnlTranslationX.Visible = IsDofVisibleSet(CogTransform2DLinearEditV2DOFConstants.DOFTranslationX);
            pnlTranslationY.Visible = IsDofVisibleSet(CogTransform2DLinearEditV2DOFConstants.DOFTranslationY);
            pnlScaling.Visible = IsDofVisibleSet(CogTransform2DLinearEditV2DOFConstants.DOFScale);
            pnlAspectRatio.Visible = IsDofVisibleSet(CogTransform2DLinearEditV2DOFConstants.DOFAspect);
            pnlRotation.Visible = IsDofVisibleSet(CogTransform2DLinearEditV2DOFConstants.DOFRotation);
            pnlSkew.Visible = IsDofVisibleSet(CogTransform2DLinearEditV2DOFConstants.DOFSkew);
        }
        private void RefreshDofEnable()
        {
            // The flag is inverted: a set bit leaves the field free, a cleared bit forces it
            // disabled; labels and deg/rad buttons are not touched.
            mPropertyProvider.SetForceDisabled(numTranslationX, !IsDofEnableSet(CogTransform2DLinearEditV2DOFConstants.DOFTranslationX));
            mPropertyProvider.SetForceDisabled(numTranslationY, !IsDofEnableSet(CogTransform2DLinearEditV2DOFConstants.DOFTranslationY));

            mPropertyProvider.SetForceDisabled(numScaling, !IsDofEnableSet(CogTransform2DLinearEditV2DOFConstants.DOFScale));
            mPropertyProvider.SetForceDisabled(numAspectRatio, !IsDofEnableSet(CogTransform2DLinearEditV2DOFConstants.DOFAspect));

            mPropertyProvider.SetForceDisabled(numRotation, !IsDofEnableSet(CogTransform2DLinearEditV2DOFConstants.DOFRotation));
            mPropertyProvider.SetForceDisabled(numSkew, !IsDofEnableSet(CogTransform2DLinearEditV2DOFConstants.DOFSkew));
        }        
        #endregion
    }
}
