namespace Cognex.InSight.Controls.Display.Protocols
{
    using System.Windows.Forms;

    /// <summary>
    /// Interface definition for view classes capable
    /// of displaying error messages.
    /// </summary>
    public interface IMessageBoxSource
    {
        /// <summary>
        /// Returns the user's choice so the caller can act on it.
        /// </summary>
        DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
    }
}
