/*
 * Dialog that shows a caller-supplied message and an installer link in a read-only box, with three
 * buttons. Copy Link puts the link on the clipboard, Try Again opens the base documentation
 * address through the shell, and OK closes the form. When either of the first two fails, it shows
 * a message box instead of letting the exception escape.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using MivaNix.Implementation;
using MivaNix.Meta;
using MivaNix;
using EventArgs = System.EventArgs;
using System.Xml.Serialization;
using System.Resources;
using FontFamily = System.Drawing.FontFamily;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
  public class DownloadDocInstallerForm : System.Windows.Forms.Form
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnTry;
    private System.Windows.Forms.Button btnCopyLink;
    private System.Windows.Forms.Label labelRemind;
    private System.Windows.Forms.TextBox textLink;
    private readonly string BaseDocUrl;
    private System.Windows.Forms.PictureBox pictureBox1;
    public DownloadDocInstallerForm()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// The caption becomes the window title, the message fills the label and the installer link
    /// fills the text box. baseDocUrl is kept for Try Again.
    /// </summary>
    public DownloadDocInstallerForm(string message, string caption,  string baseDocUrl, string installerUrl)
    {
      this.InitializeComponent();
      Text = caption;
      labelRemind.Text = message;
      textLink.Text = installerUrl;
      BaseDocUrl = baseDocUrl;
    }

  protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(DownloadDocInstallerForm));
      this.Font = new System.Drawing.Font(new FontFamily("Microsoft Sans Serif"), 8.25F);
      btnCopyLink = new System.Windows.Forms.Button();
      btnTry = new System.Windows.Forms.Button();
      btnOK = new System.Windows.Forms.Button();
      labelRemind = new System.Windows.Forms.Label();
      textLink = new System.Windows.Forms.TextBox();
      pictureBox1 = new PictureBox();
      this.SuspendLayout();
      // 
      // pictureBox1
      // 
      pictureBox1.Image = SystemIcons.Information.ToBitmap();
      pictureBox1.InitialImage = null;
      pictureBox1.Location = new System.Drawing.Point(12, 46);
      pictureBox1.Name = "pictureBox1";
      pictureBox1.Size = new System.Drawing.Size(40, 40);
      pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
      // 
      // labelRemind
      // 
      labelRemind.Location = new System.Drawing.Point(58, 24);
      labelRemind.Name = "labelRemind";
      labelRemind.Size = new System.Drawing.Size(300, 30);
      // 
      // textLink
      // 
      textLink.Location = new System.Drawing.Point(60, 56);
      textLink.Name = "textLink";
      textLink.Size = new System.Drawing.Size(400, 30);
      textLink.ReadOnly = true;
      textLink.TabIndex = 2;
      // 
      // btnCopyLink
      // 
      btnCopyLink.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnCopyLink.Location = new System.Drawing.Point(470, 55);
      btnCopyLink.Name = "btnCopyLink";
      btnCopyLink.Size = new System.Drawing.Size(120, 23);
      btnCopyLink.TabIndex = 0;
      btnCopyLink.Text = "Copy Link";
      btnCopyLink.TabIndex = 3;
      btnCopyLink.Click += btnCopyLink_Click;
      // 
      // btnTry
      // 
      btnTry.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnTry.Location = new System.Drawing.Point(342, 110);
      btnTry.Name = "btnTry";
      btnTry.Size = new System.Drawing.Size(120, 30);
      btnTry.Text = "Try Again";
      btnTry.TabIndex = 1;
      btnTry.Click += btnTry_Click;
      // 
      // btnOK
      // 
      btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnOK.Location = new System.Drawing.Point(470, 110);
      btnOK.Name = "btnOK";
      btnOK.Size = new System.Drawing.Size(120, 30);
      btnOK.Text = "OK";
      btnOK.UseVisualStyleBackColor = true;
      btnOK.TabIndex = 0;
      btnOK.Click += btnOK_Click;
      // 
      // DownloadDocInstallerForm
      // 
      ClientSize = new System.Drawing.Size(600, 150);
      Controls.Add(pictureBox1);
      Controls.Add(labelRemind);
      Controls.Add(textLink);
      Controls.Add(btnCopyLink);
      Controls.Add(btnTry);
      Controls.Add(btnOK);
      Icon = System.Drawing.SystemIcons.Warning;
      Name = "HelpDocMessage";
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MinimizeBox = false;
      MaximizeBox = false;
      ResumeLayout(false);
      PerformLayout();

    }
    #endregion

    private void btnCopyLink_Click(object sender, EventArgs e)
    {
      try
      {
        // Nothing is copied when the link box is empty.
        if (!string.IsNullOrEmpty(textLink.Text))
        {
          Clipboard.SetText(textLink.Text);
        }
      }
      catch (Exception)
      {
        MessageBox.Show("Failed to copy url " + textLink.Text);
      }
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void btnTry_Click(object sender, EventArgs e)
    {
      try
      {
        // UseShellExecute lets the system open the address with its default handler instead of
        // starting it as a program.
        Process.Start(new ProcessStartInfo(BaseDocUrl)
        {
          UseShellExecute = true
        });
      }
      catch (Exception)
      {
        MessageBox.Show("Failed to open url " + BaseDocUrl, "Please check Internet Connection.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }
  }
}
