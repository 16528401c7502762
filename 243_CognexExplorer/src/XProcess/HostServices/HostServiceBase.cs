/*
 * Base class for host services that are handed across boundaries by reference.
 */
using System;

namespace Cognex.Explorer.XProcess.HostServices
{
	public class HostServiceBase : MarshalByRefObject
	{
		/// <summary>
		/// Returning null gives an unlimited remoting lease, so proxies do not expire.
		/// </summary>
		public override object InitializeLifetimeService() => null;
	}
}
