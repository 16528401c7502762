namespace Cognex.Telvaren.ComponentModel.Implementation
{
    using System;

    /// <summary>
    /// Class used to create weak connections between one object an another,
    /// such that there is no requirement that the target of the event delete
    /// is explicit.
    /// 
    /// To utilize this you must create a static instance of TelvarenWeakEventHandler
    /// and always remain referenced (i.e. static).
    /// 
    /// Supports subscribibing in TelvarenReferenceCountedComponents.  The remover
    /// must call base on Dispose (see that class).
    /// 
    /// Sample:
    /// 
    /// <code>
    /// class Foo
    /// {
    ///     private static void MySinkObject(object target, object sender, EventArgs e)
    ///     {
    ///         (target as Foo).HandleMyEvent(sender, e);
    ///     }
    ///     
    ///     private static void MyEventRemover(EventHandler h)
    ///     {
    ///         _myEventHandler.SomeEvent -= h;
    ///     }
    ///     
    ///     private static TelvarenWeakEventHandler _myEventHandler = 
    ///       new TelvarenWeakEventHandler(
    ///           null, 
    ///           MySinkObject, 
    ///           MyEventRemover);
    ///           
    ///           public void Foo()
    ///           {
    ///               _myEventHandler.SomeEvent += new EventHandler(HandleMyEvent);
    ///           }
    ///           
    ///           public void HandleMyEvent(object sender, EventArgs e)
    ///           {
    ///               // Handle event
    ///           }
    ///     }
    /// </code>
    /// </summary>
    public class TelvarenWeakEventHandler : IDisposable
    {
        /// <summary>
        /// Receives the private OnEvent handler and must detach it from the event source.
        /// </summary>
        public delegate void RemoveSyncdHandler(System.EventHandler h);

        /// <summary>
        /// A static method that receives the target, so the handler itself holds no strong
        /// reference to the target.
        /// </summary>
        public delegate void StaticEventSink(object target, object sender, EventArgs e);

        /// <summary>
        /// The target of the object's events.  This is very weak, so an explicit destructor
        /// is not needed in the object.
        /// </summary>
        private readonly WeakReference _target;

        /// <summary>
        /// A static object which will handle the event.
        /// </summary>
        private readonly StaticEventSink _sink;

        /// <summary>
        /// A static object which will remove the event listener.
        /// </summary>
        private RemoveSyncdHandler _remover;

        /// <summary>
        /// Create an instance of the TelvarenWeakEventHandler using an explicit
        /// sink object and event remover.
        /// </summary>
        /// <param name="target">The object which will be the target of the events (often null)</param>
        /// <param name="staticSink">The static event sink object</param>
        /// <param name="remover">A static delegate that removes a target from the instance registrar</param>
        public TelvarenWeakEventHandler(object target, StaticEventSink staticSink, RemoveSyncdHandler remover)
        {
            // The target is held weakly, so the subscription does not keep it alive.
            _target = new WeakReference(target, false);
            _sink = staticSink;
            _remover = remover;
        }

        private void OnEvent(object sender, EventArgs e)
        {
            object target = _target.Target;
            if (target != null)
            {
                _sink(target, sender, e);
            }
            else
            {
                // Once the target has been collected, the first event after that detaches the
                // handler.
                Dispose();
            }
        }

        /// <summary>
        /// Unregister from events being watched
        /// </summary>
        public void Dispose()
        {
            if (_remover != null)
            {
                // _remover is cleared after its first call, so Dispose is safe to call again and
                // detaches only once.
                _remover(OnEvent);
                _remover = null;
            }
        }
    }
}
