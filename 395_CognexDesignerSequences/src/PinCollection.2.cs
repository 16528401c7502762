/*
 * Holds pins keyed by name and raises an event whenever pins are added, removed, renamed or
 * reordered. Add, AddPin and Rename keep each key equal to its pin's Name. The bulk methods raise
 * one event per batch, but Clear goes through Remove and so raises one event per pin. Order comes
 * from each pin's Index, not the dictionary, and NotifyPinOrderChanged tells listeners when
 * indexes change.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Internal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Sequences
{
  [TypeName("PinCollection")]
  public class PinCollection : Dictionary<string, Pin>
  {
    public event EventHandler<PinsChangedEventArgs> PinsAdded;
    public event EventHandler<EventArgs> PinOrderChanged;
    public event EventHandler<PinsChangedEventArgs> PinsRemoved;
    public event EventHandler<PinRenamedEventArgs> PinRenamed;

    public void Add(string name, Pin pin)
    {
      if (pin.Name != name)
      {
        throw new ArgumentException("The name of the pin does not match the name of the collection.", "name");
      }

      base.Add(name, pin);

      if (PinsAdded != null)
      {
        PinsAdded(this, new PinsChangedEventArgs(new Pin[] { pin }));
      }
    }

    /// <summary>
    /// Names are not checked here, and a duplicate throws partway, leaving earlier pins added with
    /// no event raised.
    /// </summary>
    public void AddRange(Pin[] pins)
    {
      foreach (var pin in pins)
      {
        base.Add(pin.Name, pin);
      }

      if (PinsAdded != null)
      {
        PinsAdded(this, new PinsChangedEventArgs(pins));
      }
    }

    public Pin AddPin(string name, Type dataType, IBlock owner)
    {
      var pin = new Pin(name, dataType, owner);

      Add(name, pin);

      return pin;
    }

    public new void Clear()
    {
      // Keys are copied first, because removing while enumerating the live key collection would
      // throw.
      var names = Keys.ToArray();
      for (var i = 0; i < names.Length; ++i)
      {
        Remove(names[i]);
      }
    }

    public IEnumerable<Pin> GetOrderedPins()
    {
      return Values.OrderBy(p => p.Index);
    }

    public new void Remove(string name)
    {
      // Reading the pin first makes a missing name throw before anything is removed.
      var pin = this[name];

      base.Remove(name);

      if (PinsRemoved != null)
      {
        PinsRemoved(this, new PinsChangedEventArgs(new Pin[] { pin }));
      }
    }

    public void RemoveRange(string[] names)
    {
      var pins = new List<Pin>();

      for (var i = 0; i < names.Length; ++i)
      {
        var name = names[i];
        pins.Add(this[name]);

        base.Remove(name);
      }

      if (PinsRemoved != null)
      {
        PinsRemoved(this, new PinsChangedEventArgs(pins.ToArray()));
      }
    }

    public void Rename(string oldName, string newName)
    {
      var pin = this[oldName];
      // The clash check runs before the old key is removed; renaming to the same name still
      // re-adds the pin and raises PinRenamed.
      if (newName != oldName && ContainsKey(newName))
        throw new ArgumentException("A pin with the same name already exists", "newName");
      base.Remove(oldName);

      pin.Name = newName;
      base.Add(newName, pin);

      if (PinRenamed != null)
      {
        PinRenamed(this, new PinRenamedEventArgs(pin, oldName));
      }
    }

    public void NotifyPinOrderChanged()
    {
      if (PinOrderChanged != null)
      {
        PinOrderChanged(this, EventArgs.Empty);
      }

      // The collection-level event fires before each pin is told its index changed.
      foreach (var pin in Values)
      {
        pin.NotifyIndexChanged();
      }
    }

    internal void RunOperations()
    {
      foreach (var pin in Values)
      {
        if (pin.Operation != null)
        {
          ((IPinOperation)pin.Operation).Run();
        }
      }
    }
  }
}
