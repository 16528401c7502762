using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Devices
{
    /// <summary>
    /// Utilities for finding devices and transferring between devices integration xml and device driver association.
    /// </summary>
    public sealed class DriverAssociations
    {
        /// <summary>
        /// Stores a device driver type for given device category and device driver name.
        /// </summary>
        private static readonly TwoLevelDictionary<string, string, Type> driverTypes = new TwoLevelDictionary<string, string, Type>();

        /// <summary>
        /// Stores a driver connection options for given device category and device driver name.
        /// </summary>
        private static readonly TwoLevelDictionary<string, string, DriverConnectionOptions> driverConnections =
            new TwoLevelDictionary<string, string, DriverConnectionOptions>();

        /// <summary>
        /// Stores device category and device driver name for a given device driver type.
        /// </summary>
        private static readonly Dictionary<Type, KeyValuePair<string, string>> driverTypesNames = new Dictionary<Type, KeyValuePair<string, string>>();

        /// <summary>
        /// Stores a device driver path for a given device category.
        /// </summary>
        private static readonly Dictionary<string, string> paths = new Dictionary<string, string>();

        /// <summary>
        /// The class is only a holder for static state, so no instance is ever created.
        /// </summary>
        private DriverAssociations()
        {
        }

        /// <summary>
        /// Adds a device driver association where the device driver path, device category, driver name and type are explicitly specified.
        /// </summary>
        /// <param name="path">Relative path to device driver assembly.</param>
        /// <param name="deviceCategory">The device category.</param>
        /// <param name="driverName">The device driver name under the device category.</param>
        /// <param name="driverType">The .Net type of device dirver</param>
        /// <param name="options">Driver connectivity options</param>
        public static void AddDriverAssociation(string path, string deviceCategory, string driverName, Type driverType, DriverConnectionOptions options = null)
        {
            // The first registered path wins for a category; later drivers in the same category
            // keep that path even if they pass a different one.
            if (!paths.ContainsKey(deviceCategory))
            {
                paths.Add(deviceCategory, path);
            }
            // A driver registered without options gets default options, so GetConnectionOptions by
            // name or type never returns null for it.
            if (options == null)
            {
                options = new DriverConnectionOptions();
            }
            // These adds throw on a duplicate category and driver name, and the type map below
            // throws on a type registered twice; a partial registration can remain if a later add
            // fails.
            driverTypes.Add(deviceCategory, driverName, driverType); //list of device driver type and driver name specified for given device category
            driverConnections.Add(deviceCategory, driverName, options);
            driverTypesNames.Add(driverType, new KeyValuePair<string, string>(deviceCategory, driverName));
        }

        /// <summary>
        /// Adds a device driver association for a pseudo device (a driver that no scanner finds, such as a server); it gets the
        /// default connectivity options.
        /// </summary>
        public static void AddDriverAssociation(string path, string deviceCategory, string driverName, Type driverType, bool isServerPseudoDevice)
        {
            AddDriverAssociation(path, deviceCategory, driverName, driverType, (DriverConnectionOptions)null);
        }

        /// <summary>
        /// Adds a device driver association alias.
        /// </summary>
        /// <param name="path">Relative path to device driver assembly.</param>
        /// <param name="deviceCategory">The device category.</param>
        /// <param name="driverName">The device driver name under the device category.</param>
        /// <param name="driverType">The .Net type of device dirver</param>
        /// <param name="options">Driver connectivity options</param>
        public static void AddDriverAssociationAlias(string path, string deviceCategory, string driverName, Type driverType, DriverConnectionOptions options = null)
        {
            // An alias adds a second name for an existing type without touching the type-to-name
            // map, so GetDriverDetails still reports the original name. Options are stored as
            // passed, so an alias can return null options.
            driverTypes.Add(deviceCategory, driverName, driverType); //list of device driver type and driver name specified for given device category
            driverConnections.Add(deviceCategory, driverName, options);
        }

        /// <summary>
        /// Get the device category and driver name for a given device driver type.
        /// </summary>
        /// <param name="deviceType">The device driver type of the device.</param>
        /// <param name="deviceCategory">The device category.</param>
        /// <param name="driverName">The device driver name under the device category.</param>
        public static void GetDriverDetails(Type deviceType, ref string deviceCategory, ref string driverName)
        {
            //maps device types with device category and device driver name (eg: GenICam and FrStandard)
            var driverDetails = driverTypesNames[deviceType];
            // Throws KeyNotFoundException for a type never registered through
            // AddDriverAssociation; aliases alone do not make a type known here.
            deviceCategory = driverDetails.Key;
            driverName = driverDetails.Value;
        }

        /// <summary>
        /// Gets a device driver type for given device category and driver name
        /// </summary>
        /// <param name="deviceCategory">device category</param>
        /// <param name="driverName">driver name</param>
        /// <returns></returns>
        public static Type GetDriverType(string deviceCategory, string driverName)
        {
            // An unknown category or driver name is reported as null rather than an exception, so
            // callers must check the result.
            try
            {
                return driverTypes.GetItem(deviceCategory, driverName); //grabs the driver type based in device category and device driver name for the device the user has created
            }
            catch (KeyNotFoundException)
            {
                // A null here flows into GetRequiredParameters and GetParametersLinks, which then
                // pass null to ObjectExplorer.
                return null;
            }
        }

        /// <summary>
        /// list of device categories
        /// </summary>
        public static string[] GetDeviceCategories()
        {
            // Returns the categories known to the type map, which includes categories added only
            // through aliases and may therefore lack a path.
            return driverTypes.GetCategories();
        }

        /// <summary>
        /// From driver types dictinary grabs the driver names for a given device category
        /// </summary>
        /// <param name="deviceCategory">device Category name</param>
        /// <returns></returns>
        public static string[] GetDrivers(string deviceCategory)
        {
            return driverTypes.GetCategoryItemNames(deviceCategory);
        }

        /// <summary>
        /// Grabs the list of paths
        /// </summary>
        /// <returns></returns>
        public static string[] GetPaths()
        {
            // Several categories may share one assembly path; Distinct returns each path once, for
            // example two categories on one path yield a single entry.
            return paths.Values.Distinct().ToArray();
        }

        /// <summary>
        /// Grabs driver path for a given device category.
        /// </summary>
        /// <param name="deviceCategory">device category</param>
        /// <returns></returns>
        public static string GetPath(string deviceCategory)
        {
            if (paths.ContainsKey(deviceCategory))
            {
                return paths[deviceCategory];
            }

            // An unknown category gives an empty string, not null and not an exception.
            return string.Empty;
        }

        /// <summary>
        /// Gets all the parameters of a device driver type
        /// </summary>
        /// <param name="category">device category</param>
        /// <param name="name">driver name</param>
        /// <returns></returns>
        public static Parameter[] GetRequiredParameters(string category, string name)
        {
            return ObjectExplorer.GetParameters(GetDriverType(category, name));
        }

        /// <summary>
        /// Grabs the parameters from device driver type.
        /// </summary>
        /// <param name="category">device category</param>
        /// <param name="name">driver name</param>
        /// <returns>List of parameter links.</returns>
        public static ParameterLink[] GetParametersLinks(string category, string name)
        {
            return ObjectExplorer.GetParameterLinks(GetDriverType(category, name));
        }

        /// <summary>
        /// Gets connection option for device category and driver name.
        /// </summary>
        /// <param name="deviceCategory">device Category</param>
        /// <param name="driverName">driver Name</param>
        /// <returns>The driver connection options.</returns>
        /// <exception cref="KeyNotFoundException">Thrown when the driver is not in the instance dictionary.</exception>
        public static DriverConnectionOptions GetConnectionOptions(string deviceCategory, string driverName)
        {
            // The check turns a missing entry into a plain KeyNotFoundException with no message.
            if (driverConnections.ItemExists(deviceCategory, driverName))
            {
                return driverConnections.GetItem(deviceCategory, driverName);
            }
            else
            {
                throw new KeyNotFoundException();
            }
        }

        /// <summary>
        /// Returns the connection option for the driver type.
        /// </summary>
        /// <param name="driverType">driver type</param>
        /// <returns></returns>
        public static DriverConnectionOptions GetConnectionOptions(Type driverType)
        {
            // Throws KeyNotFoundException for a type with no primary registration, before any
            // options lookup.
            var driverDetails = driverTypesNames[driverType];

            return GetConnectionOptions(driverDetails.Key, driverDetails.Value);
        }

        /// <summary>
        /// Clear all dictionaries.
        /// </summary>
        public static void Reset()
        {
            // All four maps are cleared together so the type, name, options and path lookups stay
            // consistent with one another.
            driverTypes.Clear();
            driverConnections.Clear();
            driverTypesNames.Clear();
            paths.Clear();
        }
    }
}
