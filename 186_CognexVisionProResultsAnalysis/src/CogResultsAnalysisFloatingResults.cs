using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.VisionPro.ResultsAnalysis
{
	/// <summary>
    /// Summary description for CogResultsAnalysisFloatingResults.
    /// </summary>
    public class CogResultsAnalysisFloatingResults : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The window has no controls of its own; InitializeComponent only sets its size, name and
        /// caption.
        /// </summary>
        public CogResultsAnalysisFloatingResults()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Nothing assigns components, so only the base form is disposed.
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(656, 266);
            this.Name = "CogResultsAnalysisFloatingResults";
            this.Text = "CogResultsAnalysisFloatingResults";
        }
        #endregion
    }
}
