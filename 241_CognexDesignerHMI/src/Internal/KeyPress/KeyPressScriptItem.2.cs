/*
 * Runs the item's OnKeyPress script when the global keyboard listener reports a key matching the
 * combination parsed from the item's Name. It also stores a saved display folder and reports each
 * change through PropertyChanged and a DisplayFolderChanged event that carries the old and new
 * values.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.HMI.Internal.Runtime;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.UI.Utils;
using System.Windows.Threading;

namespace Cognex.Designer.HMI.Internal.KeyPress
{
    [TypeName(nameof(KeyPressScriptItem))]
    public class KeyPressScriptItem : ScriptItem, IDisplayFolder
    {
        private EventHandler<NameChangedEventArgs> _displayFolderChanged;
        private string _folder;
        private KeyCombination _keyCombination;
        private readonly IRuntime _runtime;
        /// <summary>
        /// Handlers are combined in a compare-exchange loop: if another thread swapped the delegate
        /// between the read and the exchange, the loop retries with the newer value, so a
        /// concurrent add or remove is not lost.
        /// </summary>
        public event EventHandler<NameChangedEventArgs> DisplayFolderChanged
        {
            add
            {
                EventHandler<NameChangedEventArgs> displayFolderChanged = _displayFolderChanged;
                EventHandler<NameChangedEventArgs> comparand;
                do
                {
                    comparand = displayFolderChanged;
                    var handler = comparand + value;
                    displayFolderChanged = System.Threading.Interlocked.CompareExchange(ref _displayFolderChanged, handler, comparand);
                }
                while (displayFolderChanged != comparand);
            }
            remove
            {
                EventHandler<NameChangedEventArgs> displayFolderChanged = _displayFolderChanged;
                EventHandler<NameChangedEventArgs> comparand;
                do
                {
                    comparand = displayFolderChanged;
                    var handler = comparand - value;
                    displayFolderChanged = System.Threading.Interlocked.CompareExchange(ref _displayFolderChanged, handler, comparand);
                }
                while (displayFolderChanged != comparand);
            }
        }

        /// <summary>
        /// The constructor does not parse the combination, so it stays unset until a Name change is
        /// raised.
        /// </summary>
        public KeyPressScriptItem(IRuntime runtime)
        {
            _runtime = runtime;
            UIService.KeyboardListener.KeyDown += KeyboardListener_KeyDown;
            PropertyChanged += KeyPressScriptItem_PropertyChanged;
        }

        [Saved]
        public string DisplayFolder
        {
            get => _folder;
            set
            {
                // The old value is kept for the event args, and PropertyChanged fires before
                // DisplayFolderChanged.
                var folder = _folder;
                _folder = value;
                OnPropertyChanged(nameof(DisplayFolder));
                // Copying to a local first stops a concurrent unsubscribe from nulling the
                // delegate between the test and the call.
                EventHandler<NameChangedEventArgs> displayFolderChanged = _displayFolderChanged;
                if (displayFolderChanged == null)
                    return;
                displayFolderChanged(this, new NameChangedEventArgs(folder, DisplayFolder));
            }
        }

        /// <summary>
        /// The listener is shared, so without this unsubscribe a detached item would still be
        /// referenced by it and could still run its script.
        /// </summary>
        protected override void OnScriptDetached(string scriptName)
        {
            var parent = Parent;
            if (parent != null)
                parent.RemoveChild(this);
            UIService.KeyboardListener.KeyDown -= KeyboardListener_KeyDown;
        }

        private void KeyboardListener_KeyDown(object sender, RawKeyEventArgs e)
        {
            // Key presses are dropped while the runtime mode equals the enum's default value.
            if (_runtime.Mode == default(RuntimeMode))
                return;
            WpfApplication.RunOnThread(Application.Current.Dispatcher, () =>
            {
                // Modifiers must match exactly: for Ctrl+S, pressing Ctrl+Shift+S fails.
                if (e.Key != _keyCombination.Key || Keyboard.Modifiers != _keyCombination.Modifier)
                    return;
                RunScript("OnKeyPress");
            });
        }

        private void KeyPressScriptItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only Name changes reparse the combination.
            if (!(e.PropertyName == "Name"))
                return;
            _keyCombination = KeyCombination.FromString(Name);
        }
    }
}
