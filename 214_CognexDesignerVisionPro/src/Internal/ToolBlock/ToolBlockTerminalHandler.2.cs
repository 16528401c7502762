/*
 * Keeps a block's pin collection in step with a VisionPro terminal collection, for either inputs
 * or outputs. The handler subscribes to the change events of the collection it currently holds. It
 * mirrors inserts, removals, renames and clears into pins keyed by terminal Description, then
 * re-indexes the pins to follow terminal order. UpdateTerminals swaps in a new collection and
 * diffs old against new by name and value type, so pins for matching terminals are kept. The two
 * Copy methods move values from pins to terminals or from terminals to pins.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Sequences;
using Cognex.Diagnostics;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;
using Cognex.VisionPro.ToolBlock;
using Cognex.Designer.Utils;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
	internal class ToolBlockTerminalHandler
	{
		private readonly bool _isInput;
		private readonly IBlock _owner;
		private readonly PinCollection _pinCollection;
		private CogToolBlockTerminalCollection _terminals;

		public ToolBlockTerminalHandler(IBlock owner, PinCollection pinCollection, bool isInput)
		{
			_owner = owner;
			_isInput = isInput;
			_pinCollection = pinCollection;
			SetTerminals(new CogToolBlockTerminalCollection());
		}

		internal CogToolBlockTerminalCollection Terminals
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get { return _terminals; }
			private set { _terminals = value; }
		}

		public void CopyPinsToTerminals()
		{
			foreach (ToolBlockPin pin in _pinCollection.Values)
			{
				// Terminals are looked up by the pin's TerminalName, not by its collection key.
				Terminals[pin.TerminalName].Value = pin.Value;
			}
		}

		public void CopyTerminalsToPins()
		{
			foreach (CogToolBlockTerminal t in Terminals)
			{
				// Pins are keyed by terminal Description, which AddTerminal fills from Name when
				// it is empty.
				_pinCollection[t.Description].Value = t.Value;
			}
		}

		public void UpdateTerminals(CogToolBlockTerminalCollection newTerminals)
		{
			// Terminals match only when name and value type are both equal. For example, old
			// {A:int, B:double} and new {A:int, B:string, C:int} give existing {A}, added
			// {B:string, C} and removed {B:double}.
			LambdaComparer<CogToolBlockTerminal> comparer = new LambdaComparer<CogToolBlockTerminal>((t1, t2) => t1.Name.Equals(t2.Name) && t1.ValueType == t2.ValueType);
			CogToolBlockTerminal[] existing = Terminals == null
				? new CogToolBlockTerminal[0]
				: Terminals.Intersect(newTerminals, comparer).ToArray();
			CogToolBlockTerminal[] added = newTerminals.Except(existing, comparer).ToArray();
			CogToolBlockTerminal[] removed = Terminals == null
				? new CogToolBlockTerminal[0]
				: Terminals.Except(existing, comparer).ToArray();

			// While Terminals is null, the collection handlers are detached and AddTerminal
			// assigns index 0. The loop below then sets each added pin's real index from
			// newTerminals.
			SetTerminals(null);

			foreach (string key in from t in removed select t.Name)
			{
				_pinCollection.Remove(key);
			}

			foreach (CogToolBlockTerminal t in added)
			{
				AddTerminal(t);
				_pinCollection[t.Description].Index = newTerminals.IndexOf(t);
			}

			SetTerminals(newTerminals);
			_pinCollection.NotifyPinOrderChanged();
		}

		private void AddTerminal(CogToolBlockTerminal t)
		{
			Type valueType = t.ValueType;
			if (String.IsNullOrEmpty(t.Description))
			{
				t.Description = t.Name;
			}
			string key = t.Description;
			// Index is the terminal's position in the attached collection. It is 0 when no
			// collection is attached or the terminal is not in it.
			int index = (Terminals == null || Terminals.IndexOf(t) == -1) ? 0 : Terminals.IndexOf(t);
			ToolBlockPin pin = new ToolBlockPin(key, valueType, _owner, t.Name) {IsInput = _isInput, Index = index};
			// Replacing a pin that has the same key gives a terminal whose type changed a fresh
			// pin of the new type.
			if (_pinCollection.ContainsKey(key))
			{
				_pinCollection[key] = pin;
				return;
			}

			_pinCollection.Add(key, pin);
		}

		/// <summary>
		/// Synchronized locks on this instance, so concurrent swaps cannot interleave one swap's
		/// unsubscribe with another's subscribe.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[System.Diagnostics.DebuggerNonUserCode]
		private void SetTerminals(CogToolBlockTerminalCollection terminals)
		{
			// Detaching from the old collection first stops its events from reaching this handler
			// after the swap.
			UnregisterCollectionEvents(Terminals);
			Terminals = terminals;
			RegisterCollectionEvents(Terminals);
		}

		private void RegisterCollectionEvents(CogToolBlockTerminalCollection terminals)
		{
			if (terminals == null)
				return;

			terminals.TrackedItemNameChanging += OnTrackedItemChanging;
			terminals.Cleared += OnTerminalsCleared;

			terminals.Clearing += OnTerminalsClearing;
			terminals.InsertedItem += OnTerminalInserted;
			terminals.MovedItem += OnTerminalMoved;
			terminals.ReplacedItem += OnTerminalReplaced;
			terminals.RemovedItem += OnTerminalRemoved;
		}

		private void UnregisterCollectionEvents(CogToolBlockTerminalCollection terminals)
		{
			if (terminals == null)
				return;

			terminals.InsertedItem -= OnTerminalInserted;
			terminals.RemovedItem -= OnTerminalRemoved;
			terminals.ReplacedItem -= OnTerminalReplaced;
			terminals.MovedItem -= OnTerminalMoved;

			terminals.Clearing -= OnTerminalsClearing;
			terminals.Cleared -= OnTerminalsCleared;
			terminals.TrackedItemNameChanging -= OnTrackedItemChanging;
		}

		private void OnTerminalsCleared(object sender, EventArgs e)
		{
			_pinCollection.Clear();
			NotifyTerminalOrderChanged();
		}

		private void OnTerminalsClearing(object sender, EventArgs e)
		{
			// This re-indexes while the terminals still exist; Cleared then drops every pin.
			NotifyTerminalOrderChanged();
		}

		private void OnTerminalInserted(object sender, CogCollectionInsertEventArgs e)
		{
			AddTerminal((CogToolBlockTerminal) e.Value);
		}

		private void OnTerminalMoved(object sender, CogCollectionMoveEventArgs e)
		{
			NotifyTerminalOrderChanged();
		}
 
		/// <summary>
		/// A missing key is skipped, so removing a terminal that has no pin only re-indexes.
		/// </summary>
		private void OnTerminalRemoved(object sender, CogCollectionRemoveEventArgs e)
		{
			CogToolBlockTerminal t = (CogToolBlockTerminal) e.Value;

			if (_pinCollection.ContainsKey(t.Description))
			{
				_pinCollection.Remove(t.Description);
			}
			NotifyTerminalOrderChanged();
		}

		private void OnTerminalReplaced(object sender, CogCollectionReplaceEventArgs e)
		{
			NotifyTerminalOrderChanged();
		}

		private void OnTrackedItemChanging(object sender, CogCancelChangingEventArgs<string> e)
		{
			_pinCollection.Rename(e.OldValue, e.NewValue);
			((ToolBlockPin)_pinCollection[e.NewValue]).TerminalName = e.NewValue;
			// The collection is indexed by e.OldValue because the terminal still carries its old
			// name while this handler runs.
			Terminals[e.OldValue].Description = e.NewValue;
			NotifyTerminalOrderChanged();
		}

		private void NotifyTerminalOrderChanged()
		{
			// Each pin's Index becomes its terminal's position; for terminals [X,Y,Z], Z gets 2, Y
			// gets 1 and X gets 0. One order notification follows the whole pass.
			foreach (CogToolBlockTerminal t in Terminals.Reverse())
			{
				_pinCollection[t.Description].Index = Terminals.IndexOf(t);
			}

			_pinCollection.NotifyPinOrderChanged();
		}
	}
}
