using System;
using System.Collections.Generic;
using System.Reflection;

namespace Cognex.Rbbt.Interop
{
    /// <summary>
    /// Use this attribute to indicate that a <see cref="Type"/> should be registered when
    /// <see cref="Registration.RegisterAll"/> is called.  Types must define the following:
    /// <code>
    ///     private static bool Loaded { get; } = true;
    /// </code>
    /// </summary>
    public class InitOnLoadAttribute : Attribute
    {
    }

    /// <summary>
    /// Registration class for interop types.  These methods will load child types of the container objects.
    /// </summary>
    public static class Registration
    {
        /// <summary>
        /// Hooking AssemblyLoad before the scan means assemblies loaded later are also registered;
        /// one loaded during the scan may be initialized twice.
        /// </summary>
        public static void RegisterAll()
        {
            AppDomain.CurrentDomain.AssemblyLoad += AssemblyLoadedEventHandler;

            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                InitAssembly(assembly);
            }
        }

        /// <summary>
        /// Registers only the listed assemblies and does not follow later loads.
        /// </summary>
        public static void RegisterAssemblies(Assembly[] assemblies)
        {
            foreach (var assembly in assemblies)
            {
                InitAssembly(assembly);
            }
        }

        private static void AssemblyLoadedEventHandler(object sender, AssemblyLoadEventArgs args)
        {
            InitAssembly(args.LoadedAssembly);
        }

        private static void InitAssembly(Assembly assembly)
        {
            foreach (var type in GetLoadOnInitTypes(assembly))
            {
                // Reading the static Loaded property runs the type's static initializers; types
                // without that property are skipped.
                var prop = type.GetProperty("Loaded", BindingFlags.Static | BindingFlags.NonPublic);
                prop?.GetValue(null, null);
            }
        }

        private static IEnumerable<Type> GetLoadOnInitTypes(Assembly assembly)
        {
            // GetTypes throws ReflectionTypeLoadException if any type in the assembly fails to
            // load.
            foreach (var type in assembly.GetTypes())
            {
                if (type.GetCustomAttributes(typeof(InitOnLoadAttribute), true).Length > 0)
                {
                    yield return type;
                }
            }
        }
    }
}
