using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Cognex.VisionPro
{
/// <summary>
/// Binds one property path on a destination object to one on a source object; each source change is
/// copied across and a failed copy is kept in UpdateException rather than thrown.
/// </summary>
[Serializable]
public class CogDataBinding : Implementation.CogSerializableChangedEventBase, IDisposable, System.Runtime.Serialization.IDeserializationCallback
{
	//
	// By VisionPro convention, fields which are not primitive value types,
	// should have a constant showing their index into the field mask (_Sf)
	//
	private const long Sf0 = 1;
	/// <summary>
	/// Change-mask bits passed to OnChanged; each one names the property whose value changed.
	/// </summary>
	public const long SfSource = 1 << 0;
	public const long SfSourcePath = 1 << 1;
	public const long SfSourceProperty = 1 << 2;
	public const long SfUpdateException = 1 << 3;
	public const long SfContainer = 1 << 4;
	public const long SfOptimizeIneffectiveChanges = 1 << 5;

	/// <summary>
	/// First free bit, so a derived class can add its own flags without clashing with these.
	/// </summary>
	protected const long SfNextSf = 1 << 6;

	/// <summary>
	/// Readonly because BindTo only ever moves the source; the destination is fixed for the
	/// binding's whole life.
	/// </summary>
	private readonly CogPropertyWatcher Destination_;

	private CogPropertyWatcher Source_;

	protected Exception UpdateException_ = null;

	// Internal reference to container for purposes of removal and disposal detection
	internal CogDataBindingsCollection Container_ = null;

	public CogDataBinding(
		object destination, string destinationPath,
		object source, string sourcePath
		) : this(destination, destinationPath, source, sourcePath, true)
	{
	}

	// Specifies to when a binding should be synchronized with current source value
	private bool SyncOnInitialize_ = true;
	/// <summary>
	/// Not serialized, so it reads false after deserialization and OnDeserialization only calls
	/// InitializeBinding when it is true.
	/// </summary>
	[NonSerialized]
	private bool mNeedsInitialize = true;

	public CogDataBinding(
		object destination, string destinationPath,
		object source, string sourcePath,
		bool syncOnInitialize
		)
	{
		// Null and empty paths are both reported as ArgumentNullException, so callers cannot tell
		// an empty path from a missing one.
		if (destination == null)
		{
			throw new ArgumentNullException("destination");
		}
		if ((destinationPath == null) || (destinationPath == ""))
		{
			throw new ArgumentNullException("destinationPath");
		}
		if (source == null)
		{
			throw new ArgumentNullException("source");
		}
		if ((sourcePath == null) || (sourcePath == ""))
		{
			throw new ArgumentNullException("sourcePath");
		}

		Destination_ = new CogPropertyWatcher(destination, destinationPath);

		Source_ = new CogPropertyWatcher(source, sourcePath);

		SyncOnInitialize_ = syncOnInitialize;

		// Watchers must exist before this call, since it subscribes to their subjects and may read
		// the source at once.
		InitializeBinding();
	}

	// Setup common to both constructor paths
	private void InitializeBinding()
	{
		// Guards against hooking Disposed and Changed twice, which would run each update twice.
		if (mNeedsInitialize)
		{
			ConnectDisposedEvent(Destination_.Subject);
			ConnectDisposedEvent(Source_.Subject);
			Source_.Changed += new CogChangedEventHandler(Source_Changed);

			if (SyncOnInitialize_)
			{
				// With syncOnInitialize false the destination keeps its current value until the
				// source next changes.
				UpdateValue();
			}

			// Now that it's initialized, we never have to initialize it again.
			mNeedsInitialize = false;
		}
	}

	/// <summary>
	/// Watchers and flags come back through the base serialization; event hookup waits for
	/// OnDeserialization.
	/// </summary>
	protected CogDataBinding(
		System.Runtime.Serialization.SerializationInfo info,
		System.Runtime.Serialization.StreamingContext context
		)
		: base(info, context)
	{
	}

	/// <summary>
	/// Disposal can arrive from either subject's Disposed event, so this runs from both paths.
	/// </summary>
	public void Dispose()
	{
		// Give container a chance to remove itself from container
		// and also remove any unnecessary references to it
		if (Container_ != null)
		{
			// Remove goes before the null so the container can still find this binding.
			Container_.Remove(this);
			Container_ = null;
		}

		// It doesn't seem to be helpful to unhook the changed event here because
		// 1) since we disposed of the watcher, it will never be reconnected
		// 2) the Destination_ ought to be disposed in a moment, and it will prevent
		// its own memory leak.

		// Watchers are not publicly disposable but we need to dispose of them as
		// one way of breaking a cyclic reference... if this binding is being directly
		// disposed rather than indirectly disposed from above we need to break the
		// reference. This check is mildly paranoid.
		//
		if (!Destination_.IsDisposed)
		{
			// Unhooks before disposing so a later Disposed from that subject does not call back
			// into this binding.
			DisconnectDisposedEvent(Destination_.Subject);
			Destination_.Dispose();
		}
		if (!Source_.IsDisposed)
		{
			DisconnectDisposedEvent(Source_.Subject);
			Source_.Dispose();
		}
	}

	// This gets invoked when the Destination_ or Source is disposed, and
	// it cascades the disposal to everything.
	//
	private void SourceOrDestination_Disposed(object sender, EventArgs e)
	{
		Dispose();
	}

	/// <summary>
	/// Only IComponent subjects raise Disposed; other subjects never trigger cascading disposal.
	/// </summary>
	private void ConnectDisposedEvent(object obj)
	{
		if (obj is System.ComponentModel.IComponent)
		{
			((System.ComponentModel.IComponent)obj).Disposed +=
				new System.EventHandler(SourceOrDestination_Disposed);
		}
	}
	private void DisconnectDisposedEvent(object obj)
	{
		if (obj is System.ComponentModel.IComponent)
		{
			((System.ComponentModel.IComponent)obj).Disposed -=
				new System.EventHandler(SourceOrDestination_Disposed);
		}
	}

	public object Destination
	{
		get
		{
			return Destination_.Subject;
		}
	}
	public string DestinationPath
	{
		get
		{
			return Destination_.Path;
		}
	}
	public System.ComponentModel.PropertyDescriptor DestinationProperty
	{
		get
		{
			return Destination_.PropertyDescriptor;
		}
	}

	public object Source
	{
		get
		{
			return Source_.Subject;
		}
	}
	public string SourcePath
	{
		get
		{
			return Source_.Path;
		}
	}
	public System.ComponentModel.PropertyDescriptor SourceProperty
	{
		get
		{
			return Source_.PropertyDescriptor;
		}
	}

	public Exception UpdateException
	{
		get
		{
			return UpdateException_;
		}
	}

	public CogDataBindingsCollection Container
	{
		get { return Container_; }
	}

	/// <summary>
	/// This is a flag that describes whether the data binding should use additional
	/// heuristics to determine whether an update is possible.
	/// </summary>
	/// <remarks>
	/// <para>The flag is passed on to the watchers of both the source and the destination.
	/// </para><para>
	/// This is useful to suppress events where no change has actually occurred.  Eliminating
	/// these events avoids unnecessary work, such as run event and flow evaluations.
	/// </para><para>
	/// This flag should only set to true if both the source and the destination values
	/// allow equality.  If a source is writable and the destination isn't, then it may look
	/// as if the destination's value hasn't changed even though we think that we should be
	/// able to write to it.
	/// </para>
	/// </remarks>
	public bool OptimizeIneffectiveChanges
	{
		// Reads the destination only; the setter keeps the source and destination in step, so
		// either one holds the value.
		get { return Destination_.OptimizeIneffectiveChanges; }
		set
		{
			Source_.OptimizeIneffectiveChanges = value;
			Destination_.OptimizeIneffectiveChanges = value;
			OnChanged(SfOptimizeIneffectiveChanges);
		}
	}

	/// <summary>
	/// Moves the Disposed hook to the new source. It does not copy the value at once; the next
	/// source change or RefreshBinding does.
	/// </summary>
	public void BindTo(object source, string sourcePath)
	{
		DisconnectDisposedEvent(Source_.Subject);
		Source_.Attach(source, sourcePath);
		ConnectDisposedEvent(source);
		OnChanged(SfSource | SfSourcePath | SfSourceProperty);
	}

	public object GetSourceValue()
	{
		return Source_.Value;
	}

	// Forcefully refresh a binding
	public void RefreshBinding()
	{
		UpdateValue();
	}

	/// <summary>
	/// Every failure is caught and stored, so neither the constructor nor a source change event
	/// ever throws from here.
	/// </summary>
	private void UpdateValue()
	{ // Hot, Called from constructor
		// Suspend change events because we'll send it after we figure out
		// if there was an update error.
		SuspendChangedEvent();
		// Change events stay suspended inside, so at most one combined Changed event goes out when
		// ResumeAndRaiseChangedEvent runs.
		try
		{
			//
			// Update the update exception only when it changes
			//
			if (UpdateException_ != null)
			{
				// Force a change, in case we wind up never changing it below.
				UpdateException_ = null;
				// Clears a stale error first, so a copy that now succeeds still reports that the
				// error went away.
				OnChanged(SfUpdateException);
			}

			object value;

			try
			{
				value = Source_.Value;
			}
			catch (Exception ex)
			{
				UpdateException_ = ex;
				OnChanged(SfUpdateException);
				// If the source cannot be read, the destination is left alone; the finally block
				// still resumes events.
				return;
			}

			try
			{
				Destination_.Value = value;
			}
			catch (Exception ex)
			{
				UpdateException_ = ex;
				OnChanged(SfUpdateException);
			}
		}
		finally
		{
			ResumeAndRaiseChangedEvent();
		}
	}

	private void Source_Changed(object sender, CogChangedEventArgs e)
	{ // Hot
		// Only changes carrying state flag bit 8 trigger a copy; every other source change is
		// ignored.
		if ((e.StateFlags & 8L) != 0)
		{
			UpdateValue();
		}
	}

	/// <summary>
	/// Walks the base types up to object, because private fields of a base type are not returned
	/// for the derived type.
	/// </summary>
	private static void GetFields(Type type, ArrayList fieldsCollection)
	{

		FieldInfo[] fields = type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance);

		foreach (FieldInfo field in fields)
		{
			// Contains is a linear search, so the walk costs about the square of the field count.
			if (!fieldsCollection.Contains(field))
			{
				fieldsCollection.Add(field);
			}
		}

		if (type != typeof(object))
		{
			GetFields(type.BaseType, fieldsCollection);
		}
	}

	/// <summary>
	/// Uses reflection to find the single CogChangedEventImpl field, then returns the Target of
	/// each handler on its private Changed delegate. The result is empty when there are no
	/// handlers.
	/// </summary>
	private static object[] FindChangedEventClients(ICogChangedEvent changedEventObj)
	{

		//Get all the private fields of the class
		ArrayList arrayFields = new ArrayList();
		GetFields(changedEventObj.GetType(), arrayFields);

		ArrayList arrayCorrectInternalChangedEventTypeFields = new ArrayList();

		// Getting only the fields of the CogChangedEventImpl type
		foreach (FieldInfo f in arrayFields)
		{
			if (f.FieldType == typeof(Cognex.VisionPro.Implementation.CogChangedEventImpl))
			{
				arrayCorrectInternalChangedEventTypeFields.Add(f);

			}
		}
		//A class can't have more than one CogChangedEventImpl member distinct for the CogChangedEventBase
		//which contains the actual ChangedEvent
		System.Diagnostics.Debug.Assert ( arrayCorrectInternalChangedEventTypeFields.Count == 1 );

		// Get the CogChangedImpl object
		Cognex.VisionPro.Implementation.CogChangedEventImpl changedEventImplObj = (Cognex.VisionPro.Implementation.CogChangedEventImpl)(arrayCorrectInternalChangedEventTypeFields[0] as FieldInfo).GetValue(changedEventObj);

		// Find the Changed field
		FieldInfo changed = typeof(Cognex.VisionPro.Implementation.CogChangedEventImpl).GetField("Changed", BindingFlags.NonPublic | BindingFlags.Instance);

		// Retrieve the Changed field object
		MulticastDelegate changedMulDelegate = (MulticastDelegate)changed.GetValue(changedEventImplObj);

		ArrayList changedTargetValues = new ArrayList();
		if (changedMulDelegate != null)
		{
			// Use the Changed object to retrieve the encapsulated delegates as objects in the array
			// found next
			foreach (Delegate c in changedMulDelegate.GetInvocationList())
			{
				// Find out which event handler was invoked for the Changed object
				changedTargetValues.Add(c.Target);
			}

		}

		//Returns the clients of the Changed event
		return changedTargetValues.ToArray();

	}

	/// <summary>
	/// Follows chains of watchers that each have exactly one client, down to the first object that
	/// is not a watcher. It returns null when any step has zero or several clients.
	/// </summary>
	private static object FindPropertyWatcherClient(CogPropertyWatcher watcher)
	{

		object[] watcherClients = FindChangedEventClients(watcher);
		if (watcherClients.Length == 1)
		{
			if (watcherClients[0] is CogPropertyWatcher)
			{
				return FindPropertyWatcherClient(watcherClients[0] as CogPropertyWatcher);
			}
			else
			{
				return watcherClients[0];
			}
		}
		return null;
	}

	/// <summary>
	/// Finds bindings whose source is sourceObject by following this chain: weak Changed handler,
	/// then PropertyDescriptor, then its handlers for this object, then the owning watcher. It
	/// returns an empty array for objects that are not ICogChangedEvent.
	/// </summary>
	public static CogDataBinding[] FindDataBindings(object sourceObject)
	{

		if (sourceObject == null)
		{
			throw new ArgumentNullException("sourceObject");
		}

		if ((sourceObject is ICogChangedEvent) == false)
		{
			// If it's not derived from ICogChangedEvent then it can't have DataBindings
			return new CogDataBinding[0];
		}

		ArrayList arrayDataBinds = new ArrayList();

		//
		// Find all the DataBindings
		//

		// Find all the ChangedEventClients
		object[] arrayChangedEventClients = FindChangedEventClients(sourceObject as ICogChangedEvent);
		foreach (object obj in arrayChangedEventClients)
		{

			object target = null;
			//Get the PropertyWatcher object (since their Changed event is the common event we are using for DataBindings)
			if (obj is Cognex.VisionPro.Implementation.Internal.CogWeakChangedEventDelegate)
			{
				Cognex.VisionPro.Implementation.Internal.CogWeakChangedEventDelegate c = (Cognex.VisionPro.Implementation.Internal.CogWeakChangedEventDelegate)obj;
				target = c.Target;
				// Dead weak references are skipped so collected descriptors are not inspected.
				if (c.IsAlive == false)
				{
					target = null;
				}
			}

			// Only the client targets of type PropertyDescriptors could be CogDataBinding "pointing" ones
			if (target is System.ComponentModel.PropertyDescriptor)
			{
				// Reads the framework-private valueChangedHandlers table, keyed by component, to
				// find who listens to this object's property.
				FieldInfo listOfPropertyDescriptorsFieldInfo = typeof(System.ComponentModel.PropertyDescriptor).GetField("valueChangedHandlers", BindingFlags.NonPublic | BindingFlags.Instance);

				//Get the listOfPropertyDescriptors Hashtable instance
				Hashtable listOfPropertyDescriptorsFieldObj = listOfPropertyDescriptorsFieldInfo.GetValue(target) as Hashtable;

				//Get the sourceObject list of PropertyDescriptor delegate.
				MulticastDelegate multicastDelegatePD = (MulticastDelegate)listOfPropertyDescriptorsFieldObj[sourceObject];

				// Iterate through the multicast delegates
				foreach (Delegate d in multicastDelegatePD.GetInvocationList())
				{
					// Check if the target object is a CogPropertyWatcher object and find to the owner
					if (d.Target is CogPropertyWatcher)
					{
						//If it is, the binding will have set it since it's the sole source of it
						object dataBindingObj = FindPropertyWatcherClient(d.Target as CogPropertyWatcher);

						if (dataBindingObj is CogDataBinding)
						{
							arrayDataBinds.Add(dataBindingObj);
						}
					}
				}
			}
		}

		return  (CogDataBinding[])(arrayDataBinds.ToArray(typeof(CogDataBinding)));
	}

	// Besides assignable types, CogImage destinations also match ICogImage implementations.
	public static ArrayList GetCompatibleOutputs(
		Type destinationType, object source
		)
	{
		ArrayList list = new ArrayList();
		// The empty prefix gives top-level names such as "A"; nested properties come out as "A.B".
		AddCompatibleOutputs(list, "", destinationType, source.GetType(), source, new Stack());
		return list;
	}

	public static ArrayList GetCompatibleOutputs(
		Type destinationType, Type sourceType
		)
	{
		ArrayList list = new ArrayList();
		AddCompatibleOutputs(list, "", destinationType, sourceType, null, new Stack());
		return list;
	}

	/// <summary>
	/// Depth-first search for properties assignable to destinationType. typeStack holds the types
	/// on the current path, so a type that contains itself is not searched again.
	/// </summary>
	private static void AddCompatibleOutputs(
		ArrayList list, string pathPrefix,
		Type destinationType, Type sourceType,
		object source,
		Stack typeStack
		)
	{ // Called recursively from GetCompatibleOutputs.
		System.ComponentModel.PropertyDescriptorCollection properties;

		if (source != null)
		{
			properties = System.ComponentModel.TypeDescriptor.GetProperties(source);
		}
		else
		{
			properties = System.ComponentModel.TypeDescriptor.GetProperties(sourceType);
		}

		// Popped after the loop, so only types on the current path are skipped.
		typeStack.Push(sourceType);

		foreach (System.ComponentModel.PropertyDescriptor property in properties)
		{
			if (property.DesignTimeOnly == false)
			{
				// If we know the live PTF object, we want to look at the actual type of
				// the property, which might be more derice than the declared type, since
				// things like IUnknown will return declared types that are interfaces instead
				// of the actual object type.  It's not assured, however, that we have a live
				// object.
				object value = null;

				// Without a live object only declared types are used, so the type-based overload
				// can miss matches that the instance-based overload finds.
				if (source != null)
				{
					try
					{
						value = property.GetValue(source);
						// RelativeTransforms will blow up until they are executed,
						// so ignore exceptions.
					}
					catch
					{
					}
				}

				Type propertyType;

				if (value != null)
				{
					propertyType = value.GetType();
				}
				else
				{
					propertyType = property.PropertyType;
				}

				// If the property is of the correct type, add it to the list.
				if ( destinationType.IsAssignableFrom(propertyType) ||
					 ( destinationType.Name.StartsWith("CogImage") &&
					 propertyType.Name.StartsWith("ICogImage") ) )
				{
					list.Add(pathPrefix + property.Name);
				}

				if (propertyType.IsInterface || propertyType.IsClass)
				{
					if (! typeStack.Contains(propertyType))
					{
						// Search down into object properties for the requested type
						AddCompatibleOutputs(
							list, pathPrefix + property.Name + ".",
							destinationType, propertyType, value, typeStack);
					}
				}
			}
		}

		typeStack.Pop();
	}

	#region IDeserializationCallback Members

	/// <summary>
	/// Watchers rebuild their own links first, because InitializeBinding reads their Subject and
	/// Value.
	/// </summary>
	public void OnDeserialization(object sender)
	{
		// Serialization never occurs asynchronously, so we don't need to
		// raise the recursion flagge.
		((System.Runtime.Serialization.IDeserializationCallback)Destination_).OnDeserialization(sender);
		((System.Runtime.Serialization.IDeserializationCallback)Source_).OnDeserialization(sender);

		if (mNeedsInitialize)
		{
			InitializeBinding();
			// We need to eliminate this since the initialization may have been generated
			// as part of a deserialization persist.
			HasChanged = false;
		}
	}

	#endregion

}

