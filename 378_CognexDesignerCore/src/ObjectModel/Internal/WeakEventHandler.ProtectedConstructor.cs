using System;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
	public partial class WeakEventHandler<T> where T : class
	{
		/// <summary>
		/// Holds the handler's target weakly and calls its method through an open-instance delegate,
		/// as the generic variant does.
		/// </summary>
		/// <param name="eventHandler">The event handler to invoke when the event is raised.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected WeakEventHandler(EventHandler eventHandler)
		{
			_handlerOwner = new WeakReference(eventHandler.Target);
			_dispatch = (EventHandlerDispatch)Delegate.CreateDelegate(typeof(EventHandlerDispatch), null, eventHandler.Method);
			_handler = Invoke;
		}
	}
}
