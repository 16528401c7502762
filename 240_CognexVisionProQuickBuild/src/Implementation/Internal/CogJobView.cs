// The view strip under a job's tool tree: it shows the controls it is given (the job's statistics, …) as titled tabs,
// one a control (a control given again keeps its tab, retitled). No part held it: written from its callers (240's job
// form and layout).
using System.Windows.Forms;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    public class CogJobView : UserControl
    {
        private readonly TabControl mTabs = new TabControl();

        public CogJobView()
        {
            mTabs.Dock = DockStyle.Fill;
            Controls.Add(mTabs);
        }

        /// <summary>Shows the control on a tab with the title (and brings that tab forward).</summary>
        public void AddControl(Control control, string title)
        {
            if (control == null) return;
            foreach (TabPage page in mTabs.TabPages)
            {
                if (page.Controls.Contains(control))
                {
                    page.Text = title;
                    mTabs.SelectedTab = page;
                    return;
                }
            }
            TabPage tab = new TabPage(title);
            control.Dock = DockStyle.Fill;
            tab.Controls.Add(control);
            mTabs.TabPages.Add(tab);
            mTabs.SelectedTab = tab;
        }
    }
}