/// <summary>
/// Event data for a dictionary insert: the key and the value it gets.
/// </summary>
public class CogDictionaryInsertEventArgs : EventArgs
{
	public readonly object Key;
	public readonly object Value;

	public CogDictionaryInsertEventArgs(object key, object value)
	{
		Key = key;
		Value = value;
	}
}

/// <summary>
/// Same fields as an insert; the event is a separate type so handlers can tell a removal from an
/// insert.
/// </summary>
public class CogDictionaryRemoveEventArgs : CogDictionaryInsertEventArgs
{
	// two-tuple not presented to keep from (sharing cookies and hence) 
	// trying to cancel a remove.
	public CogDictionaryRemoveEventArgs(object key, object value)
		: base(key, value)
	{}
}

public class CogDictionaryReplaceEventArgs : EventArgs
{
	public readonly object Key;
	public readonly object OldValue;
	public readonly object NewValue;

	public CogDictionaryReplaceEventArgs(object key, object oldValue, object newValue)
	{
		Key = key;
		OldValue = oldValue;
		NewValue = newValue;
	}
}

[
Serializable,
System.ComponentModel.Design.Serialization.DesignerSerializer(typeof(Implementation.Internal.CogDictionaryCodeDomSerializer), typeof(System.ComponentModel.Design.Serialization.CodeDomSerializer))
]
public class CogDictionary : Implementation.CogSerializableDictionaryBase
{
	//
	// Constructors
	//
	public CogDictionary()
	{
	}

