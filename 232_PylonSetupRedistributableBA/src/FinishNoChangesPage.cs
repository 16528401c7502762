namespace Pylon.Setup.Redistributable.BA
{
    using System.Windows.Forms;
    using Pages;
    using Properties;

    /// <summary>
    /// The last page when nothing was changed: everything was installed already, or the setup was cancelled.
    /// </summary>
    public class FinishNoChangesPage : Page
    {
        private readonly Label contentLabel = new Label();

        public FinishNoChangesPage()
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
            this.contentLabel.Text = this.installService.IsCancel ? MessageHelper.GetCancelMessage(this.installService) : Resources.FinishContentNoChanges;
        }

        public override bool OnGoNext()
        {
            Application.Exit();
            return false;
        }
    }
}
