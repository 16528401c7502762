namespace MivaNix.Geometry
{
    #region DistanceLineCircleTool
    /// <summary>
    ///  Determines the distance between a line and a circle.
    /// </summary>
    public sealed partial class DistanceLineCircleTool : MivaNix.Geometry.Implementation.GeometryToolBase, Cognex.Rbbt.IObject
    {
        #region Member Fields
        /// <summary>
        ///  The subject has changed.
        /// </summary>
        public override event System.EventHandler<MivaNix.ChangedEventArgs> Changed
        {
            // The slot index passed to the event manager ties this event to the ChangedEvent
            // native binding; 0 must match in add and remove or the handler is never detached.
            add
            {
                // Once the handle is gone there is no native object to attach to, so subscribing
                // fails early instead of passing a dead address.
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(Handle, 0, value);
            }
        }
        /// <summary>
        ///  Raised after the tool has run.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Ran
        {
            // Slot 1 identifies the Ran binding; add and remove must use the same index.
            add
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>(Handle, 1, value);
            }
            remove
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
            }
        }
        /// <summary>
        ///  Raised immediately before a tool's Run method is invoked.
        ///  <remarks>
        ///   Useful if overriding the tool's Run method, this event can be used as a starting point for other handlers.
        ///  </remarks>
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Running
        {
            // Slot 2 identifies the Running binding; add and remove must use the same index.
            add
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>(Handle, 2, value);
            }
            remove
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
            }
        }
        /// <summary>
        ///  Raised prior to changing a tool's Name.
        ///  <remarks>
        ///   To prevent the default action (i.e. actually assigning the tool's new name) the event handler sets Cancel to true.
        ///  </remarks>
        /// </summary>
        public override event System.EventHandler<MivaNix.CancelChangingStringEventArgs> NameChanging
        {
            // Slot 3 identifies the NameChanging binding; a handler that sets Cancel keeps the
            // native side from assigning the new name.
            add
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3, value);
            }
            remove
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.CancelChangingStringEventArgs>(Handle, 3, value);
            }
        }
        #endregion Member Fields
    }
    #endregion DistanceLineCircleTool
}
