/*
 * Drives the graphical wizard. The constructor builds one checkbox for each version listed in
 * Program.mVSversions, so that list must be filled before the form is created. The Install button
 * then walks the checkboxes and calls Program.callCreateVProTab for each one: checked versions get
 * the controls added and unchecked ones get them removed. The panels all fill the same area and
 * are stacked in the order the designer adds them, so hiding the front one reveals the next:
 * start, then waiting, then results, then error. The work runs on the UI thread inside the click
 * handler, so the status helpers call Update to repaint between steps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;

namespace VProTabWizard
{
  public partial class MainForm : Form
  {
    /// <summary>
    /// One checkbox per detected version, in detection order. The Tag of each checkbox holds the
    /// version key that is passed on to callCreateVProTab.
    /// </summary>
    private List<CheckBox> mVSCheckBoxes = new List<CheckBox>();
    public MainForm()
    {
      InitializeComponent();

      // With no detected version, the front three panels are hidden so the error panel shows.
      // Install is hidden and Cancel becomes Close.
      if (Program.mVSversions.Count < 1)
      {
        // No VS supported version found
        pInit.Visible = false;
        pWaiting.Visible = false;
        pOK.Visible = false;
        this.cmdOK.Visible = false;
        this.cmdExit.Enabled = true;
        this.cmdExit.Text = "Close";
      }

      // The Express notice is shown in addition to the rest, whether or not full editions were
      // found.
      if (checkExpressVersions())
      {
        lblExpress.Visible = true;
      }
      int i = 0;
      foreach (string version in Program.mVSversions)
      {
        CheckBox cb = new CheckBox();
        cb.Width = 150;
        cb.Checked = true;
        mVSCheckBoxes.Add(cb);
        cb.Tag = version;
        // This lookup cannot miss, because getVisualStudioVersion only adds keys that
        // SupportedVSVersions holds.
        cb.Text = Program.SupportedVSVersions[version];
        // Each checkbox goes 22 pixels below the previous one: the first at (40,160), the second
        // at (40,182), the third at (40,204).
        if (i > 0)
        {
          cb.Location = new Point(mVSCheckBoxes[i - 1].Location.X, mVSCheckBoxes[i - 1].Location.Y + 22);
        }
        else if (i == 0)
        {
          cb.Location = new Point(40, 160);
        }
        pInit.Controls.Add(cb);
        i++;
      }
    }

    private bool checkExpressVersions()
    {
      bool result = false;

      // ProgramFiles(x86) exists only on 64-bit Windows, and there the Express keys are read from
      // the 32-bit view under Wow6432Node.
      if (Environment.GetEnvironmentVariable("ProgramFiles(x86)") != null)
      {
        result |= checkExpressFormRegkey(@"SOFTWARE\Wow6432Node\Microsoft\VBExpress");
        result |= checkExpressFormRegkey(@"SOFTWARE\Wow6432Node\Microsoft\VCSExpress");
        result |= checkExpressFormRegkey(@"SOFTWARE\Wow6432Node\Microsoft\WDExpress");
      }
      else
      {
        result |= checkExpressFormRegkey(@"SOFTWARE\Microsoft\VBExpress");
        result |= checkExpressFormRegkey(@"SOFTWARE\Microsoft\VCSExpress");
        result |= checkExpressFormRegkey(@"SOFTWARE\Microsoft\WDExpress");
      }
      return result;
    }

    /// <summary>
    /// Returns true as soon as any direct subkey of regLocation under HKLM carries an ApplicationID
    /// value. A missing key, or no such value, gives false.
    /// </summary>
    private bool checkExpressFormRegkey(string regLocation)
    {
      using (Microsoft.Win32.RegistryKey regValue = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regLocation))
      if (regValue != null)
      {
        string[] testValues = { };
        testValues = regValue.GetSubKeyNames();
        if (testValues is string[])
        {
          foreach (string val in testValues)
          {
            using (Microsoft.Win32.RegistryKey appIDx = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regLocation + "\\" + val))
            if (appIDx != null)
            {
              if (appIDx.GetValue("ApplicationID") != null)
              {
                return true;
              }
            }
          }
        }
      }
      return false;
    }

    public void updateVSVersionLabel(string versionOfVS)
    {
      lblStatus.Text = versionOfVS;
      this.Update();
    }

    public void updateProgressBar()
    {
      // The value stops one below Maximum. With the designer's Maximum of 32 it climbs to 31 and
      // stays there, however many more steps are reported.
      if (prgStatus.Value < prgStatus.Maximum - 1)
      {
        prgStatus.Value++;
      }
      this.Update();
    }

    public void resetProgressBar()
    {
      prgStatus.Value = 0;
      this.Update();
    }

    private void cmdNext_Click(object sender, EventArgs e)
    {
      // With no -p path and no VPRO_ROOT there is nothing to install from, so the wizard warns and
      // exits before touching any version.
      if ((string.IsNullOrEmpty(Program.refPath)) && (Environment.GetEnvironmentVariable("VPRO_ROOT") == null))
      {
        MessageBox.Show("No VisionPro installation was detected!", "Cognex VisionPro Controls - Install Wizard", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        this.Close();
        Application.Exit();
        return;
      }

      // Hiding the start panel and both buttons brings the waiting panel to the front and blocks a
      // second run while the loop holds the UI thread.
      pInit.Visible = false;
      this.cmdOK.Visible = false;
      this.cmdExit.Visible = false;
      System.Text.StringBuilder lblFinishedMsg = new System.Text.StringBuilder();
      System.Text.StringBuilder lblErrorMsg = new System.Text.StringBuilder();
      foreach (CheckBox cb in mVSCheckBoxes)
      {
        if (cb.Checked == true)
        {
          updateVSVersionLabel("Adding VisionPro Edit Controls to " + cb.Text);
        }
        else
        {
          updateVSVersionLabel("Removing VisionPro Edit Controls from " + cb.Text);
        }
        this.resetProgressBar();
        this.Update();
        string result = "";

        if (Environment.GetEnvironmentVariable("VPRO_ROOT") == null && string.IsNullOrEmpty(Program.refPath))
        {
          lblErrorMsg.AppendFormat("ERROR: VPRO_ROOT environment variable is not set and no path is definied");
        }

        // A -p path wins over VPRO_ROOT. An unchecked box passes remove=true, so clearing a box
        // uninstalls from that version.
        if (!String.IsNullOrEmpty(Program.refPath))
        {
          result = Program.callCreateVProTab((String)cb.Tag, Program.refPath, !cb.Checked);
        }
        else
          result = Program.callCreateVProTab((String)cb.Tag, Environment.GetEnvironmentVariable("VPRO_ROOT"), !cb.Checked);

        // The 32-bit pass always installs. A -q path is used for every box, while VPRO32_ROOT is
        // used only for checked boxes.
        if (!String.IsNullOrEmpty(Program.refPath32))
        {
          result += Program.callCreateVProTab((String)cb.Tag, Program.refPath32, false);  //We never uninstall the 32-bit VisionPro binaries
        }
        else
        {
          if (cb.Checked && Environment.GetEnvironmentVariable("VPRO32_ROOT") != null)
            result += Program.callCreateVProTab((String)cb.Tag, Environment.GetEnvironmentVariable("VPRO32_ROOT"), false);  //We never uninstall the 32-bit VisionPro binaries
        }
        // callCreateVProTab returns an empty string on success, so any text in result marks this
        // version Fail, even text from the 32-bit pass alone.
        lblFinishedMsg.AppendFormat(" -{0} VisionPro Edit Controls {1}{2}: {3}\n", cb.Checked ? " Add" : " Remove", cb.Checked ? "to " : "from ", cb.Text, String.IsNullOrEmpty(result) ? "Success" : "Fail");
        if (!string.IsNullOrEmpty(result))
        {
          lblErrorMsg.AppendFormat("The following error has occured: {0}\n", result);
        }
      }
      // Any error text appears below the results list. Hiding the waiting panel then reveals the
      // results panel.
      if (string.IsNullOrEmpty(lblErrorMsg.ToString()))
      {
        lblErrorfinish.Visible = false;
      }
      else
      {
        lblErrorfinish.Visible = true;
        lblErrorfinish.Text = lblErrorMsg.ToString();
      }
      lblFinished.Text = lblFinishedMsg.ToString();
      pWaiting.Visible = false;
      this.cmdExit.Visible = true;
      this.cmdExit.Text = "Close";
    }

    private void cmdExit_Click(object sender, EventArgs e)
    {
      Application.Exit();
    }
  }
}
