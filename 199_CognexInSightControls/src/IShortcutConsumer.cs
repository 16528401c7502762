/*
 * Lets a control accept a keyboard shortcut from a MenuShortcutManager, with optional display
 * text.
 */
using Cognex.Telvaren.Framework;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls
{
    public interface IShortcutConsumer
    {
        void SetShortcut(MenuShortcutManager manager, System.Windows.Forms.Keys shortcut, string displayText = null);
    }
}
