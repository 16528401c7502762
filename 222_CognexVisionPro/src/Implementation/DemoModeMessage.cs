using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// The notice the script editor shows, in place of an edit, when the library runs without a full GUI licence:
    /// the script can be read but not changed. (No part held it; written from the editor's calls.)
    /// </summary>
    public class DemoModeMessage : Form
    {
        public DemoModeMessage()
        {
            Label message = new Label();
            Button ok = new Button();
            message.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), CogControlsResourceKeys.RkDemoModeReadOnly);
            message.TextAlign = ContentAlignment.MiddleCenter;
            message.Dock = DockStyle.Fill;
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Dock = DockStyle.Bottom;
            Controls.Add(message);
            Controls.Add(ok);
            AcceptButton = ok;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 120);
        }
    }
}
