/*
 * Keeps a process-wide registry of device drivers in static tables. Two tables are keyed by device
 * category and driver name and hold each driver's type and its connection options. A reverse map
 * leads from a driver type back to its category and name, and another map leads from a category to
 * an assembly path. Registration methods fill the tables, lookups read them, and Reset empties all
 * four together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Devices
{
    public sealed class DriverAssociations
    {
        static readonly TwoLevelDictionary<string, string, Type> driverTypes;
        static readonly TwoLevelDictionary<string, string, DriverConnectionOptions> driverOptions;
        /// <summary>
        /// Reverse lookup that only AddDriverAssociation fills, so a name added as an alias cannot
        /// be reached from its type.
        /// </summary>
        static readonly Dictionary<Type, KeyValuePair<string, string>> driverDetails;
        static readonly Dictionary<string, string> pathToAssemblyMap;

        static DriverAssociations()
        {
            driverTypes = new TwoLevelDictionary<string, string, Type>();
            driverOptions = new TwoLevelDictionary<string, string, DriverConnectionOptions>();
            driverDetails = new Dictionary<Type, KeyValuePair<string, string>>();
            pathToAssemblyMap = new Dictionary<string, string>();
        }

        private DriverAssociations()
        {
        }

        public static void AddDriverAssociation(string path, string deviceCategory, string driverName, Type driverType, DriverConnectionOptions options = null)
        {
            // The first path registered for a category is kept, and later registrations in the
            // same category do not replace it.
            if (!pathToAssemblyMap.ContainsKey(deviceCategory))
                pathToAssemblyMap.Add(deviceCategory, path);
            // A missing options object becomes the default, which allows all connect and
            // disconnect modes.
            if (options == null)
                options = new DriverConnectionOptions();
            driverTypes.Add(deviceCategory, driverName, driverType);
            driverOptions.Add(deviceCategory, driverName, options);
            // Dictionary.Add throws ArgumentException if this type was already registered, so a
            // type has only one primary association; extra names go through
            // AddDriverAssociationAlias.
            driverDetails.Add(driverType, new KeyValuePair<string, string>(deviceCategory, driverName));
        }

        public static void AddDriverAssociationAlias(string path, string deviceCategory, string driverName, Type driverType, DriverConnectionOptions options = null)
        {
            // Adds another category and name for a type without touching the path or reverse maps,
            // and stores options as passed, without defaulting null.
            driverTypes.Add(deviceCategory, driverName, driverType);
            driverOptions.Add(deviceCategory, driverName, options);
        }

        public static void GetDriverDetails(Type deviceType, ref string deviceCategory, ref string driverName)
        {
            // Throws KeyNotFoundException for a type never passed to AddDriverAssociation.
            KeyValuePair<string, string> driver = driverDetails[deviceType];
            deviceCategory = driver.Key;
            driverName = driver.Value;
        }

        public static Type GetDriverType(string deviceCategory, string driverName)
        {
            // An unknown category or name gives null instead of an exception.
            try
            {
                return driverTypes.GetItem(deviceCategory, driverName);
            }
            catch (KeyNotFoundException)
            {
            }

            return null;
        }

        public static string[] GetDeviceCategories()
        {
            return driverTypes.GetCategories();
        }

        public static string[] GetDrivers(string deviceCategory)
        {
            return driverTypes.GetCategoryItemNames(deviceCategory);
        }

        public static string[] GetPaths()
        {
            // Several categories can map to the same path, so duplicates are removed.
            return pathToAssemblyMap.Values.Distinct().ToArray();
        }

        public static string GetPath(string deviceCategory)
        {
            return pathToAssemblyMap.ContainsKey(deviceCategory) ? pathToAssemblyMap[deviceCategory] : string.Empty;
        }

        public static Parameter[] GetRequiredParameters(string category, string name)
        {
            return ObjectExplorer.GetParameters(GetDriverType(category, name));
        }

        public static ParameterLink[] GetParametersLinks(string category, string name)
        {
            return ObjectExplorer.GetParameterLinks(GetDriverType(category, name));
        }

        public static DriverConnectionOptions GetConnectionOptions(string deviceCategory, string driverName)
        {
            if (!driverOptions.ItemExists(deviceCategory, driverName))
                throw (new KeyNotFoundException());

            return driverOptions.GetItem(deviceCategory, driverName);
        }

        public static DriverConnectionOptions GetConnectionOptions(Type driverType)
        {
            KeyValuePair<string, string> driver = driverDetails[driverType];
            return GetConnectionOptions(driver.Key, driver.Value);
        }

        public static void Reset()
        {
            driverOptions.Clear();
            driverDetails.Clear();
            driverTypes.Clear();
            pathToAssemblyMap.Clear();
        }
    }
}
