/*
 * Holds one named, typed property for a designer property editor and presents it through
 * ICustomProperty. The constructor overloads and plain get/set methods fill its fields. The
 * explicit interface members read those fields back, and give fixed answers for binding,
 * expansion, development mode and child properties. The value, display name and read-only flag
 * each raise their own change event, but only when the new value differs from the stored one.
 * Handlers for those events are added and removed with lock-free compare-and-swap loops, and
 * EditorOptions is rebuilt on each read from the stored arguments or choices.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

using Cognex.Designer.Core;
using SecureResourceLoader = Cognex.Designer.InSight.Multicam.SecureResourceLoader; // the hidden string table


#nullable disable
namespace Designer.CustomProperties;

/// <summary>
/// T is the stored value type: ICustomProperty.Type reports typeof(T), and the untyped Value setter
/// casts each incoming object to T.
/// </summary>
internal class CustomProperty<T> : ICustomProperty
{
	/// <summary>
	/// Handed back by ICustomProperty.Owner; this class only stores it and never inspects it.
	/// </summary>
	private object _owner = null;

	private string _category = null;

	private string _name = null;

	private string _displayName = null;

	private string _description = null;

	private string _editorType = null;

	/// <summary>
	/// Stays 0 for every overload that takes no order argument.
	/// </summary>
	private int _order = 0;

	private bool _isReadOnly = false;

	/// <summary>
	/// Read by EditorOptions only when no editor arguments are set, and then its first two entries
	/// are used, so it needs at least two elements or indexing throws.
	/// </summary>
	private T[] _choices = null;

	/// <summary>
	/// No constructor sets this; only SetDefaultValue changes it. While it equals default(T),
	/// EditorOptions puts the boxed int 1 in its place.
	/// </summary>
	private T _defaultValue = default(T);

	private object[] _editorArguments = null;

	/// <summary>
	/// Set only by the last constructor or SetTag, and no interface member reads it.
	/// </summary>
	private object _tag = null;

	private T _value = default(T);

	/// <summary>
	/// Backing delegate for ValueChanged; it is written only through the compare-and-swap helpers
	/// and copied to a local before it is invoked.
	/// </summary>
	private EventHandler _valueChanged = null;

	private EventHandler _displayNameChanged = null;

	private EventHandler _readOnlyChanged = null;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public CustomProperty()
	{
	}

	/// <summary>
	/// The constructors write _value and _displayName straight to their fields, skipping the
	/// equality checks and events of SetValue and SetDisplayName. Fields an overload does not take
	/// keep their defaults: not read-only, with null choices, arguments and tag.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public CustomProperty(object owner, string category, string name, string displayName, string description, string editorType, int order, T[] choices, T value)
	{
		SetOwner(owner);
		SetCategory(category);
		Name = name;
		_displayName = displayName;
		Description = description;
		SetEditorType(editorType);
		SetOrder(order);
		SetChoices(choices);
		_value = value;
	}

	/// <summary>
	/// Stores the editor type after the value, unlike the overload above. Each setter only stores a
	/// field, so the order does not change the result.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public CustomProperty(object owner, string category, string name, string displayName, string description, string editorType, T[] choices, T value)
	{
		SetOwner(owner);
		SetCategory(category);
		Name = name;
		_displayName = displayName;
		Description = description;
		SetChoices(choices);
		_value = value;
		SetEditorType(editorType);
	}

	/// <summary>
	/// Same as the overload above, plus a read-only flag. The flag is written to the field, so
	/// ReadOnlyChanged is not raised.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public CustomProperty(object owner, string category, string name, string displayName, string description, string editorType, T[] choices, T value, bool readOnly)
	{
		SetOwner(owner);
		SetCategory(category);
		Name = name;
		_displayName = displayName;
		Description = description;
		SetChoices(choices);
		_value = value;
		SetEditorType(editorType);
		_isReadOnly = readOnly;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public CustomProperty(object owner, string category, string name, string displayName, string description, string editorType, T value)
	{
		SetOwner(owner);
		SetCategory(category);
		Name = name;
		_displayName = displayName;
		Description = description;
		SetEditorType(editorType);
		_value = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public CustomProperty(object owner, string category, string name, string displayName, string description, string editorType, int order, T value)
	{
		SetOwner(owner);
		SetCategory(category);
		Name = name;
		_displayName = displayName;
		Description = description;
		SetEditorType(editorType);
		SetOrder(order);
		_value = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public CustomProperty(object owner, string category, string name, string displayName, string description, string editorType, int order, object[] editorArguments, T value)
	{
		SetOwner(owner);
		SetCategory(category);
		Name = name;
		_displayName = displayName;
		Description = description;
		SetEditorType(editorType);
		SetOrder(order);
		SetEditorArguments(editorArguments);
		_value = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public CustomProperty(object owner, string category, string name, string displayName, string description, string editorType, object[] editorArguments, T value)
	{
		SetOwner(owner);
		SetCategory(category);
		Name = name;
		_displayName = displayName;
		Description = description;
		SetEditorType(editorType);
		SetEditorArguments(editorArguments);
		_value = value;
	}

	/// <summary>
	/// Chains to the seven-argument overload, then adds the tag and the read-only flag; order stays
	/// 0 and choices stay null.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public CustomProperty(object owner, string category, string name, string displayName, string description, string editorType, T value, object tag, bool readOnly)
		: this(owner, category, name, displayName, description, editorType, value)
	{
		SetTag(tag);
		_isReadOnly = readOnly;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public object GetOwner()
	{
		return _owner;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public void SetOwner(object e)
	{
		_owner = e;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public string GetCategory()
	{
		return _category;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public void SetCategory(string e)
	{
		_category = e;
	}

	public string Name
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _name;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_name = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public string GetDisplayName()
	{
		return _displayName;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public void SetDisplayName(string e)
	{
		// String inequality compares content, so setting the same text again raises nothing. A
		// change from null to text, or from text to null, does raise the event.
		if (_displayName != e)
		{
			_displayName = e;
			// Copying the delegate to a local first means that a handler removed on another thread
			// between the null check and the call cannot make the call dereference null.
			EventHandler eventHandler = this._displayNameChanged;
			if (eventHandler != null)
			{
				eventHandler(this, EventArgs.Empty);
			}
		}
	}

	public string Description
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _description;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_description = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public string GetEditorType()
	{
		return _editorType;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public void SetEditorType(string e)
	{
		_editorType = e;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public int GetOrder()
	{
		return _order;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public void SetOrder(int e)
	{
		_order = e;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public bool GetIsReadOnly()
	{
		return _isReadOnly;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public void SetIsReadOnly(bool e)
	{
		// Raises ReadOnlyChanged only on an actual flip between true and false, using the same
		// local-copy pattern as the display name.
		if (_isReadOnly != e)
		{
			_isReadOnly = e;
			EventHandler eventHandler = this._readOnlyChanged;
			if (eventHandler != null)
			{
				eventHandler(this, EventArgs.Empty);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public T[] GetChoices()
	{
		return _choices;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public void SetChoices(T[] e)
	{
		_choices = e;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public T GetValue()
	{
		// Reads through the interface getter, which returns the boxed _value; the cast unboxes it
		// again, and for a reference-type T a stored null comes back as null.
		return (T)((ICustomProperty)this).Value;
	}

	/// <summary>
	/// Routes through the interface setter, so the equality check and ValueChanged apply here,
	/// unlike in the constructors.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public void SetValue(T e)
	{
		((ICustomProperty)this).Value = e;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public T GetDefaultValue()
	{
		return _defaultValue;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public void SetDefaultValue(T e)
	{
		_defaultValue = e;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public object[] GetEditorArguments()
	{
		return _editorArguments;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public void SetEditorArguments(object[] e)
	{
		_editorArguments = e;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public object GetTag()
	{
		return _tag;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public void SetTag(object e)
	{
		_tag = e;
	}

	CategoryInfo ICustomProperty.CategoryInfo => ((ICustomProperty)this).Category;
	public event EventHandler EditorOptionsChanged;

	string ICustomProperty.Category
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return GetCategory();
		}
	}

	ICustomProperty[] ICustomProperty.ChildProperties
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Returns null rather than an empty array, so callers see no children.
			return null;
		}
	}

	public event EventHandler ChildPropertiesChanged
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	ICustomProperty ICustomProperty.ChildProperty(string e)
	{
		// Every lookup throws, so the host must not ask this property for a child by name.
		throw new NotSupportedException();
	}

	string ICustomProperty.Description
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return Description;
		}
	}

	object ICustomProperty.DevelopmentModeValue
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Always the boxed bool true, whatever T or the stored value is.
			return true;
		}
	}

	string ICustomProperty.DisplayName
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _displayName;
		}
	}

	object[] ICustomProperty.EditorOptions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Explicit editor arguments win: when set, they are returned as they are, and the
			// choices and default value are ignored.
			if (GetEditorArguments() != null)
			{
				return GetEditorArguments();
			}
			// With neither arguments nor choices, the editor gets no options at all.
			if (GetChoices() == null)
			{
				return null;
			}
			// Both sides are boxed for object.Equals. Example: for T int with default 0,
			// default(T) is also 0, so the third option becomes 1; with default 5 it stays 5. For
			// a reference-type T, a null default also becomes 1.
			object obj = (!object.Equals(GetDefaultValue(), default(T))) ? (object)GetDefaultValue() : 1;
			// A new four-element array is built on every read, holding choices[0], choices[1], the
			// value chosen above and a string from SecureResourceLoader.DecryptString.
			return new object[4]
			{
				GetChoices()[0],
				GetChoices()[1],
				obj,
				SecureResourceLoader.DecryptString(1204)
			};
		}
	}

	string ICustomProperty.EditorType
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return GetEditorType();
		}
	}

	bool ICustomProperty.IsBindable
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return false;
		}
	}

	/// <summary>
	/// Fixed at true, independent of _isReadOnly, which only IsReadOnly reports.
	/// </summary>
	bool ICustomProperty.IsEditable
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return true;
		}
	}

	bool ICustomProperty.IsExpandable
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return false;
		}
	}

	bool ICustomProperty.IsReadOnly
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return GetIsReadOnly();
		}
	}

	string ICustomProperty.Name
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return Name;
		}
	}

	int ICustomProperty.Order
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return GetOrder();
		}
	}

	object ICustomProperty.Owner
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return GetOwner();
		}
	}

	ICustomProperty ICustomProperty.Parent
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Both the getter and the setter throw, so this property cannot be placed under a
			// parent.
			throw new NotSupportedException();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			throw new NotSupportedException();
		}
	}

	string ICustomProperty.Path
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Always throws; this property has no path.
			throw new NotSupportedException();
		}
	}

	Type ICustomProperty.Type
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Reports the generic argument, not the runtime type of the stored value. For example,
			// a string held in a CustomProperty<object> still reports object.
			return typeof(T);
		}
	}

	object ICustomProperty.Value
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			// The (T) cast throws InvalidCastException for an object of another type, and a null
			// for a value-type T fails to unbox. EqualityComparer<T>.Default uses IEquatable<T>
			// when T implements it, so equal values leave the field alone and raise no event.
			if (!EqualityComparer<T>.Default.Equals(_value, (T)value))
			{
				_value = (T)value;
				EventHandler eventHandler = this._valueChanged;
				if (eventHandler != null)
				{
					eventHandler(this, EventArgs.Empty);
				}
			}
		}
	}

	/// <summary>
	/// Custom accessors send subscriptions to the helpers below, which update _valueChanged, the
	/// same field the Value setter invokes.
	/// </summary>
	public event EventHandler ValueChanged
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			AddValueChangedHandler(value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			RemoveValueChangedHandler(value);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	private void AddValueChangedHandler(EventHandler e)
	{
		// Reads the current list, builds a combined delegate and swaps it in only if the field
		// still holds what was read. If another thread changed the field, CompareExchange returns
		// the newer list and the loop retries from it. Delegates are immutable, so each attempt
		// builds a fresh one and no lock is needed.
		EventHandler eventHandler = this._valueChanged;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			eventHandler = Interlocked.CompareExchange(ref this._valueChanged, (EventHandler)Delegate.Combine(eventHandler2, e), eventHandler2);
		}
		while ((object)eventHandler != eventHandler2);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	private void RemoveValueChangedHandler(EventHandler e)
	{
		EventHandler eventHandler = this._valueChanged;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			// Delegate.Remove drops the last matching occurrence of e. If e is not subscribed, the
			// list stays the same and the first exchange succeeds; removing the only handler
			// leaves null.
			eventHandler = Interlocked.CompareExchange(ref this._valueChanged, (EventHandler)Delegate.Remove(eventHandler2, e), eventHandler2);
		}
		while ((object)eventHandler != eventHandler2);
	}

	public event EventHandler DisplayNameChanged
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			AddDisplayNameChangedHandler(value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			RemoveDisplayNameChangedHandler(value);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	private void AddDisplayNameChangedHandler(EventHandler e)
	{
		// Same lock-free combine loop as for ValueChanged, applied to _displayNameChanged.
		EventHandler eventHandler = this._displayNameChanged;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			eventHandler = Interlocked.CompareExchange(ref this._displayNameChanged, (EventHandler)Delegate.Combine(eventHandler2, e), eventHandler2);
		}
		while ((object)eventHandler != eventHandler2);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	private void RemoveDisplayNameChangedHandler(EventHandler e)
	{
		EventHandler eventHandler = this._displayNameChanged;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			// Same lock-free remove loop, applied to _displayNameChanged; an unknown handler
			// leaves the list as it is.
			eventHandler = Interlocked.CompareExchange(ref this._displayNameChanged, (EventHandler)Delegate.Remove(eventHandler2, e), eventHandler2);
		}
		while ((object)eventHandler != eventHandler2);
	}

	public event EventHandler ReadOnlyChanged
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			AddReadOnlyChangedHandler(value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			RemoveReadOnlyChangedHandler(value);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	private void AddReadOnlyChangedHandler(EventHandler e)
	{
		// Same lock-free combine loop, applied to _readOnlyChanged, which SetIsReadOnly invokes.
		EventHandler eventHandler = this._readOnlyChanged;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			eventHandler = Interlocked.CompareExchange(ref this._readOnlyChanged, (EventHandler)Delegate.Combine(eventHandler2, e), eventHandler2);
		}
		while ((object)eventHandler != eventHandler2);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	private void RemoveReadOnlyChangedHandler(EventHandler e)
	{
		EventHandler eventHandler = this._readOnlyChanged;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			// Same lock-free remove loop, applied to _readOnlyChanged; removing the only handler
			// leaves null, so SetIsReadOnly skips the call.
			eventHandler = Interlocked.CompareExchange(ref this._readOnlyChanged, (EventHandler)Delegate.Remove(eventHandler2, e), eventHandler2);
		}
		while ((object)eventHandler != eventHandler2);
	}
}
