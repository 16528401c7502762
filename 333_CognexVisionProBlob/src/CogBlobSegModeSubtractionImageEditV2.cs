/*
 * Provides the editing panel for subtraction-image segmentation: it shows a thumbnail of the
 * subject's subtraction image and a scaling value bound by path. A radio group chooses which
 * lookup table the Default, Save and Load buttons act on: the 8-bit pre-map, the 16-bit pre-map or
 * the post-map. Subject changes arrive through InitializeFromSubject and SubjectValuesChanged,
 * which may refresh the cached mPreMap16Available flag and then call SetupControls. SetupControls
 * rebuilds the thumbnail and status text and ends in SetEnabledControls. Buttons that store a new
 * table in the subject then call RunIfElectric, while Grab only raises SubtractionImageRequested
 * for the host to handle. Map files are plain text with one decimal value per line.
 */
namespace Cognex.VisionPro.Blob
{
    using System;
    using System.Drawing;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Cognex.VisionPro.Blob.Implementation.Resources;
    using Cognex.VisionPro.Implementation;
    //*************************************************** 
    //
    // For use with the CogBlobSegModeV2 object
    //
    //***************************************************
    public class CogBlobSegModeSubtractionImageEditV2 : 
        CogBlobSegModeEditBaseV2
    {
        //***************************************************
        //
        // Constructor
        //
        //***************************************************
        /// <summary>
        /// Constructor.
        /// </summary>
        public CogBlobSegModeSubtractionImageEditV2() 
            :this (false, false)
        {
        }        
        //***************************************************
        //
        // Constructor
        //
        //***************************************************
        /// <summary>
        /// Constructor.
        /// </summary>
        public CogBlobSegModeSubtractionImageEditV2(
		   bool subjectInUse,
            bool enableDelegateQueuing) 
            : base(false,enableDelegateQueuing)
        {
            // The controls must exist before LocalizeGUI writes their texts and tool tips, so
            // InitializeComponent runs first.
            InitializeComponent();
            // Starts false; it becomes true only once a subject is seen that returns a non-null
            // 16-bit pre-map.
            mPreMap16Available = false;
            // Both dialogs are created once and reused, so each Save or Load sets their Title and
            // FileName again for the chosen map kind.
            mSaveFileDialog = new SaveFileDialog();
            mOpenFileDialog = new OpenFileDialog();
            LocalizeGUI();
            SubjectInUse = subjectInUse;
        }
        //***************************************************
        //
        // Event handling
        //
        //***************************************************
        /// <summary>
        /// Event raised when the "Grab" button is pushed
        /// </summary>
        public event System.EventHandler SubtractionImageRequested;
        //***************************************************
        //
        // Utility functions
        //
        //***************************************************
        private void LocalizeGUI()
        {
            // Replaces the designer's placeholder texts, which all begin with "~", with strings
            // looked up by resource key, and sets the matching tool tips.
            this.btnGrab.Text = 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "Rk1102");
            this.mToolTips.SetToolTip(this.btnGrab, 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "Rk1103"));
            this.lblScalingValue.Text = 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "RknumScalingValueLbl");
            this.mToolTips.SetToolTip(this.lblScalingValue, 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "Rk1096"));
            // The scaling label and the up-down control share one tool tip key, so hovering over
            // either shows the same help.
            this.mToolTips.SetToolTip(this.numScalingValue, 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "Rk1096"));
            this.mToolTips.SetToolTip(this.dispThumbnail, 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "Rk1101"));
            this.radPreMap.Text = 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "RkBlobSegmentationSubtractionImagePreMap");
            this.mToolTips.SetToolTip(this.radPreMap, 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "RkBlobSegmentationSubtractionImagePreMapTip"));
            this.radPreMap16.Text = 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "RkBlobSegmentationSubtractionImagePreMap16");
            this.mToolTips.SetToolTip(this.radPreMap16, 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "RkBlobSegmentationSubtractionImagePreMap16Tip"));
            this.radPostMap.Text = 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "RkBlobSegmentationSubtractionImagePostMap");
            this.mToolTips.SetToolTip(this.radPostMap, 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "RkBlobSegmentationSubtractionImagePostMapTip"));
            this.lblStatus.Text = 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "RkBlobSegmentationSubtractionImageStatus");
            this.mToolTips.SetToolTip(this.lblStatus, 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "RkBlobSegmentationSubtractionImageStatusTip"));
            // The status caption and the status details text share one tool tip key.
            this.mToolTips.SetToolTip(this.lblStatusDetails, 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "RkBlobSegmentationSubtractionImageStatusTip"));
            this.btnDefault8.Text = 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "RkBlobSegmentationSubtractionImageDefault8");
            this.mToolTips.SetToolTip(this.btnDefault8, 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "RkBlobSegmentationSubtractionImageDefault8Tip"));
            this.btnDefault16.Text = 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "RkBlobSegmentationSubtractionImageDefault16");
            this.mToolTips.SetToolTip(this.btnDefault16, 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "RkBlobSegmentationSubtractionImageDefault16Tip"));
            this.btnSave.Text = 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "RkBlobSegmentationSubtractionImageSave");
            this.mToolTips.SetToolTip(this.btnSave, 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "RkBlobSegmentationSubtractionImageSaveTip"));
            this.btnLoad.Text = 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "RkBlobSegmentationSubtractionImageLoad");
            this.mToolTips.SetToolTip(this.btnLoad, 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "RkBlobSegmentationSubtractionImageLoadTip"));
            // The default file names are localized too; they seed the Save and Load dialogs and
            // are later overwritten with the last name chosen for each map kind.
            mPreMapDefaultFileName = 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "RkBlobSegmentationSubtractionImagePreMapDefaultFileName");
            mPreMap16DefaultFileName = 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "RkBlobSegmentationSubtractionImagePreMap16DefaultFileName");
            mPostMapDefaultFileName = 
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), 
                    "RkBlobSegmentationSubtractionImagePostMapDefaultFileName");
        }
        /// <summary>
        /// Editing is allowed only while the subject is not in use, so fnSubjectInUse holds the
        /// negation: it is true when the controls may be enabled.
        /// </summary>
        private void SetEnabledControls()
        {
            bool fnSubjectInUse = !SubjectInUse;
            bool radioPre = radPreMap.Checked;
            bool radioPre16 = radPreMap16.Checked;
            bool enabled;

            enabled = fnSubjectInUse;
            btnGrab.Enabled = enabled;
            radPreMap.Enabled = enabled;
            radPreMap16.Enabled = enabled;
            radPostMap.Enabled = enabled;

            // Default 8 is disabled for the 16-bit pre-map because btnDefault8_Click handles only
            // the 8-bit pre-map and the post-map; Default 16 is the mirror case. For example, with
            // PreMap16 checked and the subject free, Default 8 is off and Default 16 is on.
            enabled = fnSubjectInUse && ! radioPre16;
            btnDefault8.Enabled = enabled;

            enabled = fnSubjectInUse && ! radioPre;
            btnDefault16.Enabled = enabled;

            enabled = fnSubjectInUse;
            btnSave.Enabled = enabled;
            // Save is turned off for the 16-bit pre-map until the subject is known to hold one,
            // matching the early return in btnSave_Click. Load keeps the plain enabled value, so a
            // 16-bit pre-map can be loaded from a file even when none exists yet.
            if (radioPre16 && ! mPreMap16Available)
            {
                btnSave.Enabled = false;
            }
            btnLoad.Enabled = enabled;
        }
        private void SetupControls()
        {
            AssertSafe();

            bool radioPre = radPreMap.Checked;
            bool radioPre16 = radPreMap16.Checked;
            bool radioPost = radPostMap.Checked;
            // The status starts as the Unknown text, and that is what stays shown when there is no
            // subject.
            string statusDetails = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkBlobSegmentationSubtractionImageStatusUnknown");
            ICogImage ip = null;

            // Show status relative to the current task
            if (Subject != null)
            {
                // The thumbnail always comes from the subject's subtraction image, whichever map
                // radio is checked.
                ip = Subject.SubtractionImage;

                if (radioPre)
                {
                    statusDetails = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkBlobSegmentationSubtractionImageStatusOkay");
                }
                else if (radioPre16)
                {
                    // The 16-bit pre-map status relies on the cached flag rather than querying the
                    // subject again here.
                    if (mPreMap16Available)
                    {
                        statusDetails = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkBlobSegmentationSubtractionImageStatusOkay");
                    }
                    else
                    {
                        statusDetails = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkBlobSegmentationSubtractionImageStatusNotYetDefined");
                    }
                }
                else if (radioPost)
                {
                    // The post-map status is judged only by table length: 256 entries reports
                    // 8-bit sizing, and any other length reports 16-bit sizing.
                    if (Subject.GetPostMap().Length == 256)
                    {
                        statusDetails = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkBlobSegmentationSubtractionImageStatusSizedFor8");
                    }
                    else
                    {
                        statusDetails = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkBlobSegmentationSubtractionImageStatusSizedFor16");
                    }
                }
            }

            if (ip == null)
            {
                dispThumbnail.Image = null;
            }
            else
            {
                // The thumbnail is built at 55, matching the 55 by 55 size of the display set in
                // the designer.
                dispThumbnail.Image = CogMisc.GetThumbnailImage(ip, 55);
                dispThumbnail.Fit(false);
                dispThumbnail.DrawingEnabled = true;
            }

            lblStatusDetails.Text = statusDetails;

            // Enabling is refreshed last, so it reflects the radio state read at the top of this
            // method.
            SetEnabledControls();
        }
        protected void OnSubtractionImageRequested(object sender, System.EventArgs e)
        {
            // Raised with this panel as sender rather than the button, and skipped when no handler
            // is attached.
            if (SubtractionImageRequested != null)
                SubtractionImageRequested(this, e);
        }
        //***************************************************
        //
        // Overrides
        //
        //***************************************************
        protected override void InitializeFromSubject()
        {
            // The base initialization runs first; the flag is then recomputed, because
            // SetupControls reads it for both the status text and Save enabling.
            base.InitializeFromSubject();

            //
            // Check for preMap 16
            mPreMap16Available = false;
            if (Subject != null && Subject.GetPreMap16() != null)
            {
                mPreMap16Available = true;
            }
            SetupControls();
        }
        //***************************************************
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            // The cached availability is re-read only when the change carries this flag bit; other
            // changes leave it as it was.
            if ((e.StateFlags & 262144L) != 0)
            {
                //
                // Check for preMap 16
                mPreMap16Available = false;
                if (Subject != null && Subject.GetPreMap16() != null)
                {
                    mPreMap16Available = true;
                }
            }

            // Changes outside this mask leave the panel as it is. The mask contains the bit tested
            // above, so a change that refreshes the flag also redraws the status.
            long relevantChanges = 362496L;

            if ((e.StateFlags & relevantChanges) != 0)
            {
                SetupControls();
            }
        }
        //***************************************************
        protected override void SubjectInUseChanged()
        {
            // A change in use state affects only which controls are enabled, so the thumbnail and
            // status are not rebuilt.
            base.SubjectInUseChanged();
            SetEnabledControls();
        }
        //***************************************************
        // Grab
        private void btnGrab_Click(object sender, System.EventArgs e)
        {
            // The grab itself is left to whoever handles SubtractionImageRequested; this panel
            // does not change the subject here.
            OnSubtractionImageRequested(sender, e);
        }
        //***************************************************
        private void radPreMap_CheckedChanged(object sender, System.EventArgs e)
        {
            // Don't do anything with the subject here.
            // The map is only "loaded" into the subject when 
            // we just before we run.
            SetupControls();
        }     
        //***************************************************
        private void radPreMap16_CheckedChanged(object sender, System.EventArgs e)
        {
            // Don't do anything with the subject here.
            // The map is only "loaded" into the subject when 
            // we just before we run.
            SetupControls();
        }        
        //***************************************************
        private void radPostMap_CheckedChanged(object sender, System.EventArgs e)
        {
            // Don't do anything with the subject here.
            // The map is only "loaded" into the subject when 
            // we just before we run.
            SetupControls();
        }
        //***************************************************
        private void btnDefault8_Click(object sender, System.EventArgs e)
        {
            // With no subject there is nothing to write; the case where PreMap16 is checked also
            // falls through unhandled, and the button is disabled then.
            if (Subject == null)
                return;

            bool radioPre = radPreMap.Checked;
            bool radioPost = radPostMap.Checked;

            if (radioPre)
            {
                // Identity table: entry i holds i, so input 0 maps to 0 and 255 maps to 255.
                byte[] premap = new byte[I_LIM8];

                for (int i = 0; i < I_LIM8; i++)
                    premap[i] = (byte)i;

                Subject.SetPreMap(premap);
                RunIfElectric();
            }
            else if (radioPost)
            {
                byte[] postmap = new byte[I_LIM8];                
                int i;

                // Binary threshold table: inputs 0 to 19 map to 0 and inputs 20 to 255 map to 255.
                for (i = 0; i < 20; i++)
                    postmap[i] = 0;

                for (; i < I_LIM8; i++)
                    postmap[i] = 255;
                
                Subject.SetPostMap(postmap);
                RunIfElectric();                
            }
        }
        //***************************************************
        private void btnDefault16_Click(object sender, System.EventArgs e)
        {
            if (Subject == null)
                return;

            // The 8-bit pre-map case is absent here, matching Default 16 being disabled while
            // PreMap is checked.
            bool radioPre16 = radPreMap16.Checked;
            bool radioPost = radPostMap.Checked;

            if (radioPre16)
            {
                // Identity table over every 16-bit input, 65536 entries with entry i holding i.
                ushort[] ushortPremap = new ushort[I_LIM16];

                for (int i = 0; i < I_LIM16; i++)
                    ushortPremap[i] = (ushort)i;

                Subject.SetPreMap16(ushortPremap);
                RunIfElectric();
            }
            else if (radioPost)
            {
                // The 16-bit post-map is still a byte table, one entry per 16-bit input. The cut
                // point is 20*256 = 5120, so inputs 0 to 5119 map to 0 and 5120 to 65535 map to
                // 255, the 8-bit threshold scaled by 256.
                byte[] postmap = new byte[I_LIM16];                
                int i;

                for (i = 0; i < 20*256; i++)
                    postmap[i] = 0;

                for (; i < I_LIM16; i++)
                    postmap[i] = 255;
                
                Subject.SetPostMap(postmap);
                RunIfElectric();                
            }
        }
        //***************************************************
        private void WritePreMapToFile(string sName)
        {
            // Writes one decimal value per line. Any failure, including a missing subject during
            // the read, is shown in a message box instead of propagating, and finally closes the
            // writer.
            System.IO.TextWriter f = null;

            // Dump values to a text file
            try
            {
                f = System.IO.File.CreateText(sName);
                byte[] premap = Subject.GetPreMap();
                int count = premap.Length;
                for (int i = 0; i < count; i++)
                    f.WriteLine(premap[i]);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (f != null)
                    f.Close();
            }
        }
        //***************************************************
        private void WritePreMap16ToFile(string sName)
        {
            System.IO.TextWriter f = null;

            // Dump values to a text file
            try
            {
                f = System.IO.File.CreateText(sName);
                ushort[] premap16 = Subject.GetPreMap16();
                if (premap16 == null)
                {
                    // A missing 16-bit table is raised as an exception, so it reaches the same
                    // message box as I/O errors.
                    throw (new ArgumentException("GetPreMap16"));
                }
                int count = premap16.Length;
                for (int i = 0; i < count; i++)
                    f.WriteLine(premap16[i]);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (f != null)
                    f.Close();
            }
        }
        //***************************************************
        private void WritePostMapToFile(string sName)
        {
            System.IO.TextWriter f = null;

            // Dump values to a text file
            try
            {
                f = System.IO.File.CreateText(sName);
                // Writes whatever length the subject holds, 256 or 65536 entries, and
                // ReadPostMapFromFile accepts both of those lengths back.
                byte[] postmap = Subject.GetPostMap();
                int count = postmap.Length;
                for (int i = 0; i < count; i++)
                    f.WriteLine(postmap[i]);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (f != null)
                    f.Close();
            }
        }
        //***************************************************
        private bool ReadPreMapFromFile(string sName)
        {
            // Returns true only after the table has been parsed and stored in the subject;
            // btnLoad_Click uses the result to decide whether to rerun.
            bool retval = false;
            System.IO.TextReader myTextReader = null;

            // Read values from the file
            try
            {
                myTextReader = System.IO.File.OpenText(sName);
                ArrayList list = new ArrayList();
                string strLine;
                while ((strLine = myTextReader.ReadLine()) != null)
                {
                    // Convert.ToByte throws on a blank or non-numeric line or on a value outside 0
                    // to 255, which aborts the whole load before the subject is touched.
                    list.Add(Convert.ToByte(strLine));
                }
                int count = list.Count;
                // Exactly 256 lines are required. For example, a 255-line file shows the
                // invalid-count message with 255 formatted in, and the subject keeps its old
                // table.
                if (count != 256)
                    throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkBlobSegmentationMapInvalidFieldCount"), count));
                byte[] preMap = new byte[count];
                // ArrayList.CopyTo fills the typed array because every element was added as a
                // byte.
                list.CopyTo(preMap);

                Subject.SetPreMap(preMap);
                retval = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (myTextReader != null)
                    myTextReader.Close();
            }
            return retval;
        }
        //***************************************************
        private bool ReadPreMap16FromFile(string sName)
        {
            bool retval = false;
            System.IO.TextReader myTextReader = null;

            // Read values from the file
            try
            {
                myTextReader = System.IO.File.OpenText(sName);
                ArrayList list = new ArrayList();
                string strLine;
                while ((strLine = myTextReader.ReadLine()) != null)
                {
                    // Values must fit 0 to 65535, or Convert.ToUInt16 throws and the load is
                    // abandoned.
                    list.Add(Convert.ToUInt16(strLine));
                }
                int count = list.Count;
                // Exactly 65536 lines, one per 16-bit input value.
                if (count != 65536)
                    throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkBlobSegmentationMapInvalidFieldCount"), count));
                ushort[] preMap16 = new ushort[count];
                list.CopyTo(preMap16);

                Subject.SetPreMap16(preMap16);
                retval = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (myTextReader != null)
                    myTextReader.Close();
            }

            return retval;
        }
        //***************************************************
        private bool ReadPostMapFromFile(string sName)
        {
            bool retval = false;
            System.IO.TextReader myTextReader = null;

            // Read values from the file
            try
            {
                myTextReader = System.IO.File.OpenText(sName);
                ArrayList list = new ArrayList();
                string strLine;
                while ((strLine = myTextReader.ReadLine()) != null)
                {
                    // Post-map entries are parsed as bytes even for a 16-bit-sized table, since
                    // the table's outputs are bytes at either size.
                    list.Add(Convert.ToByte(strLine));
                }
                int count = list.Count;
                // The line count picks the table size: 256 or 65536 lines are accepted, and any
                // other count, such as 1000, is rejected with the count shown.
                switch (count)
                {
                    case I_LIM8:
                    case I_LIM16:
                        {
                            byte[] postMap = new byte[count];
                            list.CopyTo(postMap);
                            Subject.SetPostMap(postMap);
                            retval = true;
                            break;
                        }
                    default:
                        {
                            throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkBlobSegmentationMapInvalidFieldCount"), count));
                        }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (myTextReader != null)
                    myTextReader.Close();
            }

            return retval;
        }
        //***************************************************
        // Save
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // Save never changes the subject, so unlike Load it does not rerun afterwards.
            if (mSaveFileDialog == null) 
                return;

            bool radioPre = radPreMap.Checked;
            bool radioPre16 = radPreMap16.Checked;
            bool radioPost = radPostMap.Checked;

            // Mirrors the disabled Save button: there is no 16-bit pre-map to write yet.
            if (radioPre16 && ! mPreMap16Available)
                return;

            if (radioPre)
            {
                mSaveFileDialog.Title = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkBlobSegmentationSubtractionImageSavePreMapTitle");
                mSaveFileDialog.FileName = mPreMapDefaultFileName;
            }
            else if (radioPre16)
            {
                mSaveFileDialog.Title = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkBlobSegmentationSubtractionImageSavePreMap16Title");
                mSaveFileDialog.FileName = mPreMap16DefaultFileName;
            }
            else if (radioPost)
            {
                mSaveFileDialog.Title = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkBlobSegmentationSubtractionImageSavePostMapTitle");
                mSaveFileDialog.FileName = mPostMapDefaultFileName;
            }
            else
                return;

            // Cancelling the dialog leaves the remembered file names and the subject unchanged.
            if (mSaveFileDialog.ShowDialog() != DialogResult.OK)
                return;

            string name = mSaveFileDialog.FileName;
            if (name == "")
                return;

            if (radioPre)
            {
                // The chosen name is remembered before writing, so the next dialog opens with it
                // even if the write then fails.
                mPreMapDefaultFileName = name;
                WritePreMapToFile(name);
            }
            else if (radioPre16)
            {
                mPreMap16DefaultFileName = name;
                WritePreMap16ToFile(name);
            }
            else if (radioPost)
            {
                mPostMapDefaultFileName = name;
                WritePostMapToFile(name);
            }
        }
        //***************************************************
        // Load
        private void btnLoad_Click(object sender, System.EventArgs e)
        {
            // Unlike Save, Load has no availability check, so it can supply a 16-bit pre-map the
            // subject does not have yet.
            if (mOpenFileDialog == null) 
                return;

            bool radioPre = radPreMap.Checked;
            bool radioPre16 = radPreMap16.Checked;
            bool radioPost = radPostMap.Checked;

            if (radioPre)
            {
                mOpenFileDialog.Title = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkBlobSegmentationSubtractionImageLoadPreMapTitle");
                mOpenFileDialog.FileName = mPreMapDefaultFileName;
            }
            else if (radioPre16)
            {
                mOpenFileDialog.Title = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkBlobSegmentationSubtractionImageLoadPreMap16Title");
                mOpenFileDialog.FileName = mPreMap16DefaultFileName;
            }
            else if (radioPost)
            {
                mOpenFileDialog.Title = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkBlobSegmentationSubtractionImageLoadPostMapTitle");
                mOpenFileDialog.FileName = mPostMapDefaultFileName;
            }
            else
                return;

            if (mOpenFileDialog.ShowDialog() != DialogResult.OK)
                return;

            string name = mOpenFileDialog.FileName;
            if (name.Equals(""))
                return;

            if (radioPre)
            {
                // The name is remembered even when reading fails. The rerun happens only on
                // success, and a failed read leaves the subject's table as it was because the Set
                // call is the last step in the reader.
                mPreMapDefaultFileName = name;
                if (ReadPreMapFromFile(name))
                {
                    RunIfElectric();
                    return;
                }
            }
            else if (radioPre16)
            {
                mPreMap16DefaultFileName = name;
                if (ReadPreMap16FromFile(name))
                {
                    RunIfElectric();
                    return;
                }
            }
            else if (radioPost)
            {
                mPostMapDefaultFileName = name;
                if (ReadPostMapFromFile(name))
                {
                    RunIfElectric();
                    return;
                }
            }
        }
        //***************************************************
        private void RunIfElectric()
        {
            // A rerun needs three conditions: the subject is not in use, a subject exists, and the
            // electric provider is active; otherwise the new table waits for the next normal run.
            if (SubjectInUse)
                return;

            if (GetSubject() == null)
                return;

            if (mElectricProvider.Active)
                mPropertyProvider.ExecuteElectricDelegate();
        }
        //***************************************************
        #region Form Designer Code
        //***************************************************
        //***************************************************
        //
        // Variables
        //
        //***************************************************
        private const int I_LIM8 = 256;
        /// <summary>
        /// I_LIM8 and I_LIM16 are the entry counts of tables indexed by every 8-bit or every 16-bit
        /// input value; ReadPostMapFromFile accepts only these two line counts.
        /// </summary>
        private const int I_LIM16 = 65536;

        /// <summary>
        /// Bound to the subject's ScalingValue path in the designer, limited there to 1 through
        /// 255, and marked electric.
        /// </summary>
        private CogNumericUpDown numScalingValue;
        private Label lblScalingValue;
        /// <summary>
        /// A 55 by 55 display that SetupControls fills with the subtraction image thumbnail, or
        /// clears when there is none.
        /// </summary>
        private Cognex.VisionPro.Display.CogDisplay dispThumbnail;
        private Button btnGrab;
        private GroupBox grpMaps;
        private Button btnDefault8;
        private Button btnSave;
        private Button btnDefault16;
        /// <summary>
        /// The three map radios pick the table that Default, Save and Load act on; PreMap starts
        /// checked.
        /// </summary>
        private RadioButton radPostMap;
        private RadioButton radPreMap;
        private Button btnLoad;
        private Label lblStatus;
        private Label lblStatusDetails;
        private RadioButton radPreMap16;

        /// <summary>
        /// Kept for the panel's lifetime so each use only needs its Title and FileName reset.
        /// </summary>
        private SaveFileDialog mSaveFileDialog;
        private OpenFileDialog mOpenFileDialog;
        /// <summary>
        /// Caches whether the subject last returned a non-null 16-bit pre-map. It is refreshed in
        /// InitializeFromSubject and on matching SubjectValuesChanged, and read by the status text,
        /// Save enabling and btnSave_Click.
        /// </summary>
        private bool mPreMap16Available;

        /// <summary>
        /// One remembered file name per map kind, seeded by LocalizeGUI and replaced by the last
        /// name confirmed in either dialog for that kind.
        /// </summary>
        private string mPreMapDefaultFileName;
        private string mPreMap16DefaultFileName;
        private string mPostMapDefaultFileName;
        //***************************************************
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        //***************************************************
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer container is disposed only on explicit disposal; base.Dispose runs in
            // both cases.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogBlobSegModeSubtractionImageEditV2));
            this.numScalingValue = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblScalingValue = new System.Windows.Forms.Label();
            this.dispThumbnail = new Cognex.VisionPro.Display.CogDisplay();
            this.btnGrab = new System.Windows.Forms.Button();
            this.grpMaps = new System.Windows.Forms.GroupBox();
            this.radPreMap16 = new System.Windows.Forms.RadioButton();
            this.lblStatusDetails = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.radPostMap = new System.Windows.Forms.RadioButton();
            this.radPreMap = new System.Windows.Forms.RadioButton();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDefault16 = new System.Windows.Forms.Button();
            this.btnDefault8 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dispThumbnail)).BeginInit();
            this.grpMaps.SuspendLayout();
            this.SuspendLayout();
            // 
            // numScalingValue
            // 
            this.numScalingValue.BackColor = System.Drawing.SystemColors.Window;
            this.mElectricProvider.SetElectric(this.numScalingValue, true);
            this.numScalingValue.Location = new System.Drawing.Point(114, 35);
            this.numScalingValue.Maximum = 255D;
            this.numScalingValue.Minimum = 1D;
            this.numScalingValue.Name = "numScalingValue";
            this.mPropertyProvider.SetPath(this.numScalingValue, "ScalingValue");
            this.numScalingValue.Size = new System.Drawing.Size(53, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numScalingValue, Cognex.VisionPro.CogSubjectInUseModeConstants.NotAllowed);
            this.numScalingValue.TabIndex = 4;
            this.numScalingValue.Value = 1D;
            // 
            // lblScalingValue
            // 
            this.lblScalingValue.AutoSize = true;
            this.lblScalingValue.Location = new System.Drawing.Point(5, 42);
            this.lblScalingValue.Name = "lblScalingValue";
            this.lblScalingValue.Size = new System.Drawing.Size(82, 13);
            this.lblScalingValue.TabIndex = 3;
            this.lblScalingValue.Text = "~Scaling Value:";
            // 
            // dispThumbnail
            // 
            this.dispThumbnail.ColorMapLowerClipColor = System.Drawing.Color.Black;
            this.dispThumbnail.ColorMapLowerRoiLimit = 0D;
            this.dispThumbnail.ColorMapPredefined = Cognex.VisionPro.Display.CogDisplayColorMapPredefinedConstants.None;
            this.dispThumbnail.ColorMapUpperClipColor = System.Drawing.Color.Black;
            this.dispThumbnail.ColorMapUpperRoiLimit = 1D;
            this.dispThumbnail.Location = new System.Drawing.Point(184, 7);
            this.dispThumbnail.MouseWheelMode = Cognex.VisionPro.Display.CogDisplayMouseWheelModeConstants.Zoom1;
            this.dispThumbnail.MouseWheelSensitivity = 1D;
            this.dispThumbnail.Name = "dispThumbnail";
            this.dispThumbnail.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("dispThumbnail.OcxState")));
            this.dispThumbnail.Size = new System.Drawing.Size(55, 55);
            this.dispThumbnail.TabIndex = 5;
            this.mToolTips.SetToolTip(this.dispThumbnail, "~This is the current subtraction image of the tool.");
            // 
            // btnGrab
            // 
            this.btnGrab.Location = new System.Drawing.Point(8, 7);
            this.btnGrab.Name = "btnGrab";
            this.btnGrab.Size = new System.Drawing.Size(85, 23);
            this.btnGrab.TabIndex = 6;
            this.btnGrab.Text = "~Grab";
            this.btnGrab.UseVisualStyleBackColor = true;
            this.btnGrab.Click += new System.EventHandler(this.btnGrab_Click);
            // 
            // grpMaps
            // 
            this.grpMaps.Controls.Add(this.radPreMap16);
            this.grpMaps.Controls.Add(this.lblStatusDetails);
            this.grpMaps.Controls.Add(this.lblStatus);
            this.grpMaps.Controls.Add(this.radPostMap);
            this.grpMaps.Controls.Add(this.radPreMap);
            this.grpMaps.Controls.Add(this.btnLoad);
            this.grpMaps.Controls.Add(this.btnSave);
            this.grpMaps.Controls.Add(this.btnDefault16);
            this.grpMaps.Controls.Add(this.btnDefault8);
            this.grpMaps.Location = new System.Drawing.Point(8, 62);
            this.grpMaps.Name = "grpMaps";
            this.grpMaps.Size = new System.Drawing.Size(231, 106);
            this.grpMaps.TabIndex = 7;
            this.grpMaps.TabStop = false;
            // 
            // radPreMap16
            // 
            this.radPreMap16.AutoSize = true;
            this.radPreMap16.Location = new System.Drawing.Point(75, 11);
            this.radPreMap16.Name = "radPreMap16";
            this.radPreMap16.Size = new System.Drawing.Size(81, 17);
            this.radPreMap16.TabIndex = 15;
            this.radPreMap16.Text = "~PreMap16";
            this.radPreMap16.UseVisualStyleBackColor = true;
            this.radPreMap16.CheckedChanged += new System.EventHandler(this.radPreMap16_CheckedChanged);
            // 
            // lblStatusDetails
            // 
            this.lblStatusDetails.AutoSize = true;
            this.lblStatusDetails.Location = new System.Drawing.Point(70, 31);
            this.lblStatusDetails.Name = "lblStatusDetails";
            this.lblStatusDetails.Size = new System.Drawing.Size(39, 13);
            this.lblStatusDetails.TabIndex = 14;
            this.lblStatusDetails.Text = "~Okay";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 31);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(47, 13);
            this.lblStatus.TabIndex = 13;
            this.lblStatus.Text = "~Status:";
            // 
            // radPostMap
            // 
            this.radPostMap.AutoSize = true;
            this.radPostMap.Location = new System.Drawing.Point(156, 11);
            this.radPostMap.Name = "radPostMap";
            this.radPostMap.Size = new System.Drawing.Size(74, 17);
            this.radPostMap.TabIndex = 12;
            this.radPostMap.Text = "~PostMap";
            this.radPostMap.UseVisualStyleBackColor = true;
            this.radPostMap.CheckedChanged += new System.EventHandler(this.radPostMap_CheckedChanged);
            // 
            // radPreMap
            // 
            this.radPreMap.AutoSize = true;
            this.radPreMap.Checked = true;
            this.radPreMap.Location = new System.Drawing.Point(6, 11);
            this.radPreMap.Name = "radPreMap";
            this.radPreMap.Size = new System.Drawing.Size(69, 17);
            this.radPreMap.TabIndex = 11;
            this.radPreMap.TabStop = true;
            this.radPreMap.Text = "~PreMap";
            this.radPreMap.UseVisualStyleBackColor = true;
            this.radPreMap.CheckedChanged += new System.EventHandler(this.radPreMap_CheckedChanged);
            // 
            // btnLoad
            // 
            this.mElectricProvider.SetElectric(this.btnLoad, true);
            this.btnLoad.Location = new System.Drawing.Point(132, 77);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(85, 21);
            this.btnLoad.TabIndex = 10;
            this.btnLoad.Text = "~Load";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(15, 77);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 21);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "~Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDefault16
            // 
            this.mElectricProvider.SetElectric(this.btnDefault16, true);
            this.btnDefault16.Enabled = false;
            this.btnDefault16.Location = new System.Drawing.Point(132, 52);
            this.btnDefault16.Name = "btnDefault16";
            this.btnDefault16.Size = new System.Drawing.Size(85, 21);
            this.btnDefault16.TabIndex = 8;
            this.btnDefault16.Text = "~Default 16";
            this.btnDefault16.UseVisualStyleBackColor = true;
            this.btnDefault16.Click += new System.EventHandler(this.btnDefault16_Click);
            // 
            // btnDefault8
            // 
            this.mElectricProvider.SetElectric(this.btnDefault8, true);
            this.btnDefault8.Location = new System.Drawing.Point(15, 52);
            this.btnDefault8.Name = "btnDefault8";
            this.btnDefault8.Size = new System.Drawing.Size(85, 21);
            this.btnDefault8.TabIndex = 7;
            this.btnDefault8.Text = "~Default 8";
            this.btnDefault8.UseVisualStyleBackColor = true;
            this.btnDefault8.Click += new System.EventHandler(this.btnDefault8_Click);
            // 
            // CogBlobSegModeSubtractionImageEditV2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grpMaps);
            this.Controls.Add(this.btnGrab);
            this.Controls.Add(this.dispThumbnail);
            this.Controls.Add(this.numScalingValue);
            this.Controls.Add(this.lblScalingValue);
            this.Name = "CogBlobSegModeSubtractionImageEditV2";
            ((System.ComponentModel.ISupportInitialize)(this.dispThumbnail)).EndInit();
            this.grpMaps.ResumeLayout(false);
            this.grpMaps.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #endregion
    }
}
