namespace Pylon.Setup.Redistributable.BA
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Centers the dialog that opens next (a message box) on the owner form while this object lives.
    /// </summary>
    internal class CenteredWinDialog : IDisposable
    {
        private readonly Form owner;

        public CenteredWinDialog(Form owner)
        {
            this.owner = owner;
            if (owner != null && owner.IsHandleCreated)
            {
                // Runs once the dialog's own message loop has started.
                owner.BeginInvoke(new Action(this.CenterDialog));
            }
        }

        private void CenterDialog()
        {
            var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != this.owner && f.Modal);
            if (dialog != null)
            {
                var ownerBounds = this.owner.Bounds;
                dialog.Location = new Point(ownerBounds.Left + (ownerBounds.Width - dialog.Width) / 2, ownerBounds.Top + (ownerBounds.Height - dialog.Height) / 2);
            }
        }

        public void Dispose()
        {
        }
    }
}
