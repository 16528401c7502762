/*
 * Editor panel for the hard-relative blob segmentation mode. The designer layout ties a polarity
 * combo box and three 0–100 percent numeric fields (threshold, low tail, high tail) to subject
 * properties by path. The code here builds those controls, replaces their placeholder texts and
 * tooltips with localized strings, and then applies the subject-in-use state.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Blob;
using Cognex.VisionPro.Blob.Implementation.Resources;

namespace Cognex.VisionPro.Blob
{
    public partial class CogBlobSegModeHardRelativeEditV2 : CogBlobSegModeEditBaseV2
    {
        /// <summary>
        /// Starts with the subject not in use and delegate queuing off.
        /// </summary>
        public CogBlobSegModeHardRelativeEditV2()
            : this(false, false)
        {
        }

        /// <summary>
        /// The base always receives false for subject-in-use. The requested value is set only at
        /// the end, so the in-use change acts on fully built and localized controls.
        /// </summary>
        public CogBlobSegModeHardRelativeEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // This call is required by the Win Form Designer.
            InitializeComponent();

            // Must follow InitializeComponent, because it writes into the controls that call
            // creates.
            LocalizeGUI();

            SubjectInUse = subjectInUse;
        }

        private void LocalizeGUI()
        {
            // Maps each polarity constant to its localized display text and stores the table in
            // the combo box's Tag.
            Hashtable ht = new Hashtable();
            ht.Add(CogBlobSegmentationPolarityConstants.DarkBlobs, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkSegmentationPolarityDarkBlobs"));
            ht.Add(CogBlobSegmentationPolarityConstants.LightBlobs, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkSegmentationPolarityLightBlobs"));
            cboPolarity.Tag = ht;

            // Each label and its input get the same tooltip, so hovering over either one shows the
            // same help.
            mToolTips.SetToolTip(cboPolarityLbl, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkcboPolarityToolTip"));
            mToolTips.SetToolTip(cboPolarity, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkcboPolarityToolTip"));
            mToolTips.SetToolTip(numTailLowLbl, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumTailLowToolTip"));
            mToolTips.SetToolTip(numTailLow, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumTailLowToolTip"));
            mToolTips.SetToolTip(numTailHighLbl, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumTailHighToolTip"));
            mToolTips.SetToolTip(numTailHigh, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumTailHighToolTip"));
            mToolTips.SetToolTip(numHardRelativeThreshold, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumHardRelativeThresholdToolTip"));
            mToolTips.SetToolTip(numHardRelativeThresholdLbl, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumHardRelativeThresholdToolTip"));

            // Replaces the designer's "~" placeholder captions with localized label texts.
            cboPolarityLbl.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkcboPolarityLbl");
            numTailLowLbl.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumTailLowLbl");
            numTailHighLbl.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumTailHighLbl");
            numHardRelativeThresholdLbl.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys),
                "RknumHardFixedThresholdLbl");
        }
    }
}
