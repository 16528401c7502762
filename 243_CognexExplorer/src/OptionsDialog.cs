using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Dialog = Cognex.InSight.Controls.UI.Dialog;

namespace Cognex.Explorer
{
    /// <summary>
    /// The explorer's options dialog (ExplorerForm's EditOptions): one page for each options control that the explorer
    /// and its plug-ins registered in ISolmetorExplorer.OptionsControls, titled with the control's Category. Init lets
    /// each control read the current options (the explorer keeps one dialog: setting OptionsControls does it the first
    /// time, Init each later time); OK has each control check its values (BeforeApply, which may cancel and
    /// keep the dialog open) and then applies them all; Restart tells the explorer that one of them needs a restart.
    /// </summary>
    internal class OptionsDialog : Dialog
    {
        private readonly TabControl mPages = new TabControl { Dock = DockStyle.Fill };

        public OptionsDialog()
        {
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(mPages);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            CancelOnEsc = true;
            ClientSize = new System.Drawing.Size(480, 400);
        }

        private IList mOptionsControls;

        /// <summary>The options controls (OptionsControl) that the pages show.</summary>
        public IList OptionsControls
        {
            get { return mOptionsControls; }
            set
            {
                mOptionsControls = value;
                Init();
            }
        }

        /// <summary>Whether an applied option takes effect only after the explorer restarts.</summary>
        public bool Restart { get; private set; }

        private OptionsControl[] Options
        {
            get { return (OptionsControls ?? new object[0]).OfType<OptionsControl>().ToArray(); }
        }

        /// <summary>Builds a page for each options control and lets each read the current options.</summary>
        public void Init()
        {
            Restart = false;
            mPages.TabPages.Clear();
            foreach (OptionsControl control in Options)
            {
                control.Init();
                control.Dock = DockStyle.Fill;
                var page = new TabPage(control.Category);
                page.Controls.Add(control);
                mPages.TabPages.Add(page);
            }
        }

        protected override void HandleOkayPressed(CancelEventArgs e)
        {
            OptionsControl[] options = Options;
            foreach (OptionsControl control in options)
            {
                control.BeforeApply(e);
                if (e.Cancel || !control.IsValid)
                {
                    e.Cancel = true;
                    mPages.SelectedTab = control.Parent as TabPage;
                    return;
                }
            }
            foreach (OptionsControl control in options)
            {
                control.Apply();
            }
            Restart = options.Any(control => control.RestartNeeded);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The options controls belong to the explorer and its plug-ins, which register them once and show
                // them again the next time the dialog opens.
                foreach (TabPage page in mPages.TabPages)
                {
                    page.Controls.Clear();
                }
            }
            base.Dispose(disposing);
        }
    }
}
