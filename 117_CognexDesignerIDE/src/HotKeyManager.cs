using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE
{
    /// <summary>
    /// Provides methods to handle and manage global hot keys for easier designer functionality control.
    /// </summary>
    [Export(typeof(IHotKeyManager))]
    [Shared]
    public partial class HotKeyManager : IHotKeyManager
    {
        /// <summary>
        /// Each combination maps to a list so several commands, for example from different owner
        /// controls, can share one shortcut.
        /// </summary>
        private readonly Dictionary<KeyCombination, List<HotKeyCommand>> _commands;

        /// <summary>
        /// Initializes a new instance of the <see cref="HotKeyManager"/> class.
        /// </summary>
        public HotKeyManager()
        {
            _commands = new Dictionary<KeyCombination, List<HotKeyCommand>>();
        }

        /// <summary>
        /// Default target control for firing hot keys.
        /// 
        /// Defines globally hotkeys handler element, used to search for focused element.
        /// </summary>
        public UIElement DefaultFocusTarget { get; set; }

        /// <summary>
        /// Registers specified hot key to be handled by provided callback.
        /// </summary>
        /// <param name="keyCombination">  Hot key combination. </param>
        /// <param name="callback"> Callback, which should be triggered on provided hot key being fired by something. </param>
        public void RegisterHandler(KeyCombination keyCombination, HotKeyCommand callback)
        {
            // The first registration for a combination creates its list; later ones append, and
            // registering the same command twice adds it twice.
            if (!_commands.ContainsKey(keyCombination))
            {
                _commands.Add(keyCombination, new List<HotKeyCommand>());
            }

            _commands[keyCombination].Add(callback);
        }

        /// <summary>
        /// Attempts to handle current hot key, if it is supported.
        /// </summary>
        /// <param name="e">
        /// Key event arguments as provided by the system.
        /// </param>
        /// <returns>
        /// Returns if command was handled
        /// </returns>
        public bool TryHandleKeyDown(KeyEventArgs e)
        {
            // Modifiers are read from the live keyboard state rather than from the event, so left
            // and right variants of Ctrl, Alt and Shift count the same.
            ModifierKeys modifiers = 0;

            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                modifiers |=ModifierKeys.Control;
            }

            if (Keyboard.IsKeyDown(Key.RightAlt) || Keyboard.IsKeyDown(Key.LeftAlt))
            {
                modifiers |= ModifierKeys.Alt;
            }

            if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
            {
                modifiers |= ModifierKeys.Shift;
            }

            // Only Control, Alt and Shift are ever set here, so a combination registered with the
            // Windows key never matches.
            var combination = new KeyCombination(e.Key == Key.System ? e.SystemKey : e.Key, modifiers);
 
            // True is returned whenever the combination is registered, regardless of whether any
            // of its commands can currently execute.
            if (CanHandle(combination))
            {
                Handle(combination, e);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs every command registered for the combination that can run now, with the focused
        /// element (in the default target's focus scope, if one is set) as the parameter; the key
        /// event counts as handled when one of them ran.
        /// </summary>
        private void Handle(KeyCombination combination, KeyEventArgs e)
        {
            object target = this.DefaultFocusTarget != null
                ? (object)FocusManager.GetFocusedElement(FocusManager.GetFocusScope(this.DefaultFocusTarget)) ?? this.DefaultFocusTarget
                : Keyboard.FocusedElement;

            // Copies, so a command that registers another hot key does not change the lists walked here.
            var commands = _commands.Where(k => k.Key.Equals(combination)).SelectMany(k => k.Value).ToList();
            foreach (var command in commands)
            {
                if (command.CanExecute(target))
                {
                    command.Execute(target);
                    e.Handled = true;
                }
            }
        }

        public bool CanHandle(KeyCombination combination)
        {
            // This walks every key with Equals instead of a hash lookup, so matching depends only
            // on KeyCombination's Equals.
            return _commands.Keys.Any(k => k.Equals(combination));
        }
    }

}
