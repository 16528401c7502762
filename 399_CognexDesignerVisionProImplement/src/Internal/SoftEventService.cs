/*
 * Holds eight named soft events and raises the shared Triggered event when a caller fires one of
 * them by index. Trigger clears any object attached to the chosen event before raising it, while
 * TriggerObject attaches the given object first. Invoke passes TriggeredObjectEventArgs for events
 * that implement IAttachedObjectEvent and plain TriggeredEventArgs otherwise. Handlers are added
 * and removed with a lock-free compare-and-swap loop.
 */
namespace Cognex.Designer.VisionPro.Implementation.Internal
{
   using System;
   using Cognex.Designer.Core;
   using Cognex.Designer.Core.Internal;
   using Cognex.Designer.Core.ObjectModel.Internal;

   [Layer(ApplicationLayer.Services, -50000d)]
   public class SoftEventService : ApplicationService, IEventSource
   {
      private EventHandler<TriggeredEventArgs> _triggered;
      /// <summary>
      /// The length of eight must match the 0 to 7 range that Trigger and TriggerObject check.
      /// </summary>
      private readonly IEvent[] _events = new IEvent[8];

      public SoftEventService()
      {
         // Initialize events.
         for (int i = 0; i < Events.Length; ++i)
         {
            // Gives the slots the names "Event0" through "Event7".
            _events[i] = new AttachedObjectEvent($"Event{i}");
         }
      }

      public event EventHandler<TriggeredEventArgs> Triggered
      {
         add
         {
            // CompareExchange stores the combined delegate only if _triggered still holds the
            // snapshot; if another thread changed it, the newer value is returned and the loop
            // retries with it, so no concurrent subscription is lost.
            EventHandler<TriggeredEventArgs> handler = _triggered;
            EventHandler<TriggeredEventArgs> update;
            do
            {
               update = handler;
               EventHandler<TriggeredEventArgs> combined = ( EventHandler<TriggeredEventArgs> )Delegate.Combine( update, value );
               handler = System.Threading.Interlocked.CompareExchange( ref _triggered, combined, update );
            }
            while( !ReferenceEquals( handler, update ) );
         }
         remove
         {
            // This uses the same retry loop as add, but with Delegate.Remove.
            EventHandler<TriggeredEventArgs> handler = _triggered;
            EventHandler<TriggeredEventArgs> update;
            do
            {
               update = handler;
               EventHandler<TriggeredEventArgs> removed = ( EventHandler<TriggeredEventArgs> )Delegate.Remove( update, value );
               handler = System.Threading.Interlocked.CompareExchange( ref _triggered, removed, update );
            }
            while( !ReferenceEquals( handler, update ) );
         }
      }

      public IEvent[] Events
      {
         get { return _events; }
      }

      [Published]
      public void Trigger( int eventIndex )
      {
         // The upper bound 7 is written out here and must follow any change to the array length.
         if( eventIndex < 0 || eventIndex > 7 )
         {
            throw new ArgumentException( $"The given event index is out of range. It should be between 0 and { 7 }.", nameof( eventIndex ) );
         }

         AttachedObjectEvent obj = Events[eventIndex] as AttachedObjectEvent;
         // Clearing this keeps a payload left by an earlier TriggerObject call from reaching
         // handlers of a plain trigger.
         if (obj != null && obj.AttachedObject != null)
         {
            obj.AttachedObject = null;
         }
         Invoke( Events[ eventIndex ] );
      }

      [Published]
      public void TriggerObject( int eventIndex, object objectToPass )
      {
         if( eventIndex < 0 || eventIndex > 7 )
         {
            throw new ArgumentException( $"The given event index is out of range. It should be between 0 and { 7 }.", nameof( eventIndex ) );
         }

         Cognex.Designer.Core.Internal.AttachedObjectEvent obj = Events[ eventIndex ] as Cognex.Designer.Core.Internal.AttachedObjectEvent;
         // The object stays attached after the event is raised, until the next Trigger or
         // TriggerObject call on this index.
         if( obj != null )
         {
            obj.AttachedObject = objectToPass;
         }
         Invoke( Events[ eventIndex ] );
      }

      protected override string GetServiceName()
      {
         return "Cognex.Designer.Core.Internal.IEventSource";
      }
      
      protected override void OnStart()
      {

      }

      protected override void OnStop()
      {
      } 

      private void Invoke( IEvent evt )
      {
         IAttachedObjectEvent attObjEvt = evt as IAttachedObjectEvent;
         if (attObjEvt!=null)
         {
            // Copying the field to a local keeps a concurrent unsubscribe from nulling it between
            // the check and the call.
            var handler = _triggered;
            if (handler!=null)
            {
               handler(this, new TriggeredObjectEventArgs(attObjEvt));
            }
            // Returning here stops the fall-through block from raising the same event a second
            // time.
            return;
         }

         {
            var handler = _triggered;
            if (handler != null)
            {
               handler(this, new TriggeredEventArgs(evt));
            }
         }
      }
   }
}
