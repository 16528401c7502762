/*
 * Lets the user choose a registry file, checks that it exists and hands it to the Windows Registry
 * Editor. The text box is the only store for the file name: FupKeyFilename reads and writes it,
 * and each change raises TextChanged, which runs OnFilenameChanged. That method enables Register
 * only when the file exists and otherwise shows an error icon on the text box. Register starts
 * regedit.exe through the shell with the quoted path, and any launch failure is shown in a message
 * box.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Controls.Internal;

namespace Cognex.Explorer
{
  public partial class FupKeyDialog : Dialog, IHaveLayoutConstraints
  {
    public FupKeyDialog()
    {
      InitializeComponent();
      // Setting the property writes the text box, so the existence check runs through TextChanged
      // and Register is disabled if the default file is missing.
      FupKeyFilename = Path.Combine(Application.StartupPath, Strings.NL("ISFupKey.reg"));
      txtFilename.MaxLength = 255;
    }

    /// <summary>
    /// Has no field of its own; the value lives in the text box, so reading it always returns what
    /// is currently shown.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
    public string FupKeyFilename
    {
      get
      {
        return txtFilename.Text;
      }

      set
      {
        txtFilename.Text = value;
      }
    }


    /// <summary>
    /// Stored on the error provider for the text box; setting an empty string removes the icon.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
    public string FilenameErrorString
    {
      get
      {
        return this.errorProvider1.GetError(this.txtFilename);
      }

      set
      {
        this.errorProvider1.SetError(this.txtFilename, value);
      }
    }

    /// <summary>
    /// For example, typing a path to a file that does not exist shows the error icon and disables
    /// Register; completing it to an existing file clears both.
    /// </summary>
    public void OnFilenameChanged(string text)
    {
      bool fileExists = File.Exists(text);

      // Cleared first so that an existing file never keeps an error left over from earlier text.
      FilenameErrorString = string.Empty;
      if (fileExists)
      {
        this.btnRegister.Enabled = true;
      }
      else
      {     
        FilenameErrorString = Strings.FupKeyFileDoesNotExistError();
        this.btnRegister.Enabled = false;
      }     
    }
    
    private void btnBrowse_Click(object sender, EventArgs e)
    {
      // Preset so the picker opens on the current file; whatever FileName holds afterwards is
      // written back and re-checked.
      openFileDialog1.FileName = FupKeyFilename;
      openFileDialog1.ShowDialog();
      FupKeyFilename = openFileDialog1.FileName;
    }

    private void txtFilename_TextChanged(object sender, EventArgs e)
    {
      OnFilenameChanged(this.txtFilename.Text);
    }

    private void txtFilename_KeyPress(object sender, KeyPressEventArgs e)
    {
      CommonControlSupport.ValidateKeyPressForFolderPath(e);
    }

    private void txtFilename_KeyDown(object sender, KeyEventArgs e)
    {
      CommonControlSupport.ValidateKeyDownForCutCopyPaste(txtFilename, e);
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    private void ShowRegistrationError(string errorText)
    {
      SolmetorMessageBox.Show(errorText, Strings.Error(), SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
    }

    private void btnRegister_Click(object sender, EventArgs e)
    {
      // Quoted so that a path containing spaces reaches regedit as one argument.
      string argument = '"' + txtFilename.Text + '"';
      string fileWithPath = Strings.NL(@"regedit.exe");

      ProcessStartInfo proInfo = new ProcessStartInfo(fileWithPath, argument);
      proInfo.UseShellExecute = true;

      // Process.Start does not wait, so only failures to launch are caught here, not the result of
      // the import.
      try
      {
        Process.Start(proInfo);
      }
      catch (InvalidOperationException ex)
      {
        ShowRegistrationError(ex.Message + Strings.NL("  ") + ex.Source);
      }
      catch (ArgumentException ex)
      {
        ShowRegistrationError(ex.Message + Strings.NL("  ") + ex.Source);
      }
      catch (Win32Exception ex)
      {
        ShowRegistrationError(ex.Message + Strings.NL("  ") + ex.Source);
      }
    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
      Cognex.InSight.Controls.SolmetorHelpProvider.ShowHelp(null, Strings.NL(@"Dialogs\UpdateFirmware.htm#FirmwareUpdateKey"));
    }

    private void openFileDialog1_FileOk(object sender, CancelEventArgs e)
    {

    }

    private void FupKeyDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      Cognex.InSight.Controls.SolmetorHelpProvider.ShowHelp(hlpevent, Strings.NL(@"Dialogs\UpdateFirmware.htm#FirmwareUpdateKey"));
    }

    /// <summary>
    /// The dialog uses its own Close and Register buttons instead of the standard OK/Cancel panel.
    /// </summary>
    protected override SpecificDialogOptions GetDialogOptions()
    {
      return new SpecificDialogOptions
      {
        ExcludeOkayCancelPanel = true
      };
    }

    LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
    {
      return new LayoutConstraints
      {
        ButtonsShouldAutosize = true
      };
    }

  }
}
