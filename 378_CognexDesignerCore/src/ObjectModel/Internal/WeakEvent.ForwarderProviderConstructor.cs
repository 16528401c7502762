using System;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
	public sealed partial class WeakEvent<T> where T : class
	{
		private partial class WeakEventForwarderProvider
		{
			/// <summary>
			/// Holds the handler's target weakly (not at all for a static handler) and the shared
			/// forwarder of its method.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public WeakEventForwarderProvider(Delegate handler)
			{
				_targetMethodInfo = handler.Method;
				_targetReference = handler.Target == null ? null : new WeakReference(handler.Target);
				_forwarder = Cognex.Designer.Core.Internal.WeakEventForwarderProvider.GetForwarder(handler.Method);
				_hashCode = handler.Method.GetHashCode() ^ (handler.Target == null ? 0 : RuntimeHelpers.GetHashCode(handler.Target));
			}
		}
	}
}
