/*
 * Looks up localized strings in the executing assembly's embedded resource set named after the
 * assembly plus ".Resource", using the calling thread's UI culture.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;

namespace Cognex.InSight.Explorer.Resources
{
    /// <summary>
    /// This class is a place holder for string resources in this project.
    /// </summary>
    public abstract class GlobalResources
    {
        private static string InternalGetString(String name, CultureInfo culture)
        {
            string rootName = Assembly.GetExecutingAssembly().GetName().Name + ".Resource";
            // A new ResourceManager is created on every lookup, so nothing is cached between
            // calls.
            ResourceManager rm = new ResourceManager(rootName, Assembly.GetExecutingAssembly());
            return rm.GetString(name, culture);
        }

        public static string GetString(String name)
        {
            // Returns null when no resource has this name.
            return InternalGetString(name, Thread.CurrentThread.CurrentUICulture);
        }
    }
}