	public CogDictionary(CogDictionary other)
		: base(other)
	{
	}

	//
	// Constructor required for Deserialization
	//
	public CogDictionary(
		System.Runtime.Serialization.SerializationInfo info,
		System.Runtime.Serialization.StreamingContext context
		)
		: base(info, context)
	{ }

	//
	// Property changed event marshalling
	//
	protected override object Clone()
	{
		return (new CogDictionary(this));
	}

	public void Add(object key, object value)
	{
		Dictionary.Add(key, value);
	}

	/// <summary>
	/// Keys and values are paired in order. A duplicate key throws partway through and leaves the
	/// earlier pairs added.
	/// </summary>
	public void AddRange(ICollection keys, ICollection values)
	{
		if ((keys == null) || (values == null))
		{
			throw new ArgumentNullException(((keys == null) ? "keys" : "values"));
		}

		if (keys.Count != values.Count)
		{
			throw new ArgumentException("Number of keys not equal to number of values");
		}

		IEnumerator keyEnumerator = keys.GetEnumerator();
		IEnumerator valueEnumerator = values.GetEnumerator();

		while (keyEnumerator.MoveNext() && valueEnumerator.MoveNext())
		{
			Add(keyEnumerator.Current, valueEnumerator.Current);
		}
	}

	public object this[object key]
	{
		get
		{
			return Dictionary[key];
		}
		set
		{
			Dictionary[key] = value;
		}
	}
}
}
