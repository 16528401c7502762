using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Collections;

namespace Cognex.VisionPro.Implementation.Internal
{
// EVENT FUNNEL

/// <summary>
/// Provides a collection of <see cref="ICogChangedEvent"/> objects.
/// </summary>
/// <remarks>
/// <para>
/// The collection exposes the <see cref="ItemChanged" /> event, which is
/// raised whenever any item on the list raises its Changed event.
/// </para>
/// </remarks>
/// <introduced version="2.3"/>
[Serializable]
public class CogChangedEventFunnel : CogSerializableCollectionBase
  {
  /// <summary>
  /// Constructs an empty collection.
  /// </summary>
  /// <introduced version="2.3"/>
  public CogChangedEventFunnel()
    {
    }

  /// <summary>
  /// Constructs a collection identical to the given collection.
  /// </summary>
  /// <param name="other">The collection to copy.</param>
  /// <introduced version="2.3"/>
  public CogChangedEventFunnel(CogChangedEventFunnel other) : base(other)
    {
    }

  /// <summary>
  /// Constructs a collection from <see cref="System.Runtime.Serialization"/> data
  /// </summary>
  /// <param name="info">
  /// The <see cref="System.Runtime.Serialization.SerializationInfo"/> that will be used to deserialize the collection.
  /// </param>
  /// <param name="context">
  /// The <see cref="System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the deserialization.
  /// </param>
  /// <introduced version="2.3"/>
  protected CogChangedEventFunnel(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }


  /// <summary>
  /// Creates a new collection with the same values as this one.
  /// </summary>
  /// <returns>A new collection.</returns>
  /// <introduced version="2.3"/>
  protected override object Clone()
    {
    return new CogChangedEventFunnel(this);
    }


  // PROPERTIES

  /// <summary>
  /// Raised when an item in the collection has changed.
  /// </summary>
  /// <introduced version="2.3"/>
  public event CogChangedEventHandler ItemChanged;

  /// <summary>
  /// Retrieves a foreach enumerator for the collection.
  /// </summary>
  /// <returns>A foreach enumerator object that implements <see cref="System.Collections.IEnumerator" />.</returns>
  /// <introduced version="2.3"/>
  public IEnumerator GetEnumerator()
    {
    // The enumerator walks the underlying list directly, so modifying the collection during a
    // foreach invalidates it.
    return this.InnerList.GetEnumerator();
    }

  /// <summary>
  /// Adds an object to the end of the collection.
  /// </summary>
  /// <param name="value">The object to be added to the end of the collection. May not be <see langword="null" />.</param>
  /// <returns>
  /// The zero-based collection index of the item that was just added.
  /// </returns>
  /// <exception cref="System.ArgumentNullException"><paramref name="value" /> is <see langword="null" />.</exception>
  /// <introduced version="2.3"/>
  public int Add(ICogChangedEvent value)
    {
    // Validate the range for the input parameters.
    if (value == null)
      {
      throw new ArgumentNullException("value");
      }

    // Items are hooked to ItemChanged in OnInsertedItem, not here. If the same item is added
    // twice, it is subscribed twice and each of its changes raises ItemChanged twice.
    return ((IList)this).Add(value);
    }

  /// <summary>
  /// Inserts an object at a specified index.
  /// </summary>
  /// <param name="index">The zero-based index at which value should be inserted.</param>
  /// <param name="value">
  /// The object to insert. May not be <see langword="null" />.
  /// </param>
  /// <exception cref="System.ArgumentNullException"><paramref name="value" /> is <see langword="null" />.</exception>
  /// <introduced version="2.3"/>
  public void Insert(int index, ICogChangedEvent value)
    {
    // Validate the range for the input parameters.
    if (value == null)
      {
      throw new ArgumentNullException("value");
      }

    ((IList)this).Insert(index, value);
    }

  /// <summary>
  /// Removes the specified object from the collection.
  /// </summary>
  /// <param name="value">
  /// The object to be removed. May not be <see langword="null" />.
  /// </param>
  /// <exception cref="System.ArgumentNullException"><paramref name="value" /> is <see langword="null" />.</exception>
  /// <introduced version="2.3"/>
  public void Remove(ICogChangedEvent value)
    {
    // Validate the range for the input parameters.
    if (value == null)
      {
      throw new ArgumentNullException("value");
      }

    ((IList)this).Remove(value);
    }

  /// <summary>
  /// Gets or sets the element at a given zero-based index.
  /// </summary>
  /// <value>
  /// Gets or sets the <see cref="ICogChangedEvent"/> at <paramref name="index"/>.
  /// </value>
  /// <index>Integer.  The element index must be between 0 and
  /// <see cref="System.Collections.ICollection.Count"/> - 1.</index>
  /// <introduced version="2.3"/>
  public ICogChangedEvent this[int index]
    {
    get
      {
      return (ICogChangedEvent)((IList)this)[index];
      }
    set
      {
      ((IList)this)[index] = value;
      }
    }

