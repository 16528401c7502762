namespace Pylon.Setup.Redistributable.BA
{
    using System;
    using System.Windows.Forms;
    using Pages;
    using Properties;

    /// <summary>
    /// The first page: the license text and the box that accepts it, which enables Next.
    /// </summary>
    public class LicenseAgreementPage : Page
    {
        private readonly RichTextBox licenseTextBox = new RichTextBox();
        private readonly CheckBox acceptCheckBox = new CheckBox();

        public LicenseAgreementPage()
        {
            this.licenseTextBox.ReadOnly = true;
            this.licenseTextBox.Dock = DockStyle.Fill;
            var license = Resources.License;
            if (license != null && license.StartsWith(@"{\rtf"))
            {
                this.licenseTextBox.Rtf = license;
            }
            else
            {
                this.licenseTextBox.Text = license;
            }

            // value not in the sources
            this.acceptCheckBox.Text = "I accept the terms of the license agreement";
            this.acceptCheckBox.Dock = DockStyle.Bottom;
            this.acceptCheckBox.CheckedChanged += this.OnAcceptCheckedChanged;
            this.Controls.Add(this.licenseTextBox);
            this.Controls.Add(this.acceptCheckBox);
        }

        public override string Title => Resources.LicensePageTitle;

        public override string Subtitle => Resources.LicensePageSubtitle;

        /// <summary>
        /// Raised with PropertyChanged: Mono's data bindings follow a property's Changed event only, and the page
        /// window binds Next's Enabled to IsNextButtonEnabled.
        /// </summary>
        public event EventHandler IsNextButtonEnabledChanged;

        private void OnAcceptCheckedChanged(object sender, EventArgs e)
        {
            this.IsNextButtonEnabled = this.acceptCheckBox.Checked;
            this.OnPropertyChanged(nameof(this.IsNextButtonEnabled));
            this.IsNextButtonEnabledChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
