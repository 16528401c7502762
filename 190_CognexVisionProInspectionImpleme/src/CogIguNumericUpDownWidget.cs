/*
 * Shows a "Record [n] of [count]" row for an inspection subject. A numeric up-down is bound
 * through the property provider to the path CurrentRecordIndex, and a label beside it shows the
 * subject's record count. The constructor builds the controls and then replaces the designer texts
 * of the two caption labels with localized strings. The count label and the up-down's Maximum are
 * refreshed from the subject when the widget initializes from it, and again whenever a change
 * notification carries the RecordChanged flag.
 */
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Cognex.VisionPro.Inspection.Controls.Resources;
using Cognex.VisionPro.Implementation;


namespace Cognex.VisionPro.Inspection.Implementation.Internal
{
    /// <summary>
    /// Summary description for CogIguNumericUpDownWidget.
    /// </summary>
    [ToolboxItem(true)]
    public class CogIguNumericUpDownWidget : CogIguWidgetBase
    {
        #region Local instance data

        #endregion


        #region Gui related members
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblRecord;
        private System.Windows.Forms.Label lblOf;
        private System.Windows.Forms.Label lblCount;
        private CogNumericUpDown cogNumericUpDown1;

        #endregion




        #region Construcion / Destruction

        /// <summary>
        /// Constructor
        /// </summary>
        public CogIguNumericUpDownWidget()
        {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Must run after InitializeComponent, because it writes to labels that only exist once
            // that method has created them, and it overwrites the texts set there; lblCount is
            // left alone because it holds a number.
            LocalizeGui();


        }
        /// <summary>
        /// Local GUI strings
        /// </summary>
        private void LocalizeGui()
        {

            lblRecord.Text = GetString("RklblRecord");
            lblOf.Text = GetString("RklblOf");

        }

        /// <summary>
        /// Gets the string associated with the input key.
        /// </summary>
        private string GetString(string key)
        {

            return CogLocalizer.GetString(typeof(CogResourceKeys), key);

        }


        #endregion

        #region seting updates

        /// <summary>
        /// Initializes gui
        /// </summary>
        protected override void InitializeFromSubject()
        {

            base.InitializeFromSubject();

            UpdateControl();

        }


        protected override void
        SubjectValuesChanged
        (
            object sender,
            CogChangedEventArgs e
        )
        {

            base.SubjectValuesChanged(sender, e);

            // StateFlags is a bit mask, so only a notification that includes RecordChanged
            // refreshes the count, and other value changes leave it untouched.
            if ((e.StateFlags & (long)CogIguWidgetState.RecordChanged) > 0)
            {
                this.UpdateControl();
            }

        } // end SubjectValuesChanged

        private void UpdateControl()
        {

            if (DbOk() == true)
            {
                lblCount.Text = this.Subject.Count.ToString();
                // With Minimum fixed at 0 in the designer, the up-down spans 0 to Count; a
                // database with 0 records gives a range of just 0.
                cogNumericUpDown1.Maximum = this.Subject.Count;
            }
            else
            {
                // Maximum is not reset on this path, so it keeps the value set by the last
                // successful refresh.
                lblCount.Text = "0";
            }
        }

        #endregion

        // Clean up any resources being used.
        protected override void Dispose( bool disposing )
        {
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
            this.lblRecord = new System.Windows.Forms.Label();
            this.lblOf = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.cogNumericUpDown1 = new CogNumericUpDown();
            this.SuspendLayout();
            // 
            // lblRecord
            // 
            this.lblRecord.AutoSize = true;
            this.lblRecord.Location = new System.Drawing.Point(3, 5);
            this.lblRecord.Name = "lblRecord";
            this.lblRecord.Size = new System.Drawing.Size(49, 13);
            this.lblRecord.TabIndex = 1;
            this.lblRecord.Text = "~Record";
            // 
            // lblOf
            // 
            this.lblOf.AutoSize = true;
            this.lblOf.Location = new System.Drawing.Point(127, 5);
            this.lblOf.Name = "lblOf";
            this.lblOf.Size = new System.Drawing.Size(26, 13);
            this.lblOf.TabIndex = 2;
            this.lblOf.Text = "~of ";
           // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(152, 5);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(13, 13);
            this.lblCount.TabIndex = 3;
            this.lblCount.Text = "0";
            // 
            // cogNumericUpDown1
            // 
            this.cogNumericUpDown1.Location = new System.Drawing.Point(51, 3);
            this.cogNumericUpDown1.Minimum = ((double)(0));
            this.cogNumericUpDown1.Name = "cogNumericUpDown1";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown1, "CurrentRecordIndex");
            this.cogNumericUpDown1.Size = new System.Drawing.Size(70, 20);
            this.cogNumericUpDown1.TabIndex = 4;
            this.cogNumericUpDown1.Value = 1;
            // 
            // CogIguNumericUpDownWidget
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cogNumericUpDown1);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.lblOf);
            this.Controls.Add(this.lblRecord);
            this.Name = "CogIguNumericUpDownWidget";
            this.Size = new System.Drawing.Size(183, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
