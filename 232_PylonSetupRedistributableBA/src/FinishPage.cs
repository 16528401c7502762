namespace Pylon.Setup.Redistributable.BA
{
    using System.Windows.Forms;
    using Model.Services;
    using Pages;
    using Properties;

    /// <summary>
    /// The last page after the engine's apply: what was done, and Finish, which ends the setup.
    /// </summary>
    public class FinishPage : Page
    {
        private readonly Label contentLabel = new Label();

        public FinishPage()
        {
            this.contentLabel.Dock = DockStyle.Fill;
            this.Controls.Add(this.contentLabel);
        }

        public override string Title => Resources.FinishPageTitle;

        public override string Subtitle => Resources.FinishPageSubtitle;

        public override string NextButtonText => Resources.FinishButtonTitle;

        public override bool IsBackButtonVisible => false;

        public override bool IsCancelButtonVisible => false;

        public override void Activate()
        {
            switch (this.installService.PlannedInstallMode)
            {
                case InstallMode.Modify:
                    this.contentLabel.Text = Resources.FinishContentModified;
                    break;
                case InstallMode.Repair:
                    this.contentLabel.Text = Resources.FinishContentRepaired;
                    break;
                case InstallMode.Remove:
                case InstallMode.FullUninstall:
                    this.contentLabel.Text = Resources.FinishContentUninstalled;
                    break;
                default:
                    this.contentLabel.Text = Resources.FinishContentInstalled;
                    break;
            }
        }

        public override bool OnGoNext()
        {
            Application.Exit();
            return false;
        }
    }
}
