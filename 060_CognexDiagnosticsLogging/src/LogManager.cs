using System;

namespace Cognex.Diagnostics.Logging
{
    /// <summary>
    /// Hands out loggers from the factory given to <see cref="Initialize"/>; until then NLog's.
    /// </summary>
    public static class LogManager
    {
        private static ILogFactory factory;

        public static void Initialize(ILogFactory logFactory)
        {
            factory = logFactory ?? throw new ArgumentNullException(nameof(logFactory));
            IsInitialized = true;
        }

        /// <summary>Whether Initialize has given the factory.</summary>
        public static bool IsInitialized { get; private set; }

        public static ILogger GetLogger(string name)
        {
            var current = factory;
            if (current == null)
            {
                current = factory = new NLog.LogFactory();
            }

            return current.GetLogger(name);
        }

        public static ILogger GetLogger(Type type)
        {
            return GetLogger(type.FullName);
        }

        /// <summary>The logger named after the assembly.</summary>
        public static ILogger GetLogger(System.Reflection.Assembly assembly)
        {
            return GetLogger(assembly.GetName().Name);
        }

        public static ILogger GetLogger<T>()
        {
            return GetLogger(typeof(T));
        }
    }
}
