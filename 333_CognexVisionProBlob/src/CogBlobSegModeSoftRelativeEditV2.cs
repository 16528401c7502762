/*
 * Builds the editor for soft relative blob segmentation settings: a polarity combo box, low and
 * high relative thresholds and low and high tails (each 0 to 100, shown with a % label), and a
 * softness value from 0 to 254. Each input is tied to a subject property by a path through
 * mPropertyProvider in InitializeComponent. The constructor must create the controls first, then
 * replace their text with localized strings and tooltips, and only then apply the subject-in-use
 * flag. Dispose releases the designer container before handing off to the base class.
 */
namespace Cognex.VisionPro.Blob
{
    using Cognex.VisionPro.Implementation;

    /// <summary>
    ///     This class defines the CogBlobSegModeSoftRelativeEditV2 which corresponds to the
    ///     CogBlobSegmentationModeSoftRelative.
    /// </summary>
    public partial class CogBlobSegModeSoftRelativeEditV2 : CogBlobSegModeEditBaseV2
    {
        /// <summary>
        ///     CogBlobSegModeSoftRelativeEditV2 constructor
        /// </summary>
        public CogBlobSegModeSoftRelativeEditV2() : this(false, false)
        {
        }

        /// <summary>
        ///     This is the full parameter constructor for CogBlobSegModeSoftRelativeEditV2.
        /// </summary>
        /// <param name="subjectInUse">
        ///     Whether the edited subject is in use.
        /// </param>
        /// <param name="enableDelegateQueuing">
        ///     Whether delegate queuing is enabled.
        /// </param>
        public CogBlobSegModeSoftRelativeEditV2(bool subjectInUse, bool enableDelegateQueuing) :
            base(false, enableDelegateQueuing)
        {
            // Creates every label and numeric control. LocalizeGUI dereferences these fields, so
            // it must run after this call.
            InitializeComponent();

            // Overwrites the designer's placeholder label texts, such as "~Polarity:", with
            // localized strings.
            LocalizeGUI();
            // The base constructor always receives false; the caller's value is assigned only
            // here, once all controls exist and carry their final text.
            SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Makes no layout changes. It only sets the polarity table, tooltips and label text, each
        /// looked up by key from the same resource type.
        /// </summary>
        private void LocalizeGUI()
        {
            // Initialize the cboPolarity combo box.
            var polaritiesTable = new System.Collections.Hashtable
            {
                {
                    CogBlobSegmentationPolarityConstants.DarkBlobs,
                    CogLocalizer.GetString(typeof(Implementation.Resources.CogBlobControlsResourceKeys), "RkSegmentationPolarityDarkBlobs")
                },
                {
                    CogBlobSegmentationPolarityConstants.LightBlobs,
                    CogLocalizer.GetString(typeof(Implementation.Resources.CogBlobControlsResourceKeys), "RkSegmentationPolarityLightBlobs")
                }
            };

            // Each polarity constant maps to its localized display text. Nothing in this class
            // reads the table back; it is only attached to the combo box's Tag.
            cboPolarity.Tag = polaritiesTable;

            // Set tooltips
            mToolTips.SetToolTip(
                cboPolarityLbl,
                CogLocalizer.GetString(typeof(Implementation.Resources.CogBlobControlsResourceKeys), "RkcboPolarityToolTip"));

            // The label and its input share one tooltip key, so hovering over either shows the
            // same text.
            mToolTips.SetToolTip(
                cboPolarity,
                CogLocalizer.GetString(typeof(Implementation.Resources.CogBlobControlsResourceKeys), "RkcboPolarityToolTip"));

            // The low-threshold label and control get the same tooltip text.
            mToolTips.SetToolTip(
                numSoftRelativeThresholdLowLbl,
                CogLocalizer.GetString(typeof(Implementation.Resources.CogBlobControlsResourceKeys),
                    "RknumSoftRelativeThresholdLowToolTip"));

            // Pairs with the low-threshold label above, using the same key.
            mToolTips.SetToolTip(
                numSoftRelativeThresholdLow,
                CogLocalizer.GetString(typeof(Implementation.Resources.CogBlobControlsResourceKeys),
                    "RknumSoftRelativeThresholdLowToolTip"));

            // The high-threshold label and control get the same tooltip text.
            mToolTips.SetToolTip(
                numSoftRelativeThresholdHighLbl,
                CogLocalizer.GetString(typeof(Implementation.Resources.CogBlobControlsResourceKeys),
                    "RknumSoftRelativeThresholdHighToolTip"));

            // Pairs with the high-threshold label above, using the same key.
            mToolTips.SetToolTip(
                numSoftRelativeThresholdHigh,
                CogLocalizer.GetString(typeof(Implementation.Resources.CogBlobControlsResourceKeys),
                    "RknumSoftRelativeThresholdHighToolTip"));

            // Softness tooltips are set on both the label and the input.
            mToolTips.SetToolTip(
                numSoftnessLbl,
                CogLocalizer.GetString(typeof(Implementation.Resources.CogBlobControlsResourceKeys),
                    "RknumSoftnessToolTip"));

            // Pairs with the softness label above, using the same key.
            mToolTips.SetToolTip(
                numSoftness,
                CogLocalizer.GetString(typeof(Implementation.Resources.CogBlobControlsResourceKeys),
                    "RknumSoftnessToolTip"));

            // Localize the labels
            cboPolarityLbl.Text = CogLocalizer.GetString(typeof(Implementation.Resources.CogBlobControlsResourceKeys),
                "RkcboPolarityLbl");
            // Takes its text from a key spelled differently from its tooltip key.
            numSoftRelativeThresholdLowLbl.Text =
                CogLocalizer.GetString(typeof(Implementation.Resources.CogBlobControlsResourceKeys), "RknumSoftFixedThresholdLowLbl");
            // Likewise uses a key spelled differently from its tooltip key.
            numSoftRelativeThresholdHighLbl.Text =
                CogLocalizer.GetString(typeof(Implementation.Resources.CogBlobControlsResourceKeys), "RknumSoftFixedThresholdHighLbl");
            // The softness caption comes from its own key, separate from the softness tooltip key.
            numSoftnessLbl.Text =
                CogLocalizer.GetString(typeof(Implementation.Resources.CogBlobControlsResourceKeys), "RkSoftnesLbl");

            // The tail label and its numeric input share one tooltip key, as the threshold pairs
            // do.
            mToolTips.SetToolTip(
                numTailLowLbl,
                CogLocalizer.GetString(
                    typeof(Implementation.Resources.CogBlobControlsResourceKeys),
                    "RknumTailLowToolTip"));
            // Pairs with the low-tail label above.
            mToolTips.SetToolTip(
                numTailLow,
                CogLocalizer.GetString(
                    typeof(Implementation.Resources.CogBlobControlsResourceKeys),
                    "RknumTailLowToolTip"));

            // High-tail tooltips follow the same label-and-control pattern.
            mToolTips.SetToolTip(
                numTailHighLbl,
                CogLocalizer.GetString(
                    typeof(Implementation.Resources.CogBlobControlsResourceKeys),
                    "RknumTailHighToolTip"));
            // Pairs with the high-tail label above.
            mToolTips.SetToolTip(
                numTailHigh,
                CogLocalizer.GetString(
                    typeof(Implementation.Resources.CogBlobControlsResourceKeys),
                    "RknumTailHighToolTip"));

            // Tail captions are localized last; the four % labels keep their designer text.
            numTailLowLbl.Text = CogLocalizer.GetString(
                typeof(Implementation.Resources.CogBlobControlsResourceKeys),
                "RknumTailLowLbl");
            // Replaces the designer placeholder "~High Tail:".
            numTailHighLbl.Text = CogLocalizer.GetString(
                typeof(Implementation.Resources.CogBlobControlsResourceKeys),
                "RknumTailHighLbl");

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose call, and only if the designer
            // created one.
            if(disposing &&(components != null))
            {
                // Releases the components held by the designer container.
                components.Dispose();
            }
            // Always runs, whether or not the container existed, so the base class can release its
            // own resources.
            base.Dispose(disposing);
        }
    }
}
