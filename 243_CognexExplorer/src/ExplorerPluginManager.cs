using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Cognex.Explorer
{
    /// <summary>
    /// This loads plugins used by explorer.
    /// </summary>
    internal class ExplorerPluginManager
    {
        private readonly ISolmetorExplorerPlugin[] mPlugins;
        private readonly ISolmetorExplorer mExplorer;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExplorerPluginManager"/> class.
        /// </summary>
        /// <param name="explorer">The explorer.</param>
        public ExplorerPluginManager(ISolmetorExplorer explorer)
        {
            mExplorer = explorer;
            // The search is done in a temporary AppDomain. The assemblies it loads while scanning
            // go away with that domain, and only the Type array crosses back.
            var appDomain = AppDomain.CreateDomain("PluginLoader");
            PluginFinder pluginFinder = (PluginFinder)appDomain.CreateInstanceFromAndUnwrap(
                Assembly.GetExecutingAssembly().CodeBase, "Cognex.Explorer.PluginFinder");

            // The types come back already filtered and ordered by PluginFinder. LoadPlugins
            // depends on that order.
            var pluginTypes = pluginFinder.FindPlugins();
            // The domain is unloaded before any type is constructed. Construct then loads each
            // plugin's assembly into this domain.
            AppDomain.Unload(appDomain);
            // Enumerators and views found here are added straight to the explorer while the
            // constructor is running. Only ISolmetorExplorerPlugin instances end up in Plugins.
            mPlugins = LoadPlugins(pluginTypes);
        }

        /// <summary>
        /// Gets the plugins.
        /// </summary>
        /// <value>The plugins.</value>
        public ISolmetorExplorerPlugin[] Plugins
        {
            get { return mPlugins; }
        }

        private ISolmetorExplorerPlugin[] LoadPlugins(Type[] pluginTypes)
        {
            var tempArray = new ArrayList();
            foreach (var t in pluginTypes)
            {
                // TraceInfo format
                // Time        TypeName
                Trace.WriteLineIf(SplashScreen.TraceLevel.TraceInfo,
                    DateTime.Now.TimeOfDay + " " + t);
                try
                {
                    // Instantiate and initialize plugin
                    if (typeof(ISolmetorExplorerPlugin).IsAssignableFrom(t))
                    {
                        var plugin = Construct(t);
                        if (plugin != null)
                        {
                            tempArray.Add(plugin);
                        }
                    }
                    // Instantiate an ISolmetorDeviceEnumerator the same way.
                    else if (typeof(ISolmetorDeviceEnumerator).IsAssignableFrom(t))
                    {
                        var enumerator = Construct(t);
                        if (enumerator != null)
                        {
                            mExplorer.DeviceEnumerators.Add(enumerator);
                        }
                    }
                    // Instantiate an ISolmetorDeviceViewInfo the same way.
                    else if (typeof(ISolmetorDeviceViewInfo).IsAssignableFrom(t))
                    {
                        var viewInfo = Construct(t);
                        if (viewInfo != null)
                        {
                            mExplorer.DeviceViews.Add(viewInfo);
                        }
                    }
                }
                catch (FileLoadException)
                {
                    // Do nothing - skip this type and continue.
                }
                catch (TypeLoadException)
                {
                    // Do nothing - skip this type and continue.
                }
                catch (ReflectionTypeLoadException)
                {
                    // Do nothing - skip this type and continue.
                }
            }

            return (ISolmetorExplorerPlugin[])tempArray.ToArray(typeof(ISolmetorExplorerPlugin));
        }

        private object Construct(Type t)
        {
            object result = null;
            // The constructor taking ISolmetorExplorer is preferred over the parameterless one. This
            // must match the order used by CanConstruct.
            ConstructorInfo ci = t.GetConstructor(new[] { typeof(ISolmetorExplorer) });
            if (ci != null)
            {
                result = ci.Invoke(new object[] { mExplorer });
            }
            else
            {
                ci = t.GetConstructor(new Type[0]);
                if (ci != null)
                {
                    result = ci.Invoke(null);
                }
            }

            // The result is null when the type has neither constructor. Callers skip nulls.
            return result;
        }
    }
}
