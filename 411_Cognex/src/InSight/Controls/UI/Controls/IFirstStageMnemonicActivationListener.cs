using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI.Controls
{
    /// <summary>
    /// Interface to be implemented by controls receiving first stage mnemonic activations
    /// on the Rad control.
    /// 
    /// When this IFirstStageMnemonicActivationListener is implemented by the control, the control will get first chance to handle
    /// the activated mnemonic.
    /// </summary>
    public interface IFirstStageMnemonicActivationListener
    {
        /// <summary>
        /// Returns true when the control handled the mnemonic, which gives it first chance before
        /// normal handling.
        /// </summary>
        bool ProcessMessage(ref Message m, Keys keyData);
    }
}
