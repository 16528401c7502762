/*
 * Creates a window holding a tab control, sets its title and settings, and runs it as the
 * program's main form.
 */
using System;
using System.Windows.Forms;

namespace VisionApplication
{
  public class Form1 : Form
  {
    // cognex.wizard.globals.begin
    // cognex.wizard.globals.end
    // cognex.wizard.controldeclarations.begin
    // cognex.wizard.controldeclarations.end
    private TabControl tabControl_JobTabs;

    public Form1()
    {
      InitializeComponent();
      this.Text = mApplicationName;
      // Settings are stored by position in Tag, so any reader must index them in exactly this
      // order.
      this.Tag = new object[] { mVppFilename, mUsePasswords, mQuickBuildAccess, mDefaultAdministratorPassword, mDefaultSupervisorPassword, mGenerationDateTime, mGeneratedByVersion };
    }

    // cognex.wizard.initializecomponent
    private void InitializeComponent()
    {
      this.tabControl_JobTabs = new TabControl();
      this.SuspendLayout();
      this.Controls.Add(this.tabControl_JobTabs);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Windows Forms needs the UI thread in a single-threaded apartment.
    /// </summary>
    [STAThread]
    static void Main()
    {
      Application.Run(new Form1());
    }
  }
}
