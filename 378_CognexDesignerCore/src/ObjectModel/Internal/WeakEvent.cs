using ForwarderDelegate = Cognex.Designer.Core.Internal.WeakEventForwarderProvider.ForwarderDelegate;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
	/// <summary>
	/// This is a wrapper-class for dealing with events without holding a reference to registered delegates.
	/// When using WeakEvent, you don't have to unregister event handlers to avoid memory leaks.
	/// <see href="https://www.codeproject.com/Articles/103762/WeakEvent-Pattern-for-Proper-Event-Handling"/>
	/// </summary>
	/// <typeparam name="T"> The Type of the event delegate</typeparam>
	public sealed partial class WeakEvent<T> where T : class
	{
		/// <summary>
		/// This is the primary support class for the WeakEvent
		/// </summary>
		private partial class WeakEventForwarderProvider : IEquatable<WeakEventForwarderProvider>
		{
			/// <summary>
			/// This is the IL-code wrapper that should be used for each invocation
			/// </summary>
			private readonly ForwarderDelegate _forwarder;

			/// <summary>
			/// This is the MethodInfo for the actual method to be invoked.
			/// </summary>
			private readonly MethodInfo _targetMethodInfo;

			/// <summary>
			/// This is a Weak Reference for the Instance to which the method belongs to.
			/// This is not set if the method is static.
			/// </summary>
			private readonly WeakReference _targetReference;

			/// <summary>
			/// This contains the hashcode value that is computed when constructing
			/// </summary>
			private readonly int _hashCode;

			/// <summary>
			/// This determines whether the 'reference' is still reachable
			/// </summary>
			public bool IsReachable
			{
				// A static method has no target reference, so its provider counts as reachable for
				// as long as it is registered.
				[MethodImpl(MethodImplOptions.NoInlining)]
				get => _targetReference == null || _targetReference.IsAlive;
			}

			/// <summary>
			/// This returns the hashCode for this instance
			/// </summary>
			/// <returns> hashcode</returns>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override int GetHashCode()
			{
				return _hashCode;
			}

			/// <summary>
			/// This invokes a handler for this event.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool Invoke(object sender, EventArgs e)
			{
				// The forwarder gets the weak reference, not the target, so no strong reference to
				// the subscriber is held between raises; a true result is treated by Raise as a
				// dead target.
				return _forwarder(_targetReference, sender, e);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool Matches(Delegate other)
			{
				// A provider matches a delegate only when both the method and the target instance
				// agree.
				if (_targetMethodInfo != other.Method)
				{
					return false;
				}

				if (_targetReference == null)
				{
					return other.Target == null;
				}

				// The target is read once into a local so it cannot be collected between the null
				// check and the comparison.
				var t = _targetReference.Target;
				if (t == null)
				{
					// A collected target matches nothing, so a dead provider is removed by the
					// reachability test in Remove rather than by a match.
					return false;
				}

				return ReferenceEquals(t, other.Target);
			}        // end of method Matches

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool Equals(WeakEventForwarderProvider other)
			{
				// Equality compares forwarders by reference and targets by identity; it never
				// looks at the method info, so two handlers count as equal only if they share the
				// same forwarder instance.
				if (!ReferenceEquals(_forwarder, other._forwarder))
				{
					return false;
				}

				if (_targetReference == null)
				{
					return other._targetReference == null;
				}

				if (other._targetReference == null)
				{
					return false;
				}

				// Two providers whose targets have both been collected compare equal here, since
				// both Target reads return null.
				return ReferenceEquals(_targetReference.Target, other._targetReference.Target);
			}   // end of method Equals
		}       // end of class WeakEventForwarderProvider (nested)

		/// <summary>
		/// This ConcurrentDictionary is used as the container for holding all registered WeakEventForwarderProvider
		/// </summary>
		private readonly ConcurrentDictionary<WeakEventForwarderProvider, object> _handlers;

		/// <summary>
		/// This indicates whether this WeakEvent could get dirty because of one of its event handler is no longer reachable
		/// </summary>
		private bool _isDirty;

		/// <summary>
		/// Static Constructor
		/// </summary>
		/// <exception cref="ArgumentException"></exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static WeakEvent()
		{
			// Every check in this static constructor runs once per closed type T; a failure
			// surfaces as a TypeInitializationException the first time the type is used.
			if (!typeof(T).IsSubclassOf(typeof(Delegate)))
			{
				throw new ArgumentException(@"The generic type must be a subclass of type 'Delegate'.");
			}

			var method = typeof(T).GetMethod(@"Invoke");
			if (method == null)
			{
				throw new ArgumentException(@"The event delegate must have two event parameters.");
			}

			if (method.GetParameters().Length != 2)
			{
				throw new ArgumentException(@"The event delegate must have two event parameters.");
			}

			var p1 = method.GetParameters()[0];
			if (p1.ParameterType != typeof(object))
			{
				throw new ArgumentException(@"The first parameter of the event delegate must be of type 'Object'.");
			}

			var p2 = method.GetParameters()[1];
			// The second parameter may be any EventArgs subtype, so handlers such as
			// EventHandler<TEventArgs> are accepted.
			if (!typeof(EventArgs).IsAssignableFrom(p2.ParameterType))
			{
				throw new ArgumentException(@"The second parameter of the event delegate must be of type 'EventArg' or inherit from it.");
			}

			if (method.ReturnType != typeof(void))
			{
				throw new ArgumentException(@"The event delegate must have a void return type.");
			}
		} // end of Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WeakEvent()
		{
			_handlers = new ConcurrentDictionary<WeakEventForwarderProvider, object>();
		} // end of Constructor

		/// <summary>
		/// This adds a specific event handler to this event.
		/// </summary>
		/// <param name="eh"> the event handler to add</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(T eh)
		{
			if (eh == null)
			{
				return;
			}

			// The dirty flag is only cleared in HandleDirtyTimerTick, so while it is set every Add
			// pays for a full scan of the handlers.
			if (_isDirty)
			{
				CleanupDeadReferences();
			}

			Delegate dEventHandler = (Delegate)(object)eh;

			var provider = new WeakEventForwarderProvider(dEventHandler);
			// TryAdd keeps the first of two equal providers, so adding the same handler to the
			// same target twice leaves one registration and it fires once per raise.
			_handlers.TryAdd(provider, null);
		} // end of method Add

		/// <summary>
		/// This removes a specific eventForwarder
		/// </summary>
		/// <param name="eh"> the event handler to remove</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Remove(T eh)
		{
			if (eh == null)
			{
				return;
			}

			// Remove also drops every unreachable provider it passes, not just the one matching
			// eh.
			var toRemove = _handlers.Keys.Where(e => !e.IsReachable || e.Matches((Delegate)(object)eh));
			foreach (var wh in toRemove)
			{
				_handlers.TryRemove(wh, out var _);
			}
		} // end of method Remove

		/// <summary>
		/// This raises the event in a threadsave way.
		/// </summary>
		/// <param name="sender"> the object that raises the event</param>
		/// <param name="e"> the event arguments collected for the event</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Raise(object sender, EventArgs e)
		{
			// Call every subscribed delegate
			bool RaiseNecessaryDead = false;
			// A snapshot is taken so handlers added or removed during a raise do not affect this
			// pass.
			WeakEventForwarderProvider[] arr = _handlers.Keys.ToArray();
			for (int i = 0; i < arr.Length; i++)
			{
				WeakEventForwarderProvider provider = arr[i];

				if (provider.Invoke(sender, e))	//return value is not ReachAble
				{
					RaiseNecessaryDead = true;
				}
			}

			// Cleanup runs after all handlers have been invoked, so the snapshot is never modified
			// while it is being iterated.
			if(RaiseNecessaryDead)
			{
				CleanupDeadReferences();
			}
		} // end of method Raise

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleDirtyTimerTick(object sender, EventArgs e)
		{
			_isDirty = false;
			CleanupDeadReferences();
		} // end of method HandleDirtyTimerTick

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CleanupDeadReferences()
		{
			// Removal by key is done while enumerating the Keys snapshot, which the concurrent
			// dictionary allows.
			foreach (var provider in _handlers.Keys.Where(provider => !provider.IsReachable))
			{
				_handlers.TryRemove(provider, out var _);
			}
		} // end of method CleanupDeadReferences

	} // end of class WeakEvent<T>
}
