/*
 * Edits a CogBlobSegmentationParams subject through a mode combo box, bound in the designer to the
 * subject's Mode path, placed above a nested container control. The container is registered with
 * the base and, whenever this control initializes from its subject, receives the same params
 * object. Its SubtractionImageRequested event is raised again as this control's own event, with
 * this control as sender and the original event args, so a host only needs to subscribe here.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Blob;
using Cognex.VisionPro.Blob.Implementation.Resources;

namespace Cognex.VisionPro.Blob
{
    public partial class CogBlobSegmentationParamsEditV2 : CogEditControlBaseV2
    {
        #region Load
        public CogBlobSegmentationParamsEditV2()
            : this(false, false)
        {
        }

        /// <summary>
        /// As in the results control, the base gets false in place of subjectInUse. SubjectInUse is
        /// assigned last, after the container is registered and its event is hooked.
        /// </summary>
        public CogBlobSegmentationParamsEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            InitializeComponent();
            this.LocalizeGUI();
            base.RegisterComponent(cogBlobSegModeContainerEditV21);

            cogBlobSegModeContainerEditV21.SubtractionImageRequested += new EventHandler(cogBlobSegModeContainerEditV21_SubtractionImageRequested);
            //in use stuff
            SubjectInUse = subjectInUse;
        }
        #endregion

        #region Subject

        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            // Passes the same params object down and initializes the container from it, after the
            // base has run its own initialization.
            cogBlobSegModeContainerEditV21.SetSubjectAndInitialize(Subject);
        }
        #endregion

        private void cogBlobSegModeContainerEditV21_SubtractionImageRequested(object sender, EventArgs e)
        {
            this.OnSubtractionImageRequested(sender, e);
        }
        public event EventHandler SubtractionImageRequested;
        protected void OnSubtractionImageRequested(object sender, EventArgs e)
        {
            if (this.SubtractionImageRequested != null)
            {
                this.SubtractionImageRequested(this, e);
            }
        }

        #region Public API

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CogBlobSegmentationParams Subject
        {
            get { return (CogBlobSegmentationParams)GetSubject(); }
            set { SetSubject(value); }
        }

        private void LocalizeGUI()
        {
            // Keys are the eight segmentation mode values and values are their localized names.
            // Hashtable.Add would throw on a repeated key. The table is stored on the combo box's
            // Tag rather than added to its items here.
            Hashtable modes = new Hashtable();
            modes.Add(CogBlobSegmentationModeConstants.None, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkSegmentationModeNone"));
            modes.Add(CogBlobSegmentationModeConstants.Map, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkSegmentationModeMap"));
            modes.Add(CogBlobSegmentationModeConstants.HardFixedThreshold, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkSegmentationModeHardFixedThreshold"));
            modes.Add(CogBlobSegmentationModeConstants.HardRelativeThreshold, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkSegmentationModeHardRelativeThreshold"));
            modes.Add(CogBlobSegmentationModeConstants.HardDynamicThreshold, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkSegmentationModeHardDynamicThreshold"));
            modes.Add(CogBlobSegmentationModeConstants.SoftFixedThreshold, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkSegmentationModeSoftFixedThreshold"));
            modes.Add(CogBlobSegmentationModeConstants.SoftRelativeThreshold, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkSegmentationModeSoftRelativeThreshold"));
            modes.Add(CogBlobSegmentationModeConstants.SubtractionImage, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkSegmentationModeSubtractionImage"));

            cboSegmentationMode.Tag = modes;
            cboSegmentationModeLbl.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkcboSegmentationModeLbl");
            mToolTips.SetToolTip(cboSegmentationModeLbl, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkcboSegmentationModeToolTip"));
            // The label and the combo box share one tooltip text.
            mToolTips.SetToolTip(cboSegmentationMode, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkcboSegmentationModeToolTip"));
        }

        #endregion
    }
}
