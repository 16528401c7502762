using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary>Tests on key data of the EasyBuilder controls' key handlers.</summary>
    internal static class KeysExtensions
    {
        /// <summary>True when the key code (modifiers ignored) is one of the four arrow keys.</summary>
        public static bool IsArrowKey(this Keys keyData)
        {
            Keys keyCode = keyData & Keys.KeyCode;
            return keyCode == Keys.Left || keyCode == Keys.Right || keyCode == Keys.Up || keyCode == Keys.Down;
        }
    }
}
