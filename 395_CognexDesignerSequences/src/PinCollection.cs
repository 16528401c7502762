using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Internal;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Sequences
{
    /// <summary>
    /// A strongly typed collection of <see cref="Pin"/>
    /// </summary>
    [TypeName("PinCollection")]
    public class PinCollection : Dictionary<string, Pin>
    {
        /// <summary>
        /// The event that is raised when a <see cref="Pin"/> is added.
        /// </summary>
        public event EventHandler<PinsChangedEventArgs> PinsAdded;

        /// <summary>
        /// The event that is raised when the <see cref="Pin"/>s are reordered.
        /// </summary>
        public event EventHandler<EventArgs> PinOrderChanged;

        /// <summary>
        /// The event that is raised when a <see cref="Pin"/> is removed.
        /// </summary>
        public event EventHandler<PinsChangedEventArgs> PinsRemoved;

        /// <summary>
        /// The event that is raised when a <see cref="Pin"/> is renamed.
        /// </summary>
        public event EventHandler<PinRenamedEventArgs> PinRenamed;

        public PinCollection() { }

        /// <summary>
        /// Add a <see cref="Pin"/> to the collection. The pin name and key in the collection must match.
        /// </summary>
        /// <param name="name">The name of the pin.</param>
        /// <param name="pin">The pin object.</param>
        public void Add(string name, Pin pin)
        {
            // Checked before storing so the key always equals pin.Name. base.Add also throws on a
            // duplicate name, and then no event is raised.
            if (pin.Name != name)
                throw new ArgumentException("PinCollection key and Pin name must match", nameof(pin));

            base.Add(name, pin);
            PinsAdded?.Invoke(this, new PinsChangedEventArgs(new[] { pin }));
        }

        /// <summary>
        /// Add <see cref="Pin"/> objects to the collection.
        /// </summary>
        /// <param name="pins">The pin objects.</param>
        public void AddRange(Pin[] pins)
        {
            // Pins are keyed by their own Name. PinsAdded fires once for the whole array, not once
            // per pin.
            foreach (var pin in pins)
            {
                base.Add(pin.Name, pin);
            }

            PinsAdded?.Invoke(this, new PinsChangedEventArgs(pins));
        }

        /// <summary>
        /// Add new <see cref="Pin"/> to the collection.
        /// </summary>
        /// <param name="name">The name of the pin.</param>
        /// <param name="dataType">The data type of the pin.</param>
        /// <param name="owner">The owner block.</param>
        public Pin AddPin(string name, Type dataType, IBlock owner)
        {
            var pin = new Pin(name, dataType, owner);
            Add(name, pin);

            return pin;
        }

        /// <summary>
        /// Clear all pins in the collection.
        /// </summary>
        public new void Clear()
        {
            // Keys are copied first because Remove changes the dictionary during the loop. Each
            // pin raises its own PinsRemoved event.
            foreach (var key in Keys.ToArray())
            {
                Remove(key);
            }
        }

        /// <summary>
        /// Gets all pins in the collection, which are ordered by their index.
        /// </summary>
        public IEnumerable<Pin> GetOrderedPins()
        {
            // OrderBy is lazy and stable, so each enumeration sees the current indices. Pins with
            // equal Index keep dictionary order.
            return Values.OrderBy(p => p.Index);
        }

        /// <summary>
        /// Removes a <see cref="Pin"/> from the collection.
        /// </summary>
        /// <param name="name">The pin name to be removed</param>
        public new void Remove(string name)
        {
            // Looked up before removal so the event can carry the removed pin. A missing name
            // throws KeyNotFoundException.
            var pin = this[name];
            base.Remove(name);

            PinsRemoved?.Invoke(this, new PinsChangedEventArgs(new[] { pin }));
        }

        /// <summary>
        /// Removes pins from the collection based on a provided list of <see cref="Pin"/> names.
        /// </summary>
        /// <param name="names">The pin name(s) to be removed</param>
        public void RemoveRange(string[] names)
        {
            var pins = new List<Pin>();

            foreach(var name in names)
            {
                pins.Add(this[name]);
                base.Remove(name);
            }

            // A single event carries every removed pin.
            PinsRemoved?.Invoke(this, new PinsChangedEventArgs(pins.ToArray()));
        }

        /// <summary>
        /// Renames a <see cref="Pin"/> within the collection.
        /// </summary>
        /// <param name="oldName">The old name of the pin</param>
        /// <param name="newName">The new name of the pin</param>
        public void Rename(string oldName, string newName)
        {
            // The pin is removed under the old key and added again under the new one, so the key
            // keeps matching pin.Name.
            var pin = this[oldName];
            if (newName != oldName && ContainsKey(newName))
                throw new ArgumentException("A pin with the same name already exists", nameof(newName));
            base.Remove(oldName);
            pin.Name = newName;
            base.Add(newName, pin);

            PinRenamed?.Invoke(this, new PinRenamedEventArgs(pin, oldName));
        }

        /// <summary>
        /// Notify subscriber pin's Index Changed.
        /// </summary>
        public void NotifyPinOrderChanged()
        {
            // Collection subscribers are told first, then each pin raises its own index
            // notification.
            PinOrderChanged?.Invoke(this, EventArgs.Empty);
            foreach (var pin in Values)
            {
                pin.NotifyIndexChanged();
            }
        }

        internal void RunOperations()
        {
            foreach (var pin in Values)
            {
                // Pins without an operation are skipped.
                if (pin.Operation != null)
                {
                    pin.Operation.Run();
                }
            }
        }
    }
}
