// Written for this build: the wizard's first page, the job pass/fail setup, that no part holds
// (WizardDialog makes it and gives it the camera and display). It shows the cell the camera judges
// the job by, which the job pass/fail test (DefineDefectController) is built on.
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Validation.Wizard
{
    public class ConfigureJobPassFailControl : UserControl, IWizardControl
    {
        readonly Label lblCell = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 40 };

        public ConfigureJobPassFailControl()
        {
            Controls.Add(lblCell);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSightDisplay Display { get; set; }

        bool IWizardControl.Visible { get { return Visible; } set { Visible = value; } }

        /// <summary>
        /// Asks the camera for its pass/fail settings and shows that cell on the display.
        /// </summary>
        void IWizardControl.BeginEdit()
        {
            lblCell.Text = string.Empty;
            if (InSight == null)
                return;
            try
            {
                SolmetorCellLocation location = InSight.GetInternalIsp().SendGetPassFail().Location;
                lblCell.Text = Resources.Validation.JobPassFail + ": " + (location.IsValid ? location.ToString() : "-");
                if (location.IsValid && Display != null)
                {
                    Display.CurrentCell = location;
                    Display.EnsureCellIsVisible(location);
                }
            }
            catch (SolmetorNetworkException)
            {
            }
        }

        void IWizardControl.EndEdit()
        {
        }

        string IWizardControl.GetTitleString(string variant) { return Resources.Validation.JobPassFailSetup; }
        string IWizardControl.GetHelpString() { return Resources.Validation.JobPassFailHelp; }
    }
}
