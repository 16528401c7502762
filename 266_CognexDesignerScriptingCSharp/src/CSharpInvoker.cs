namespace Cognex.Designer.Scripting.CSharp
{
    using System;
    using System.Collections.Generic;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Functions.Internal;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Tags;
    using Cognex.ServiceLocator;
        
    /// <summary>
    /// This is just a factory class which exposes simple methods to get access to 
    /// functions and tags at runtime.
    /// </summary>
    /// <remarks>
    /// Do NOT manually add references to this class to your project.
    ///
    /// It gets automatically added by the system when the compiler detects at
    /// compile time the usage of this factory classes in your script code.
    /// </remarks>
    public abstract class CSharpInvoker
    {
        private static readonly Dictionary<string, IFunctionProxy> _cachedFunctions;
        private static readonly object _syncObject = new object();

        private static readonly Dictionary<string, ITagProxy> _cachedTags;

        static CSharpInvoker()
        {
            // cache all created functions for one execution session of the runtime
            _cachedFunctions = new Dictionary<string, IFunctionProxy>(StringComparer.CurrentCultureIgnoreCase);
            // Tag names are matched ignoring case under the current culture, so "Speed" and
            // "speed" share one proxy.
            _cachedTags = new Dictionary<string, ITagProxy>(StringComparer.CurrentCultureIgnoreCase);
            // The static constructor runs on the first use of any member, so an IRuntime must
            // already be registered with the locator by then. From then on, the caches are emptied
            // each time that runtime stops, so the next session creates fresh proxies.
            Locator.Current.GetInstance<IRuntime>().Stopped += OnRuntimeStopped;
        }


        /// <summary>
        /// Do NOT call this method directly.
        /// The compiler creates calls to this static method at compile time
        /// for all usages of the functions defined for your application.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public static T InvokeFunction<T>(string functionName, params object[] args)
        {
            var function = GetFunction(functionName);
            // A proxy that exists but is not connected fails the same way as a missing one, and
            // the function is never called.
            if (function == null || !function.IsConnected)
            {
                throw new Exception("The function '" + functionName + "' is not connected to any callback function.");
            }

            // The result is cast, not converted. A value of another type throws
            // InvalidCastException, and a null result throws when T is a value type.
            return (T)function.ExecuteAlt(args);
        }

        /// <summary>
        /// Do NOT call this method directly.
        /// The compiler creates calls to this static method at compile time
        /// for all usages of the tags defined for your application.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public static T ReadTag<T>(string tagName)
        {
            var tag = GetTag(tagName);
            if (tag == null || !tag.IsConnected)
            {
                throw new Exception("The tag '" + tagName + "' is not connected to any callback function.");
            }

            return (T)tag.Value;
        }

        /// <summary>
        /// Do NOT call this method directly.
        /// The compiler creates calls to this static method at compile time
        /// for all usages of the tags defined for your application.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public static void WriteTag<T>(string tagName, T tagValue)
        {
            var tag = GetTag(tagName);
            if (tag == null || !tag.IsConnected)
            {
                throw new Exception("The tag '" + tagName + "' is not connected to any object.");
            }

            tag.Value = tagValue;
        }

        private static IFunctionProxy GetFunction(string functionName)
        {
            // One lock guards both caches, so concurrent first calls for the same name create only
            // one proxy.
            lock (_syncObject)
            {
                if (!_cachedFunctions.ContainsKey(functionName))
                {
                    // Only the first call for a name creates a proxy. Whatever comes back,
                    // including null, stays cached until the runtime stops.
                    var functionProxy = (IFunctionProxy)Host.Functions.CreateFunctionProxy(functionName);
                    _cachedFunctions.Add(functionName, functionProxy);
                    return functionProxy;
                }

                return _cachedFunctions[functionName];
            }
        }

        private static ITagProxy GetTag(string tagName)
        {
            lock (_syncObject)
            {
                if (_cachedTags.ContainsKey(tagName))
                {
                    return _cachedTags[tagName];
                }
                else
                {
                    // Subscribing happens once per tag name per runtime session, and later reads
                    // and writes reuse that subscription.
                    var tagProxy = (ITagProxy)Host.Tags.SubscribeToTag(tagName);
                    _cachedTags.Add(tagName, tagProxy);
                    return tagProxy;
                }
            }
        }

        private static void OnRuntimeStopped(object sender, EventArgs e)
        {
            lock (_syncObject)
            {
                _cachedTags.Clear();
                _cachedFunctions.Clear();
            }
        }
    }
}
