/*
 * Keeps a block's pin collection in step with a VisionPro tool block terminal collection, for
 * either inputs or outputs. Assigning Terminals moves the event handlers from the old collection
 * to the new one. From then on, inserts, removes, moves, replaces, renames and clears on that
 * collection add, drop or reindex pins, which are keyed by terminal Description. UpdateTerminals
 * compares the current and incoming collections, rebuilds only the pins that differ, and then
 * attaches the incoming collection. CopyPinsToTerminals and CopyTerminalsToPins move values
 * between the two sides.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Cognex.Designer.Sequences;
using Cognex.Designer.Utils;
using Cognex.VisionPro;
using Cognex.VisionPro.ToolBlock;
using Cognex.Designer.VisionPro.Interfaces;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
    internal class ToolBlockTerminalHandler
    {
        /// <summary>
        /// Copied to IsInput on every pin this handler creates.
        /// </summary>
        private readonly bool _isInput;

        private readonly IBlock _owner;

        private readonly PinCollection _pinCollection;

        private CogToolBlockTerminalCollection _terminals;

        internal CogToolBlockTerminalCollection Terminals
        {
            [DebuggerNonUserCode]
            get
            {
                return _terminals;
            }
            // Unhooks the old collection before hooking the new one, so only the current
            // collection's events reach the handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            private set
            {
                if (_terminals != null)
                {
                    _terminals.InsertedItem -= OnInsert;
                    _terminals.MovedItem -= OnMove;
                    _terminals.RemovedItem -= OnRemove;
                    _terminals.ReplacedItem -= OnReplace;
                    _terminals.TrackedItemNameChanging -= OnTerminalNameChange;
                    _terminals.Cleared -= OnClear;
                }
                _terminals = value;
                if (_terminals != null)
                {
                    _terminals.InsertedItem += OnInsert;
                    _terminals.MovedItem += OnMove;
                    _terminals.RemovedItem += OnRemove;
                    _terminals.ReplacedItem += OnReplace;
                    _terminals.TrackedItemNameChanging += OnTerminalNameChange;
                    _terminals.Cleared += OnClear;
                }
            }
        }

        public ToolBlockTerminalHandler(IBlock owner, PinCollection pinCollection, bool isInput)
        {
            _pinCollection = pinCollection;
            _owner = owner;
            _isInput = isInput;
            Terminals = new CogToolBlockTerminalCollection();
        }

        public void CopyPinsToTerminals()
        {
            foreach (var abstractPin in _pinCollection.Values)
            {
                var pin = (ToolBlockPin)abstractPin;
                // Finds the terminal through the pin's TerminalName, not through the dictionary
                // key.
                Terminals[pin.TerminalName].Value = pin.Value;
            }
        }

        public void CopyTerminalsToPins()
        {
            // Pins are keyed by the terminal's Description, which is the key every pin is added
            // under.
            foreach (CogToolBlockTerminal terminal in Terminals)
                _pinCollection[terminal.Description].Value = terminal.Value;
        }

        public void UpdateTerminals(CogToolBlockTerminalCollection newTerminals)
        {
            // Fills each blank Description with the terminal's Name before any pins are keyed by
            // it.
            FixPinOrder(newTerminals);
            // Terminals match only when both Name and ValueType are equal. So an old "Count" of
            // type int and a new "Count" of type double land in both the remove and add sets, and
            // the pin is rebuilt.
            var comparer = new LambdaComparer<CogToolBlockTerminal>((t1, t2) => (t1.Name.Equals(t2.Name) && t1.ValueType == t2.ValueType));
            var terminalsToKeep = (Terminals?.Intersect(newTerminals, comparer) ?? null)?.ToArray() ?? new CogToolBlockTerminal[0];
            var terminalsToRemove = (Terminals?.Except(terminalsToKeep, comparer) ?? null)?.ToArray() ?? new CogToolBlockTerminal[0];
            var terminalsToAdd = newTerminals.Except(terminalsToKeep, comparer).ToArray();
            // Detaches the handlers while pins are removed and created, so no collection event
            // runs partway through.
            Terminals = null;
            foreach (var terminalName in terminalsToRemove.Select(x => x.Name))
                _pinCollection.Remove(terminalName);
            foreach (var terminal in terminalsToAdd)
                CopyTerminalToPins(terminal, newTerminals.IndexOf(terminal));
            Terminals = newTerminals;
        }

        private void CopyTerminalToPins(CogToolBlockTerminal b, int index)
        {
            var valueType = b.ValueType;
            var text = (string)b.Description;
            var pin = new ToolBlockPin(text, valueType, _owner, (string)b.Name)
            {
                IsInput = _isInput
            };
            pin.Index = index;
            // A pin already stored under the same Description is replaced, not duplicated.
            if (!_pinCollection.ContainsKey(text))
                _pinCollection.Add(text, pin);
            else
                _pinCollection[text] = pin;
        }

        private void OnClear(object sender, EventArgs e)
        {
            _pinCollection.Clear();
            this.OnTerminalsChanged();
        }

        private void OnInsert(object sender, CogCollectionInsertEventArgs e)
        {
            var cogToolBlockTerminal = (CogToolBlockTerminal)e.Value;
            // Falls back to index 0 when there is no attached collection or the terminal is not
            // found in it.
            var index = Terminals != null && Terminals.IndexOf(cogToolBlockTerminal) != -1
                ? Terminals.IndexOf(cogToolBlockTerminal)
                : 0;
            CopyTerminalToPins(cogToolBlockTerminal, index);
            // Runs over the whole attached collection, giving any terminal with a blank
            // Description its Name.
            FixPinOrder(Terminals);
        }

        private void OnMove(object sender, CogCollectionMoveEventArgs e)
        {
            this.OnTerminalsChanged();
        }

        private void OnRemove(object sender, CogCollectionRemoveEventArgs e)
        {
            var cogToolBlockTerminal = (CogToolBlockTerminal)e.Value;
            if (_pinCollection.ContainsKey(cogToolBlockTerminal.Description))
                _pinCollection.Remove(cogToolBlockTerminal.Description);
            this.OnTerminalsChanged();
        }

        private void OnReplace(object sender, CogCollectionReplaceEventArgs e)
        {
            this.OnTerminalsChanged();
        }

        private void OnTerminalNameChange(object sender, CogCancelChangingEventArgs<string> e)
        {
            // Moves the pin from the old key to the new one, then updates its TerminalName to the
            // new name.
            _pinCollection.Rename(e.OldValue, e.NewValue);
            ((ToolBlockPin)_pinCollection[e.NewValue]).TerminalName = e.NewValue;
            // Looked up by the old name, since the name is still changing. Setting Description to
            // the new name keeps it equal to the pin's new key.
            Terminals[e.OldValue].Description = e.NewValue;
            this.OnTerminalsChanged();
        }

        private static void FixPinOrder(CogToolBlockTerminalCollection b)
        {
            // A null collection is ignored.
            if (b == null)
                return;
            foreach (CogToolBlockTerminal item in b)
            {
                if (string.IsNullOrEmpty((string)item.Description))
                    item.Description = item.Name;
            }
        }

        private void OnTerminalsChanged()
        {
            // Sets each pin's Index to its terminal's current position; for terminals [A, B, C],
            // the pin for C gets 2. Listeners are then notified once for the whole reorder.
            foreach (var terminal in Terminals.Reverse())
                ((ToolBlockPin)_pinCollection[((CogToolBlockTerminal)terminal).Description])
                    .Index = this.Terminals.IndexOf(terminal);
            _pinCollection.NotifyPinOrderChanged();
        }
    }
}
