using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Designer.Sequences;
using Cognex.Designer.Utils;
using Cognex.VisionPro.ToolBlock;

namespace Cognex.Designer.Experimental.ToolBlockScaler
{
    /// <summary>
    /// Keeps one pin collection in step with one toolblock terminal collection, both when the whole
    /// collection is replaced and through the collection's change events.
    /// </summary>
    internal class ToolBlockScalerTerminalHandler
    {
        private class ToolBlockScalerPin : Pin
        {
            public ToolBlockScalerPin(string name, Type type, string terminalName) : base(name, type, null)
            {
                TerminalName = terminalName;
            }

            public string TerminalName { get; set; }
        }

        private readonly bool _isInput;
        private readonly PinCollection _pinCollection;

        public ToolBlockScalerTerminalHandler(PinCollection pinCollection, bool isInput)
        {
            _isInput = isInput;
            _pinCollection = pinCollection;
            SetTerminals(new CogToolBlockTerminalCollection());
        }

        internal CogToolBlockTerminalCollection Terminals { get; private set; }

        public void UpdateTerminals(CogToolBlockTerminalCollection newTerminals)
        {
            // Terminals match only when both name and value type are equal, so a retyped terminal
            // counts as removed and then added.
            var comparer = new LambdaComparer<CogToolBlockTerminal>((t1, t2) =>
            {
                return (((t1.Name.Equals(t2.Name) && t1.ValueType == t2.ValueType)));
            });

            // The null fallbacks cover a handler with no attached collection.
            var commonTerminals = (Terminals?.Intersect(newTerminals, comparer) ?? new CogToolBlockTerminal[0]).ToArray();
            var removedTerminals = (Terminals?.Except(commonTerminals, comparer) ?? new CogToolBlockTerminal[0]).ToArray();
            var addedTerminals = newTerminals.Except(commonTerminals, comparer).ToArray();

            // Detaches events from the old collection before the pins are edited.
            SetTerminals(null);
            // Remove bad terminals first so in the case of a param where the
            // name is the same but type changed, no exception is raised.
            foreach (string pinKey in removedTerminals.Select(x => x.Description))
                _pinCollection.Remove(pinKey);

            foreach (var terminal in addedTerminals)
                AddPin(terminal);

            SetTerminals(newTerminals);
            // Pins added while detached got index 0, so every pin takes its terminal's position.
            foreach (var terminal in newTerminals)
                if (_pinCollection.ContainsKey(terminal.Description))
                    _pinCollection[terminal.Description].Index = newTerminals.IndexOf(terminal);
            _pinCollection.NotifyPinOrderChanged();
        }

        private void AddPin(CogToolBlockTerminal terminal)
        {
            var type = terminal.ValueType;
            // This changes the terminal itself: an empty description is filled with the name, and
            // the description then serves as the pin key.
            if (string.IsNullOrEmpty(terminal.Description))
                terminal.Description = terminal.Name;

            // CogToolBlockTerminal provides a way to set the label (name) in the
            // UI, but the more important thing is that it provides a way to write
            // out the underlying terminal name. Use the UI label if it is available,
            // and track the underlying pin name for notifications and so forth
            var uiName = terminal.Description;
            // Falls back to 0 when the terminal is not in the attached collection or no collection
            // is attached.
            var index = Terminals?.IndexOf(terminal) == -1 ? 0 : Terminals?.IndexOf(terminal) ?? 0;
            var pin = new ToolBlockScalerPin(uiName, type, terminal.Name)
            {
                IsInput = _isInput,
                Index = index
            };

            // A pin already under this label is replaced rather than duplicated.
            if (_pinCollection.ContainsKey(uiName))
                _pinCollection[uiName] = pin;
            else
                _pinCollection.Add(uiName, pin);
        }

        /// <summary>
        /// Threadsafe enough to remove pinning.
        /// </summary>
        /// <param name="terminalCollection">New terminal collection</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode]
        private void SetTerminals(CogToolBlockTerminalCollection terminalCollection)
        {
            if (Terminals != null)
            {
                Terminals.Cleared -= Terminals_Cleared;
                Terminals.Clearing -= Terminals_Clearing;
                Terminals.InsertedItem -= Terminals_InsertedItem;
                Terminals.MovedItem -= Terminals_MovedItem;
                Terminals.RemovedItem -= Terminals_RemovedItem;
                Terminals.ReplacedItem -= Terminals_ReplacedItem;
                Terminals.TrackedItemNameChanging -= Terminals_TrackedItemNameChanging;
            }

            Terminals = terminalCollection;

            if (Terminals != null)
            {
                Terminals.Cleared += Terminals_Cleared;
                Terminals.Clearing += Terminals_Clearing;
                Terminals.InsertedItem += Terminals_InsertedItem;
                Terminals.MovedItem += Terminals_MovedItem;
                Terminals.RemovedItem += Terminals_RemovedItem;
                Terminals.ReplacedItem += Terminals_ReplacedItem;
                Terminals.TrackedItemNameChanging += Terminals_TrackedItemNameChanging;
            }
        }

        private void Terminals_Cleared(object sender, EventArgs e)
        {
            _pinCollection.Clear();
            UpdateAll();
        }

        private void Terminals_Clearing(object sender, EventArgs e)
        {
            UpdateAll();
        }

        private void Terminals_InsertedItem(object sender, Cognex.VisionPro.CogCollectionInsertEventArgs e)
        {
            var terminal = (CogToolBlockTerminal)e.Value;

            AddPin(terminal);
            UpdateAll();
        }

        private void Terminals_MovedItem(object sender, Cognex.VisionPro.CogCollectionMoveEventArgs e)
        {
            UpdateAll();
        }

        private void Terminals_RemovedItem(object sender, Cognex.VisionPro.CogCollectionRemoveEventArgs e)
        {
            var terminal = (CogToolBlockTerminal)e.Value;
            if (_pinCollection.ContainsKey(terminal.Description))
                _pinCollection.Remove(terminal.Description);

            UpdateAll();
        }

        private void Terminals_ReplacedItem(object sender, Cognex.VisionPro.CogCollectionReplaceEventArgs e)
        {
            var oldTerminal = (CogToolBlockTerminal)e.OldValue;
            if (_pinCollection.ContainsKey(oldTerminal.Description))
                _pinCollection.Remove(oldTerminal.Description);
            AddPin((CogToolBlockTerminal)e.NewValue);
            UpdateAll();
        }

        private void Terminals_TrackedItemNameChanging(object sender, Cognex.VisionPro.CogCancelChangingEventArgs<string> e)
        {
            // Changing fires before the rename takes effect, so the terminal is still found under
            // its old name. The pin is renamed from its description, which is then set to the new
            // name so later lookups by description find the renamed pin.
            var terminal = Terminals[e.OldValue];
            _pinCollection.Rename(terminal.Description, e.NewValue);
            ((ToolBlockScalerPin)_pinCollection[e.NewValue]).TerminalName = e.NewValue;
            terminal.Description = e.NewValue;
            UpdateAll();
        }

        private void UpdateAll()
        {
            // Every terminal's description must key a pin, or the lookup fails. Each pin's index
            // is set to its terminal's current position.
            foreach (var terminal in Terminals.Reverse())
            {
                var pin = _pinCollection[terminal.Description];
                pin.Index = Terminals.IndexOf(terminal);
            }

            _pinCollection.NotifyPinOrderChanged();
        }
    }
}
