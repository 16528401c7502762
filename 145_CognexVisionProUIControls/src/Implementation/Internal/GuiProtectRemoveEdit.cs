using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionProUI.Controls.Properties;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	/// <summary>
	/// The panel that a protected tool's edit control shows in place of its settings: the password entered
	/// removes the protection (GuiProtectUtils.UnProtect), the counterpart of <see cref="GuiProtectEdit"/>.
	/// </summary>
	public class GuiProtectRemoveEdit : UserControl
	{
		private readonly Label lblMessage = new Label();
		private readonly Label lblPassword = new Label();
		private readonly TextBox txtPassword = new TextBox();
		private readonly Button btnRemove = new Button();
		private object _mSubject;

		public GuiProtectRemoveEdit()
		{
			lblMessage.Text = Resources.RkProtected;
			lblMessage.SetBounds(12, 12, 300, 40);
			lblPassword.Text = Resources.RkEnterPassword;
			lblPassword.SetBounds(12, 60, 300, 16);
			txtPassword.UseSystemPasswordChar = true;
			txtPassword.SetBounds(12, 80, 200, 20);
			txtPassword.TextChanged += (sender, e) => btnRemove.Enabled = txtPassword.Text.Length > 0;
			btnRemove.Text = Resources.RkRemoveProtection;
			btnRemove.SetBounds(12, 110, 200, 24);
			btnRemove.Enabled = false;
			btnRemove.Click += btnRemove_Click;
			Controls.AddRange(new Control[] { lblMessage, lblPassword, txtPassword, btnRemove });
		}

		public void SetSubject(object subject)
		{
			_mSubject = subject;
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			GuiProtectUtils.UnProtect(_mSubject, txtPassword.Text);
			txtPassword.Text = string.Empty;
		}
	}
}
