/*
 * Finds every concrete IApplicationService type in the executing assembly when the class is first
 * used and keeps one instance of each in a shared static list. Load hands a proto project file to
 * each service in list order, and Save hands a JSON project file to each in the same order. A
 * service that throws is logged and skipped, so the rest still run. Large objects registered by
 * any caller are written by Save after all services have saved.
 */
using Cognex.Designer.ProjectConverter.Core.Services;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace Cognex.Designer.ProjectConverter.Core
{
    public static class Project
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private static readonly IList<IApplicationService> Services = new List<IApplicationService>();

        private static readonly HashSet<LargeObjectValue> LargeObjects = new HashSet<LargeObjectValue>();

        static Project()
        {
            var loadedTypes = Assembly.GetExecutingAssembly().GetTypes();
            foreach (var type in loadedTypes)
            {
                if (type.IsInterface || type.IsAbstract || !typeof(IApplicationService).IsAssignableFrom(type)) continue;
                // This needs a public parameterless constructor; an exception here escapes the
                // static constructor, so any later use of Project fails with a
                // TypeInitializationException.
                var service = (IApplicationService)Activator.CreateInstance(type);
                Services.Add(service);
            }
        }

        public static TService GetService<TService>()
            where TService : IApplicationService
            => (TService)Services.SingleOrDefault(e => e is TService);
        
        public static void Load(ProtoProjectFile file)
        {
            Log.Info("");
            foreach (var service in Services)
            {
                try
                {
                    Log.Info("  Load " + service.GetType().Name);
                    service.Load(file);
                }
                catch (Exception e)
                {
                    Log.ErrorException("Error loading service " + service.GetType().Name, e);
                }
            }
        }
        
        public static void Save(JsonProjectFile file)
        {
            Log.Info("  Save");
            foreach (var service in Services)
            {
                try
                {
                    Log.Info("     Save " + service.GetType().Name);
                    service.Save(file);
                }
                catch (Exception e)
                {
                    Log.ErrorException("Error saving service " + service.GetType().Name, e);
                }
            }

            // Large objects are written only after every service has saved, one file each under
            // .vose/large_objects/ named by their Path. The set is static and is cleared once
            // written, so the next run starts empty.
            foreach (var largeObject in LargeObjects)
                using (var stream = file.CreateFile(string.Format(".vose/large_objects/{0}", largeObject.Path)))
                    largeObject.Serialize(stream);
            LargeObjects.Clear();
        }

        public static void RegisterLargeObject(LargeObjectValue largeObject)
        {
            // A value the set already holds, by LargeObjectValue equality, is not added again, so
            // it is written only once.
            LargeObjects.Add(largeObject);
        }
    }
}
