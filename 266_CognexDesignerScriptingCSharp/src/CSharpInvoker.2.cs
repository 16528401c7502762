/*
 * Gives script code static access to runtime functions and tags by name. Each name is resolved
 * into a proxy once, through the host's function factory or tag subscription. The proxy is cached
 * in a dictionary shared by all callers, and later calls reuse it. Both caches sit behind one lock
 * and are emptied when the runtime raises Stopped, so the next run resolves names again.
 */
using System;
using System.Collections.Generic;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Scripting.CSharp
{
	public abstract class CSharpInvoker
	{
		#region Constructors
		/// <summary>
		/// The comparers use the current culture and ignore case, so "Motor.Speed" and
		/// "motor.speed" share one cached proxy.
		/// </summary>
		static CSharpInvoker()
		{
			_functionProxies = new Dictionary<string, IFunctionProxy>(StringComparer.CurrentCultureIgnoreCase);
			_tagProxies = new Dictionary<string, ITagProxy>(StringComparer.CurrentCultureIgnoreCase);

			// Global tags shouldn't need resubscribing and instead only need to be cleared once the application has finished running.
			Locator.Current.GetInstance<IRuntime>().Stopped += (c, e) =>
			{
				lock(_locker)
				{
					_tagProxies.Clear();
					_functionProxies.Clear();
				}
			};
		}
		#endregion

		#region Methods : public : static
		public static T InvokeFunction<T>(string functionName, params Object[] args)
		{
			IFunctionProxy function = GetFunctionProxy(functionName);
			// A null or unconnected proxy stays in the cache, so this check fails on every call
			// for that name until Stopped clears the caches.
			if(function == null || !function.IsConnected) { throw new Exception("Could not connect to function " + functionName); }

			// Allow the runtime to catch exceptions and show the handler.
			return (T)function.ExecuteAlt(args);
		}

		public static T ReadTag<T>(string tagName)
		{
			ITagProxy tagProxy = GetTagProxy(tagName);
			if(tagProxy == null || !tagProxy.IsConnected) { throw new Exception("Could not connect to tag " + tagName); }

			// The cast does not convert the value, so T has to match the type the tag actually
			// holds.
			return (T)tagProxy.Value;
		}

		public static void WriteTag<T>(string tagName, T tagValue)
		{
			ITagProxy tagProxy = GetTagProxy(tagName);
			if(tagProxy == null || !tagProxy.IsConnected) { throw new Exception("Could not write to tag " + tagName); }

			tagProxy.Value = tagValue;
		}
		#endregion

		#region Methods : private : static
		private static IFunctionProxy GetFunctionProxy(String fullFunctionName)
		{
			IFunctionProxy proxy;
			// One lock guards both caches and the Stopped handler takes it as well, so clearing
			// cannot overlap a lookup.
			lock(_locker)
			{
				if(!_functionProxies.ContainsKey(fullFunctionName))
				{
					// Creation happens while the lock is held, so two threads asking for the same
					// new name cannot both add it.
					IFunctionProxy newProxy = Host.Functions.CreateFunctionProxy(fullFunctionName);
					_functionProxies.Add(fullFunctionName, newProxy);
					proxy = newProxy;
				}
				else
				{
					proxy = _functionProxies[fullFunctionName];
				}
			}
			return proxy;
		}

		private static ITagProxy GetTagProxy(String fullDataTagName)
		{
			ITagProxy proxy;
			lock(_locker)
			{
				if(!_tagProxies.ContainsKey(fullDataTagName))
				{
					// A tag is subscribed only the first time its name is seen; after that the
					// cached proxy is returned.
					ITagProxy tagProxy = Host.Tags.SubscribeToTag(fullDataTagName);
					_tagProxies.Add(fullDataTagName, tagProxy);
					proxy = tagProxy;
				}
				else
				{
					proxy = _tagProxies[fullDataTagName];
				}
			}

			return proxy;
		}
		#endregion

		#region Fields : private : static readonly
		private static readonly Dictionary<String, IFunctionProxy> _functionProxies;
		private static readonly Object _locker = new Object();
		private static readonly Dictionary<String, ITagProxy> _tagProxies;
		#endregion
	}
}
