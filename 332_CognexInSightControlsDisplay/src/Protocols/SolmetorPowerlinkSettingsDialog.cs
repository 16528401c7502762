using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;

namespace Cognex.InSight.Controls.Display.Protocols
{
    /// <summary>
    /// POWERLINK Settings Dialog
    /// </summary>
    public partial class SolmetorPowerlinkSettingsDialog : Dialog, IHaveLayoutConstraints
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SolmetorPowerlinkSettingsDialog()
        {
            InitializeComponent();
            ctrlPowerlinkSettings.DataValidChange += ctrlPowerlinkSettings_DataValidChange;
        }

        /// <summary>
        /// Solmetor POWERLINK Settings
        /// </summary>
        public Cognex.InSight.SolmetorPowerlinkSettings Settings
        {
            get { return ctrlPowerlinkSettings.Settings; }
            set { ctrlPowerlinkSettings.Settings = value; }
        }

        /// <summary>
        /// OnClosed override
        /// </summary>
        protected override void OnClosed(System.EventArgs e)
        {
            // Changes reach the settings object only when the dialog closes with OK; Cancel or
            // close leaves them untouched.
            if( DialogResult == System.Windows.Forms.DialogResult.OK )
            {
                // Commit runs before the base close handling, so callers reading Settings after
                // the dialog closes see the committed values.
                ctrlPowerlinkSettings.Commit();
            }
            base.OnClosed( e );
        }

        /// <summary>
        /// Ok enable/disable
        /// </summary>
        private void ctrlPowerlinkSettings_DataValidChange(object sender, ControlDataValidEventArgs e)
        {
            // Mirrors the control's validity onto the OK button, so an invalid node ID cannot be
            // confirmed.
            pnlOkayCancel.OkEnabled = e.ControlDataIsValid;
        }

        /// <summary>
        /// Event handler to show Help context pages for this form based on what control has focus
        /// </summary>
        private void SolmetorPowerlinkSettingsDialog_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // Passing the help event lets the help provider pick a page from the focused control;
            // the button below passes null and gets the dialog page.
            SolmetorHelpProvider.ShowHelp(hlpevent, "Dialogs/POWERLINKSettingsDialog.htm",true );
        }

        /// <summary>
        /// Open help.
        /// </summary>
        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            SolmetorHelpProvider.ShowHelp(null, "Dialogs/POWERLINKSettingsDialog.htm", true);
        }

        /// <summary>
        /// Get layout constraints
        /// </summary>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints
            {
                ButtonsShouldAutosize = true
            };
        }


    }
}
