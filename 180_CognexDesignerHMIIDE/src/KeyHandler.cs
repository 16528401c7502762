// The HMI editor's keyboard shortcuts (UIEditorKeyPress registers them on UIHelper's one KeyHandler, the page
// editors pass their key presses in); no part holds it. A key with its modifier keys runs the callback registered
// for it last, and the key press is then handled.
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Cognex.Designer.UI.Utils
{
    public class KeyHandler
    {
        private readonly Dictionary<Tuple<Key, ModifierKeys>, Action> callbacks = new Dictionary<Tuple<Key, ModifierKeys>, Action>();

        public void RegisterKeyPressCallback(Key key, ModifierKeys modifiers, Action callback)
        {
            this.callbacks[Tuple.Create(key, modifiers)] = callback;
        }

        public void ProcessKeyPress(Key key, ModifierKeys modifiers, KeyEventArgs e)
        {
            if (!this.callbacks.TryGetValue(Tuple.Create(key, modifiers), out Action callback))
                return;
            callback();
            if (e != null)
                e.Handled = true;
        }
    }
}
