using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Blob;
using Cognex.VisionPro.Blob.Implementation.Resources;

namespace Cognex.VisionPro.Blob
{
    /// <summary>
    /// control is specialized for map segment mode of CogBlob.
    /// </summary>
    public partial class CogBlobSegModeMapEditV2 : CogBlobSegModeEditBaseV2
    {
        /// <summary>
        /// Creates a new instance of a map segmentation mode control for a tool.
        /// </summary>
        public CogBlobSegModeMapEditV2()
            : this(false, false)
        {
        }
        /// <summary>
        /// Creates a new instance of a map segmentation mode control for a tool.
        /// </summary>
        /// <param name="subjectInUse">subject in use</param>
        /// <param name="enableDelegateQueuing">enableDelegateQueuing</param>
        public CogBlobSegModeMapEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // Designer code must run first, because LocalizeGUI and SubjectInUse touch the
            // controls it creates.
            InitializeComponent();

            // The dialogs are created here, before LocalizeGUI, which sets their titles, file
            // names and filters.
            mSaveFileDialog = new SaveFileDialog();
            mOpenFileDialog = new OpenFileDialog();

            LocalizeGUI();

            // Applied last because its change handler enables or disables the map buttons, which
            // must already exist.
            SubjectInUse = subjectInUse;
        }