  /// <summary>
  /// Determines whether an object is contained in the collection.
  /// </summary>
  /// <param name="value">The object whose occurrence is to be determined.
  /// May not be <see langword="null" />.</param>
  /// <returns><see langword="true"/> if <paramref name="value"/> is in the collection,
  /// <see langword="false"/> if it is not.</returns>
  /// <exception cref="System.ArgumentNullException"><paramref name="value" /> is <see langword="null" />.</exception>
  /// <introduced version="2.3"/>
  public bool Contains(ICogChangedEvent value)
    {
    // Validate the range for the input parameters.
    if (value == null)
      {
      throw new ArgumentNullException("value");
      }

    return ((IList)this).Contains(value);
    }

  /// <summary>
  /// Searches for the specified object.
  /// </summary>
  /// <param name="value">The object to be located.  May not be <see langword="null" />.</param>
  /// <returns>
  /// The zero-based index of the first occurrence of <paramref name="value"/> in the collection. Returns -1 if
  /// <paramref name="value"/> was not found in the collection.
  /// </returns>
  /// <exception cref="System.ArgumentNullException"><paramref name="value" /> is <see langword="null" />.</exception>
  /// <introduced version="2.3"/>
  public int IndexOf(ICogChangedEvent value)
    {
    // Validate the range for the input parameters.
    if (value == null)
      {
      throw new ArgumentNullException("value");
      }

    return ((IList)this).IndexOf(value);
    }

  /// <summary>
  /// Raises the <see cref="ItemChanged" /> event.
  /// </summary>
  /// <param name="item">The item raising the event.</param>
  /// <param name="e">Event data.</param>
  /// <introduced version="2.3"/>
  protected virtual void OnItemChanged(object item, CogChangedEventArgs e)
    {
    if (this.ItemChanged != null)
      {
      // The changed item, not this collection, is passed as sender, so handlers can tell which
      // element changed.
      this.ItemChanged(item, e);
      }
    }

  /// <summary>
  /// Called before the collection is cleared.  Used by the base class to do internal
  /// maintenance work before clearing the collection.
  /// </summary>
  /// <introduced version="2.3"/>
  protected override void OnClearing()
    {
    // Clean up internal data
    foreach (ICogChangedEvent item in this)
      {
      // A new delegate instance still unsubscribes the original one, because delegate equality
      // compares target and method.
      item.Changed -= new CogChangedEventHandler(this.OnItemChanged);
      }

    // Handlers are detached before the base clears the list; after clearing, this loop would find
    // no items and the subscriptions would stay.
    base.OnClearing();
    }

  /// <summary>
  /// Called after an item is inserted.  Used by the base class to do internal
  /// maintenance work after an item is inserted.
  /// </summary>
  /// <param name="index">Index at which the item is being inserted.</param>
  /// <param name="value">Item being inserted.</param>
  /// <introduced version="2.3"/>
  protected override void OnInsertedItem(int index, object value)
    {
    ((ICogChangedEvent)value).Changed += new CogChangedEventHandler(this.OnItemChanged);
    // Every inserted item is subscribed here. Each removal and replacement below must detach it
    // again, or a removed item keeps raising ItemChanged through this collection.
    base.OnInsertedItem(index, value);
    }

  /// <summary>
  /// Called after an item has been removed. Used by the base class to do internal maintenance work
  /// after removing an item.
  /// </summary>
  /// <param name="index">Index from which the item is being removed.</param>
  /// <param name="value">Item</param>
  /// <introduced version="2.3"/>
  protected override void OnRemovedItem(int index, object value)
    {
    ((ICogChangedEvent)value).Changed -= new CogChangedEventHandler(this.OnItemChanged);
    base.OnRemovedItem(index, value);
    }

  /// <summary>
  /// Called after an item has been replaced. Used by the base class to do internal maintenance work
  /// after an item has been replaced.
  /// </summary>
  /// <param name="index">Index at which the replace has occurred.</param>
  /// <param name="oldValue">The value that was replaced.</param>
  /// <param name="newValue">The item the old value was replaced with.</param>
  /// <introduced version="2.3"/>
  protected override void OnReplacedItem(int index, object oldValue, object newValue)
    {
    ((ICogChangedEvent)oldValue).Changed -= new CogChangedEventHandler(this.OnItemChanged);
    ((ICogChangedEvent)newValue).Changed += new CogChangedEventHandler(this.OnItemChanged);
    // The old item is detached before the new one is attached. If the same item replaces itself,
    // it ends up subscribed exactly once.
    base.OnReplacedItem(index, oldValue, newValue);
    }

  }
}
