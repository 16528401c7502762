/*
 * Provides an edit control where the user picks the number of quantization levels from a group of
 * radio buttons. The designer part builds the controls and binds each radio button to the
 * subject's "Levels" property. The constructor then swaps the designer's "~"-prefixed placeholder
 * texts for localized strings and tooltips. SubjectInUse is set last, after the controls exist.
 */
#region Using directives

using System.ComponentModel;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.ImageProcessing.Implementation.Resources;

#endregion

namespace Cognex.VisionPro.ImageProcessing.Implementation.Internal
{
    [ToolboxItem(false)]
    public partial class CogIPQuantizeEditV2 : CogEditControlBaseV2
    {
        public CogIPQuantizeEditV2()
            : this(false, false)
        {
        }

        /// <summary>
        /// The base always receives false for its first argument; the caller's subjectInUse value
        /// is applied at the end instead.
        /// </summary>
        public CogIPQuantizeEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            // This must run after InitializeComponent, because it writes to controls that
            // InitializeComponent creates.
            LocalizeStrings();

            SubjectInUse = subjectInUse;
        }

        #region Localization

        /// <summary>
        /// Looks up the key in the CogControlsResourceKeys resource table through CogLocalizer.
        /// </summary>
        static string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
        }

        void SetToolTip(System.Windows.Forms.Control ctrl, string key)
        {
            this.mToolTips.SetToolTip(ctrl, LocalizeString(key));
        }

        /// <summary>
        /// Each radio button's tooltip key is its text key plus one, for example 1400 and 1401.
        /// </summary>
        void LocalizeStrings()
        {
            this.grpQuantizationLevels.Text = LocalizeString("RkIPOneImage1109");
            this.radQuantizeLevel.Text = LocalizeString("RkIPOneImage1400");
            this.radQuantizeLevel1.Text = LocalizeString("RkIPOneImage1402");
            this.radQuantizeLevel2.Text = LocalizeString("RkIPOneImage1404");
            this.radQuantizeLevel3.Text = LocalizeString("RkIPOneImage1406");
            this.radQuantizeLevel4.Text = LocalizeString("RkIPOneImage1408");
            this.radQuantizeLevel5.Text = LocalizeString("RkIPOneImage1410");
            this.radQuantizeLevel6.Text = LocalizeString("RkIPOneImage1412");

            SetToolTip(this.grpQuantizationLevels, "RkIPOneImage1110");
            SetToolTip(this.grpQuantizationLevels, "RkIPOneImage1110");
            SetToolTip(this.radQuantizeLevel, "RkIPOneImage1401");
            SetToolTip(this.radQuantizeLevel1, "RkIPOneImage1403");
            SetToolTip(this.radQuantizeLevel2, "RkIPOneImage1405");
            SetToolTip(this.radQuantizeLevel3, "RkIPOneImage1407");
            SetToolTip(this.radQuantizeLevel4, "RkIPOneImage1409");
            SetToolTip(this.radQuantizeLevel5, "RkIPOneImage1411");
            SetToolTip(this.radQuantizeLevel6, "RkIPOneImage1413");
        }

        #endregion
    }
}