        private void LocalizeGUI()
        {
            string sName = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys),
                "RkBlobSegmentationMapDefaultFileName");
            string sFilter = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys),
                "RkBlobSegmentationMapDefaultFilter");

            mSaveFileDialog.Title = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                "RkBlobSegmentationMapSaveDialogTitle");
            // Both dialogs share the same default name and filter, so Load offers a map saved with
            // the defaults.
            mSaveFileDialog.FileName = sName;
            mSaveFileDialog.Filter = sFilter;

            mOpenFileDialog.Title = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                "RkBlobSegmentationMapLoadDialogTitle"); ;
            mOpenFileDialog.FileName = sName;
            mOpenFileDialog.Filter = sFilter;

            grpMap.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                "RkBlobSegmentationMap");

            lblSizedFor.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                "RkBlobSegmentationMapSizedFor");
            mToolTips.SetToolTip(lblSizedFor, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                "RkBlobSegmentationMapSizedForTip"));
            mToolTips.SetToolTip(lblSize, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                "RkBlobSegmentationMapSizedForTip"));

            btnDefault8.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                "RkBlobSegmentationMapDefault8");
            mToolTips.SetToolTip(btnDefault8, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                "RkBlobSegmentationMapDefault8Tip"));
            btnDefault16.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                "RkBlobSegmentationMapDefault16");
            mToolTips.SetToolTip(btnDefault16, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                "RkBlobSegmentationMapDefault16Tip"));
            btnSave.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                "RkBlobSegmentationMapSave");
            mToolTips.SetToolTip(btnSave, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                "RkBlobSegmentationMapSaveTip"));
            btnLoad.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                "RkBlobSegmentationMapLoad");
            mToolTips.SetToolTip(btnLoad, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                "RkBlobSegmentationMapLoadTip"));

            lblNumScalingValue.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys),
                "RknumScalingValueLbl");
            mToolTips.SetToolTip(lblNumScalingValue, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys),
                 "Rk1096"));
            mToolTips.SetToolTip(nudScalingValue, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys),
                "Rk1096"));
        }

        /// <summary>
        /// set available control according to SubjectInUse state
        /// </summary>
        private void SetEnabledControls()
        {
            // Only the four map buttons are switched here; the scaling box follows the property
            // provider's read-only mode.
            bool bEnable = !SubjectInUse;

            btnSave.Enabled = bEnable;
            btnLoad.Enabled = bEnable;
            btnDefault8.Enabled = bEnable;
            btnDefault16.Enabled = bEnable;
        }

        /// <summary>
        /// set up the control with the subject
        /// </summary>
        private void SetupControls()
        {
            AssertSafe();

            String multiElemSize = "8";

            // Exactly 65536 entries shows 16. A missing subject or any other length, such as 256,
            // shows 8.
            if (Subject != null && Subject.GetMap().Length == 65536)
            {
                multiElemSize = "16";
            }

            lblSize.Text = multiElemSize;

            SetEnabledControls();
        }

        /// <summary>
        /// Called when the subject changes and we (presumably) need
        /// to refresh/reconnect to the subject.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            SetupControls();
        }
        /// <summary>
        /// Called when a property is changed, even if the subject is being edited.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            // Only changes carrying this state bit rebuild the size label; other changes leave it
            // untouched.
            if ((e.StateFlags & 131072L) != 0)
            {
                SetupControls();
            }
        }
        /// <summary>
        /// Called when set subject or its control is in use.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();

            SetEnabledControls();
        }
        /// <summary>
        /// This event handler, set up as part of this user control initilization, is called when
        /// the user clicks the Default 8 button. It merely loads the 256 values that represent
        /// the basic black/white case.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefault8_Click(object sender, EventArgs e)
        {
            if (Subject == null)
            {
                return;
            }

            byte[] map = new byte[256];

            int index;
            // The index carries over between loops: entries 0-63 get 0, 64-191 get 255 and 192-255
            // get 0.
            for (index = 0; index < 256 / 4; index++)
            {
                map[index] = (byte)0;
            }
            for (; index < 256 * 3 / 4; index++)
            {
                map[index] = (byte)255;
            }
            for (; index < 256; index++)
            {
                map[index] = (byte)0;
            }

            Subject.SetMap(map);

            // Runs the tool only when the subject is not in use, exists, and live execution is on.
            RunIfElectric();
        }
        /// <summary>
        /// This event handler, set up as part of this user control initilization, is called when
        /// the user clicks the Default 16 button. It merely loads the 65536 values that represent
        /// the basic black/white case in 16-bit grayscale.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefault16_Click(object sender, EventArgs e)
        {
            if (Subject == null)
            {
                return;
            }

            byte[] map = new byte[65536];

            int index;
            // Same quarter split over 65536 entries: 0-16383 get 0, 16384-49151 get 255 and
            // 49152-65535 get 0.
            for (index = 0; index < 65536 / 4; index++)
            {
                map[index] = (byte)0;
            }
            for (; index < 65536 * 3 / 4; index++)
            {
                map[index] = (byte)255;
            }
            for (; index < 65536; index++)
            {
                map[index] = (byte)0;
            }

            Subject.SetMap(map);

            RunIfElectric();
        }
        /// <summary>
        /// Set up code to write out map to file in response to the Save button action.
        /// </summary>
        /// <param name="sName"></param>
        private void WriteMapToFile(String sName)
        {
            TextWriter tw = null;
            try
            {
                // File.CreateText overwrites an existing file. Any failure, including this one, is
                // shown in a message box and not rethrown.
                tw = File.CreateText(sName);

                byte[] bMap = Subject.GetMap();

                int iNumElem = bMap.Length;
                for (int i = 0; i < iNumElem; i++)
                {
                    // One decimal value per line, 0-255, which is the exact format ReadMapFromFile
                    // parses back.
                    tw.WriteLine((int)bMap[i]);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The writer is closed on both success and failure; tw stays null if creating the
                // file failed.
                if (tw != null)
                {
                    tw.Close();
                }
            }

        }
        /// <summary>
        /// Set up code to read the map from file in response to the Load button action.
        /// </summary>
        /// <param name="sName"></param>
        private bool ReadMapFromFile(String sName)
        {
            bool bReturn = false;
            TextReader tr = null;
            try
            {
                tr = File.OpenText(sName);
                ArrayList aMap = new ArrayList();

                string s;
                while ((s = tr.ReadLine()) != null)
                {
                    // Each line must be a whole number from 0 to 255. Blank, non-numeric or
                    // out-of-range lines throw and abort the load, leaving the subject unchanged.
                    aMap.Add(Convert.ToByte(s));
                }

                int iNumElem = aMap.Count;
                // Only 256 or 65536 entries are accepted, matching the 8- and 16-bit defaults. For
                // example, a 300-line file raises an error naming 300.
                if ((iNumElem == 256) ||
                    (iNumElem == 65536))
                {
                    byte[] bMap = new byte[iNumElem];
                    // The list holds boxed bytes, so CopyTo fills the byte array directly.
                    aMap.CopyTo(bMap);

                    Subject.SetMap(bMap);

                    bReturn = true;
                }
                else
                {
                    throw new ArgumentException(
                        String.Format(
                        CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys),
                        "RkBlobSegmentationMapInvalidFieldCount"), iNumElem)
                        );
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (tr != null)
                {
                    tr.Close();
                }
            }

            // True only when a map was applied; any error returns false after the message box.
            return bReturn;
        }
        /// <summary>
        /// This event handler, set up as part of this user control initilization, is called when
        /// the user clicks the Save button. It prompts the user for a basic filename and then
        /// iterates over the internal map to write out the pixel values.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (mSaveFileDialog == null)
            {
                return;
            }
            if (mSaveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string sName = mSaveFileDialog.FileName;
            // An empty name is ignored without a message.
            if (sName == "")
            {
                return;
            }
            // Saving does not change the subject, so no run follows.
            WriteMapToFile(sName);
        }
        /// <summary>
        /// This event handler, set up as part of this user control initilization, is called when
        /// the user clicks the Load button. It prompts the user for the name of the file containing
        /// the map and then iterates through the pixel values adding them to the subject.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            if (mOpenFileDialog == null)
            {
                return;
            }
            if (mOpenFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string sName = mOpenFileDialog.FileName;
            if (sName == "")
            {
                return;
            }
            // The tool is run only after a map was actually applied.
            if (ReadMapFromFile(sName))
            {
                RunIfElectric();
            }
        }

        private void RunIfElectric()
        {
            if (SubjectInUse)
            {
                return;
            }
            if (GetSubject() == null)
            {
                return;
            }
            if (mElectricProvider.Active)
            {
                mPropertyProvider.ExecuteElectricDelegate();
            }
        }
    }
}
