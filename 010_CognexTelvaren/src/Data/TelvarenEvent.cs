/*
 * Bundles an event's sender and its arguments into one object, so the pair can be stored or passed
 * as a single value.
 */
using System;

namespace Cognex.Telvaren.Data
{
   public class TelvarenEvent
   {
      private readonly object _sender;
      private readonly EventArgs _args;

      public object Sender
      {
         get { return _sender; }
      }
      public EventArgs Args
      {
         get { return _args; }
      }

      public TelvarenEvent(object sender, EventArgs args)
      {
         _sender = sender;
         _args = args;
      }
   }
}
