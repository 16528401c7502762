// The dialog in which the type selector (339) is given another assembly to list types from: a path typed or browsed
// for; on OK it is the ReferencedAssembly (its file name in its directory, a path of the caller's). No part held it:
// written from that caller.
using System;
using System.IO;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.ToolBlock
{
    public class CogAssemblyNameEdit : Form
    {
        private readonly TextBox mPath = new TextBox();
        private readonly Button mOk = new Button();

        public CogAssemblyNameEdit()
        {
            Text = "Add Assembly";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 70);
            mPath.SetBounds(8, 10, 320, 22);
            Button browse = new Button();
            browse.Text = "Browse...";
            browse.SetBounds(336, 9, 76, 24);
            browse.Click += new EventHandler(Browse_Click);
            mOk.Text = "OK";
            mOk.SetBounds(256, 40, 76, 24);
            mOk.Click += new EventHandler(Ok_Click);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(336, 40, 76, 24);
            Controls.AddRange(new Control[] { mPath, browse, mOk, cancel });
            AcceptButton = mOk;
            CancelButton = cancel;
        }

        /// <summary>The assembly chosen (null until OK).</summary>
        public CogReferencedAssembly ReferencedAssembly { get; private set; }

        private void Browse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Assemblies (*.dll;*.exe)|*.dll;*.exe|All files (*.*)|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    mPath.Text = dialog.FileName;
            }
        }

        private void Ok_Click(object sender, EventArgs e)
        {
            FileInfo file = new FileInfo(mPath.Text.Trim());
            if (mPath.Text.Trim().Length == 0 || !file.Exists)
            {
                MessageBox.Show(this, "The assembly file does not exist.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ReferencedAssembly = new CogReferencedAssembly(file.Name, file.DirectoryName, CogReferencedAssemblyPathConstants.Custom);
            DialogResult = DialogResult.OK;
        }
    }
}
