/*
 * Hosts a CogVerifierControl that fills a dialog and controls how the dialog closes. While the
 * verifier's subject is busy, closing is cancelled with a localized message. Otherwise each of the
 * subject's input and output databases that is set is disconnected before normal closing goes on.
 * InitializeComponent leaves the control disabled with no subject, and nothing in this class sets
 * either.
 */
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ToolGroup.Implementation;
using Cognex.VisionPro.ToolGroup.Implementation.Resources;
using Cognex.VisionPro.Inspection;
using Cognex.VisionPro.Database;
using Cognex.VisionPro;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.VisionPro.ToolGroup
{
    #region Definition: CogVerificationForm
    /// <summary>
    /// Summary description for CogVerificationForm.
    /// </summary>
    public class CogVerificationForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Public field; OnFormClosing reads the verifier subject from it.
        /// </summary>
        public CogVerifierControl cogVerifierControl1;


        #region public methods
        public CogVerificationForm()
        {
            InitializeComponent();
        }
        #endregion


        #region protected methods
        /// <summary>
        /// Cancelling and returning early skips base.OnFormClosing, so FormClosing handlers are not
        /// raised for a refused close.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Ensure the Subject isn't running
            if (cogVerifierControl1.Subject != null && cogVerifierControl1.Subject.IsBusy)
            {
                MessageBox.Show(CogLocalizer.GetString(typeof(CogResourceKeys),
                    CogResourceKeys.RkVerificationCannotClose),
                    CogLocalizer.GetString(typeof(CogResourceKeys),
                    CogResourceKeys.RktbbVerification));
                e.Cancel = true;
                return;
            }

            // disconnect the subject's database
            if (cogVerifierControl1.Subject != null)
            {
                ICogVerifier verifier = cogVerifierControl1.Subject;
                // Each database is checked on its own, so a verifier with only an input or only an
                // output database is handled.
                if (verifier.InputDatabase != null)
                {
                    verifier.InputDatabase.Database.Disconnect();
                }
                if (verifier.OutputDatabase != null)
                {
                    verifier.OutputDatabase.Database.Disconnect();
                }
            }

            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    // Make sure the toolgroup isn't left in a state controlled by the verifier
                    cogVerifierControl1.Dispose();

                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code +
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = 
				new System.ComponentModel.ComponentResourceManager(typeof(CogVerificationForm));
            this.cogVerifierControl1 = new Cognex.VisionPro.Inspection.CogVerifierControl();
            this.SuspendLayout();
            // 
            // cogVerifierControl1
            // 
            this.cogVerifierControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cogVerifierControl1.Enabled = false;
            this.cogVerifierControl1.Location = new System.Drawing.Point(0, 0);
            this.cogVerifierControl1.Name = "cogVerifierControl1";
            this.cogVerifierControl1.Size = new System.Drawing.Size(812, 466);
            this.cogVerifierControl1.Subject = null;
            this.cogVerifierControl1.TabIndex = 0;
            // 
            // CogVerificationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(812, 466);
            this.Controls.Add(this.cogVerifierControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CogVerificationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "~Verification";
            this.ResumeLayout(false);
        }
        #endregion
    }
    #endregion
}
