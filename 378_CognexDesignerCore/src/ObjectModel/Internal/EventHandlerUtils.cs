namespace Cognex.Designer.Core.ObjectModel.Internal
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using Cognex.Designer.Core.ObjectModel;

    public static class EventHandlerUtils
    {
        /// <summary>
        /// The returned delegate is the one to subscribe; it forwards to eventHandler without
        /// keeping its target alive.
        /// </summary>
        public static EventHandler<E> MakeWeakEvent<E>(this EventHandler<E> eventHandler, UnregisterCallback<E> unregister) where E : EventArgs
        {
            // The callback is required here, although AddWeakHookUp itself would accept a null
            // one.
            if (unregister == null)
                throw new ArgumentNullException("unregister", "cannot be null");

            IWeakEventHandler<E> result = eventHandler.AddWeakHookUp(unregister);
            return result.Handler;
        }

        /// <summary>
        /// The named event on removeEventTarget is used for unsubscribing instead of a callback.
        /// </summary>
        public static EventHandler<E> MakeWeakEvent<E>(this EventHandler<E> eventHandler, object removeEventTarget, string removeEventName) where E : EventArgs
        {
            if (removeEventTarget == null)
                throw new ArgumentNullException("removeEventTarget", "cannot be null");
            // Checked up front so a misspelled event name fails at subscribe time rather than
            // later.
            ValidateEventNames(removeEventTarget, removeEventName);

            IWeakEventHandler<E> result = eventHandler.AddWeakHookUp(removeEventTarget, removeEventName);
            return result.Handler;
        }

        public static PropertyChangedEventHandler MakeWeakEvent(this PropertyChangedEventHandler eventHandler, UnregisterProprtyChangedCallback unregister)
        {
            if (unregister == null)
                throw new ArgumentNullException("unregister", "cannot be null");

            IGeneralWeakEventHandler<PropertyChangedEventHandler> result = eventHandler.AddWeakHookUp(unregister);
            return result.Handler;
        }

        public static PropertyChangedEventHandler MakeWeakEvent(this PropertyChangedEventHandler eventHandler, object removeEventTarget, string removeEventName)
        {
            if (removeEventTarget == null)
                throw new ArgumentNullException("removeEventTarget", "cannot be null");
            ValidateEventNames(removeEventTarget, removeEventName);

            IGeneralWeakEventHandler<PropertyChangedEventHandler> result = eventHandler.AddWeakHookUp(removeEventTarget, removeEventName);
            return result.Handler;
        }
        
        
        public static EventHandler MakeWeakEvent(this EventHandler eventHandler, UnregisterCallback unregister)
        {
            if (unregister == null)
                throw new ArgumentNullException("unregister", "cannot be null");

            IWeakEventHandler result = eventHandler.AddWeakHookUp(unregister);
            return result.Handler;
        }

        public static EventHandler MakeWeakEvent(this EventHandler eventHandler, object removeEventTarget, string removeEventName)
        {
            if (removeEventTarget == null)
                throw new ArgumentNullException("removeEventTarget", "cannot be null");
            ValidateEventNames(removeEventTarget, removeEventName);

            IWeakEventHandler result = eventHandler.AddWeakHookUp(removeEventTarget, removeEventName);
            return result.Handler;
        }

        /// <summary>
        /// Adds a weak hook up between an event handler and its implementing object.
        /// The weak event handler holds weak reference on the implementing objectts, including in the 
        /// event handler delegate itself. The rest of the information is held in memory.
        /// </summary>
        /// <typeparam name="E">The type of the event arguments class.</typeparam>
        /// <param name="eventHandler">The event handler to hookup.</param>
        /// <param name="constructorParams">Parameter to be passed to the weak event class constructor.</param>
        /// <returns>A <see cref="IWeakEventHandler{E}"/> that hold the configured weak hook up information.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IWeakEventHandler<E> AddWeakHookUp<E>(this EventHandler<E> eventHandler, params object[] constructorParams) 
            where E : EventArgs
        {
            if (eventHandler == null)
                throw new ArgumentException("eventHandler");

            // A static method or a null target has no instance to hold weakly, so only instance
            // handlers are accepted.
            if (eventHandler.Method.IsStatic || eventHandler.Target == null)
                throw new ArgumentException("Only instance methods are supported.", "eventHandler");

            // The wrapper type is closed over the handler's declaring type, so each subscriber
            // class gets its own generic instantiation; a handler declared in a base class uses
            // the base type.
            Type weakHandlerType = typeof(WeakEventHandler<,>).MakeGenericType(eventHandler.Method.DeclaringType, typeof(E));

            // A single null argument means the caller passed no unregister callback; it is turned
            // into an explicit null typed as UnregisterCallback<E> so constructor lookup can still
            // match.
            var unregisterIsNull = constructorParams.Length == 1 && constructorParams[0] == null;
            // Argument types come from the runtime types of the values, so a callback or target
            // whose runtime type differs from the constructor's declared parameter type makes
            // GetConstructor return null.
            var paramsTypes = !unregisterIsNull ? constructorParams.Select(a => a.GetType()).ToList() : new List<Type>();
            var paramsValues = !unregisterIsNull ? constructorParams.ToList() : new List<object>();
            // With no extra arguments at all, the null callback is added so the two-argument
            // constructor is always the one chosen.
            if (paramsTypes.Count == 0)
            {
                paramsTypes.Add(typeof(UnregisterCallback<E>));
                paramsValues.Add(null);
            }

            // The search signature is the handler type followed by the extra argument types, in
            // the same order as the values passed to Invoke below.
            var ctor = weakHandlerType.GetConstructor(new[] { typeof(EventHandler<E>) }.Concat(paramsTypes).ToArray());

            IWeakEventHandler<E> weakEventHandler = (IWeakEventHandler<E>) ctor.Invoke(new object [] { eventHandler }.Concat(paramsValues).ToArray());
            
            return weakEventHandler;
        }

        /// <summary>
        /// Adds a weak hook up between an property changed event handler and its implementing object.
        /// The weak event handler holds weak reference on the implementing objectts, including in the 
        /// event handler delegate itself. The rest of the information is held in memory.
        /// </summary>
        /// <param name="eventHandler">The event handler to hookup.</param>
        /// <param name="constructorParams">Parameter to be passed to the weak event class constructor.</param>
        /// <returns>A <see cref="IWeakEventHandler{E}"/> that hold the configured weak hook up information.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IGeneralWeakEventHandler<PropertyChangedEventHandler> AddWeakHookUp(this PropertyChangedEventHandler eventHandler, params object[] constructorParams)
        {
            if (eventHandler == null)
                throw new ArgumentException("eventHandler");

            if (eventHandler.Method.IsStatic || eventHandler.Target == null)
                throw new ArgumentException("Only instance methods are supported.", "eventHandler");

            // Only the declaring type is a type argument here, because the event-args type is
            // fixed by PropertyChangedEventHandler.
            Type weakHandlerType = typeof(WeakPropertyChangedEventHandler<>).MakeGenericType(eventHandler.Method.DeclaringType);

            // Same null-callback handling as the generic overload, using
            // UnregisterProprtyChangedCallback as the placeholder type.
            var unregisterIsNull = constructorParams.Length == 1 && constructorParams[0] == null;
            var paramsTypes = !unregisterIsNull ? constructorParams.Select(a => a.GetType()).ToList() : new List<Type>();
            var paramsValues = !unregisterIsNull ? constructorParams.ToList() : new List<object>();
            if (paramsTypes.Count == 0)
            {
                paramsTypes.Add(typeof(UnregisterProprtyChangedCallback));
                paramsValues.Add(null);
            }

            var ctor = weakHandlerType.GetConstructor(new[] { typeof(PropertyChangedEventHandler) }.Concat(paramsTypes).ToArray());

            IGeneralWeakEventHandler<PropertyChangedEventHandler> weakEventHandler = (IGeneralWeakEventHandler<PropertyChangedEventHandler>)ctor.Invoke(new object[] { eventHandler }.Concat(paramsValues).ToArray());

            return weakEventHandler;
        }


        /// <summary>
        /// Adds a weak hook up between an event handler and its implementing object.
        /// The weak event handler holds weak reference on the implementing objectts, including in the 
        /// event handler delegate itself. The rest of the information is held in memory.
        /// </summary>
        /// <param name="eventHandler">The event handler to hookup.</param>
        /// <param name="constructorParams">Parameter to be passed to the weak event class constructor.</param>
        /// <returns>A <see cref="IWeakEventHandler{E}"/> that hold the configured weak hook up information.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IWeakEventHandler AddWeakHookUp(this EventHandler eventHandler, params object[] constructorParams)
        {
            if (eventHandler == null)
                throw new ArgumentException("eventHandler");

            if (eventHandler.Method.IsStatic || eventHandler.Target == null)
                throw new ArgumentException("Only instance methods are supported.", "eventHandler");

            Type weakHandlerType = typeof(WeakEventHandler<>).MakeGenericType(eventHandler.Method.DeclaringType);

            // Same null-callback handling, with the non-generic UnregisterCallback as the
            // placeholder type.
            var unregisterIsNull = constructorParams.Length == 1 && constructorParams[0] == null;
            var paramsTypes = !unregisterIsNull ? constructorParams.Select(a => a.GetType()).ToList() : new List<Type>();
            var paramsValues = !unregisterIsNull ? constructorParams.ToList() : new List<object>();
            if (paramsTypes.Count == 0)
            {
                paramsTypes.Add(typeof(UnregisterCallback));
                paramsValues.Add(null);
            }

            var ctor = weakHandlerType.GetConstructor(new[] { typeof(EventHandler) }.Concat(paramsTypes).ToArray());

            IWeakEventHandler weakEventHandler = (IWeakEventHandler)ctor.Invoke(new object[] { eventHandler }.Concat(paramsValues).ToArray());
            return weakEventHandler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ValidateEventNames(object target, string eventName)
        {
            // Only public events on the runtime type are found, so an explicitly implemented or
            // non-public event is rejected.
            EventInfo targetEvent = target.GetType().GetEvent(eventName);
            if (targetEvent == null)
                throw new ArgumentException(
                    string.Format("Cannot find {0}.", eventName), "targetEventName");
        }
    }
}
