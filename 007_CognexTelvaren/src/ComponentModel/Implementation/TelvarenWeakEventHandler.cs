using System;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// A weak eventHandler captures a reference to a target and a handler function - but the reference is a weak reference
    /// so the eventHandler itself has no impact on the target's lifetime. This allows the eventHandler to be used in situations
    /// where the target has a longer lifetime than the eventHandler but the eventHandler needs to stay alive until the
    /// target is destroyed to properly clean itself up. The eventHandler owns a strong reference to itself - so it each have have
    /// a reference to the other and can only be destroyed when the target is destroyed or the dependent removes the eventHandler
    /// from the target.
    /// </summary>
    public class TelvarenWeakEventHandler : IDisposable
    {
        /// <summary>
        /// Delegate for a method to remove the event handler (@see
        ///  the constructor). 
        /// </summary>
        /// <param name="h"></param>
        public delegate void RemoveSyncdHandler( EventHandler h );

        /// <summary>
        /// Delegate pointer to remove the event handler from its source. 
        /// </summary>
        private RemoveSyncdHandler _remover;

        /// <summary>
        /// A weak reference to the target of the event. This allows the target to disappear at any time.
        /// </summary>
        private readonly WeakReference _target;

        /// <summary>
        /// Delegate used to invoke the method that handles the event in an unknown context outside of this class.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void StaticEventSink( object target, object sender, EventArgs e );

        /// <summary>
        /// Delegate used to invoke the method that handles the event.
        /// </summary>
        private readonly StaticEventSink _sink;

        /// <summary>
        /// Constructor accepting a target, static event sink, and remove event.
        /// </summary>
        /// <param name="target">EventHandler object instance being watched</param>
        /// <param name="staticSink">Static event_handler method to invoke when the event fires</param>
        /// <param name="remover">Method to remove the event handler</param>
        /// <returns>Weak event handler to the target</returns>
        public TelvarenWeakEventHandler( object target, StaticEventSink staticSink, RemoveSyncdHandler remover )
        {
            // Create a weak reference to the target.
            _target = new WeakReference( target, false );

            // Remember the static event handler and event remover
            _sink = staticSink;
            // The remover is expected to detach the handler from the event source; after Dispose
            // it is cleared so removal happens only once.
            _remover = remover;
        }

        /// <summary>
        /// Event handler for the event to which this weak handler is hooked up
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">EventArgs</param>
        private void OnEvent( object sender, EventArgs e )
        {
            // Retrieve the target from the weak reference.
            object target = _target.Target;

            // If the target still exists, invoke the event
            if ( target != null )
            {
                // The sink receives the target as a parameter so the handler keeps no strong
                // reference to it; a delegate capturing the target would keep it alive.
                _sink( target, sender, e );
            }
            else
            {
                // Otherwise, dispose 
                Dispose();
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Deregister this weak event handler from its target, so the target 
        /// can be garbage collected.
        /// </summary>
        public void Dispose()
        {
            // Remove ourselves as an event handler for the target
            if(_remover != null)
            {
                // Passes a new delegate for OnEvent, which matches the subscribed one by target
                // and method, so removal still succeeds.
                _remover(OnEvent);
                // Cleared so later Dispose calls, including from further events, do nothing.
                _remover = null;
            }
        }

        #endregion
    }
}
