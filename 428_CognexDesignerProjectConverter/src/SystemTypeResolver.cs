/*
 * Translates between the type names stored in serialized designer projects and runtime types, in
 * both directions, and steers .NET type and assembly loading toward the converter's own
 * data-contract types. TypeFromName first rewrites obsolete and renamed names with GetNewName,
 * then tries the fixed name table, then Type.GetType with ResolveAssembly and ResolveType as
 * callbacks. TypeToName goes the other way: the same table in reverse, then the DataContract name,
 * then a short or assembly-qualified name. The static constructor also hooks AppDomain resolve
 * events, so loads that .NET cannot satisfy pass through the same ResolveAssembly path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

using Cognex.Designer.ProjectConverter.DataContracts.AlignPlus.Motion.Base;
using Cognex.Designer.ProjectConverter.DataContracts.AlignPlus.ImageCorrector;
using Cognex.Designer.ProjectConverter.DataContracts.HMI.Internal.Commands;

using NLog;

namespace Cognex.Designer.ProjectConverter
{
    /// <summary>
    /// Resolves reusatable types within the deserialized System.Type object graph.
    /// </summary>
    public static class SystemTypeResolver
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Keys are compared case-insensitively, so "INT" and "Int" both give Int32; every value
        /// appears once, so TypeToName can search it in reverse and round-trip each entry.
        /// </summary>
        private static readonly IDictionary<string, Type> TypeMappingTable;

        /// <summary>
        /// Whole-name replacements applied by GetNewName; lookups here are exact and
        /// case-sensitive, unlike TypeMappingTable.
        /// </summary>
        private static readonly Dictionary<string, string> MappingMinorNameDictionary;

        /// <summary>
        /// Names currently being resolved on this thread, used to stop resolve handlers from
        /// re-entering for the same name; it is created lazily because a thread-static initializer
        /// would only run on one thread.
        /// </summary>
        [ThreadStatic]
        private static HashSet<string> _resolvingNames;

        static SystemTypeResolver()
        { 
            var mappingTypenameDictionary = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
            {
                { "string",                       typeof (String) },
                { "int",                          typeof (Int32) },
                { "bool",                         typeof (Boolean) },
                { "byte",                         typeof (Byte) },
                { "byte[]",                       typeof (Byte[]) },
                { "double",                       typeof (Double) },
                { "float",                        typeof (Single) },
                { "long",                         typeof (Int64) },
                { "short",                        typeof (Int16) },
                { "System.Object",                typeof (object) },
                { "null",                         null },
                { "System.Windows.Media.Color",   typeof (System.Windows.Media.Color) },
                { "DateTime",                     typeof (System.DateTime) },
                { "System.Version",               typeof (System.Version) },
                { "System.Tuple<string,object>",  typeof(Tuple<string, object>) },
                { "System.Void",                  typeof (void) },
                { "Cognex.AlignPlus.HMI.Commands.DynamicCommand", typeof(DynamicCommand) },
                { "System.Collections.Generic.Dictionary`2[[System.String, mscorlib, Version=2.0.5.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.Object, mscorlib, Version=2.0.5.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]", typeof (Dictionary<string, Object>) },

                // IMPORTANT! In 4.0.0 update, Type name should be replaced using <see cref="GetNewName"/>
                { "System.Collections.Generic.Dictionary`2[[System.String, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.String, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]", typeof (Dictionary<string, string>) },

                { "Cognex.AlignPlus.Motion.Base.ActuatorStatus",   typeof (ActuatorStatus) },
                { "Cognex.AlignPlus.Motion.Base.MotionStatus",     typeof (MotionStatus) },
                { "Cognex.AlignPlus.Motion.Base.MotionPosition",   typeof (MotionPosition) },
                { "Cognex.AlignPlus.ImageCorrector.TrainCorrectorData", typeof (TrainCorrectorData) },

            };

            TypeMappingTable = mappingTypenameDictionary;

            MappingMinorNameDictionary = new Dictionary<string, string>
            {
                { "Cognex.AlignPlus.Common_Data", "VisMotionControls.1.00" },
                { "Cognex.AlignPlus.Common_Data.Internal", "VisMotionControls.1.00" },
                { "Cognex.AlignPlus.DeviceAccess.Internal", "VisMotionControls.1.00" },
                { "Cognex.AlignPlus.Syscon", "Syscon.1.00" },
                { "Cognex.AlignPlus.Common_UI", "VisMotionControls.1.00" },
                { "Cognex.AlignPlus.Common_UI.Internal", "VisMotionControls.1.00" },
                { "Cognex.AlignPlus.Common_UI.Syscon", "VisMotionControls.1.00" },
                { "Cognex.AlignPlus.Common_UI.Syscon.Internal", "VisMotionControls.1.00" },
                { "Cognex.AlignPlus.Common_Core", "VisMotionControls.1.00" },
                { "Cognex.AlignPlus.Common_Core.Internal", "VisMotionControls.1.00" },
                { "Cognex.AlignPlus.Common_Core.Syscon", "VisMotionControls.1.00" },
                { "Cognex.AlignPlus.Common_Core.Syscon.Internal", "VisMotionControls.1.00" },

                { "Conglomerate.1.00.00", "Conglomerate.1.00.01" },

                { "Cognex.VisSerialCommunication.1.00", "Cognex.Framework.1.00" },
                { "Cognex.DFRCommunication.1.04", "Cognex.Framework.1.00" },

                { "OCR.2.06", "All" }, 
                { "OCV.1.97", "All" }
            };

            // Assembly events resolve by assembly name; type events are passed on to the same path
            // only for designer types. The handlers are
            // registered only once this class is first used, because they are attached in the
            // static constructor.
            AppDomain.CurrentDomain.TypeResolve += CurrentDomain_ResolveTypeName;
            // CurrentDomain_TypeResolve is what receives assembly requests;
            // CurrentDomain_ResolveTypeName receives type requests.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_TypeResolve;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Type TypeFromName(string typeName)
        {
            // Normalizing first lets obsolete names reach the table; for example
            // "Conglomerate.1.00.00" becomes "Conglomerate.1.00.01" before any lookup.
            typeName = GetNewName(typeName);
            if (TypeMappingTable.ContainsKey(typeName))
            {
                // The "null" key yields a null Type rather than an error.
                return TypeMappingTable[typeName];
            }
            try
            {
                // Type.GetType passes a null assembly to ResolveType when the name carries no
                // assembly part; ResolveType then throws, and the catch below reports it like any
                // other failure.
                return Type.GetType(typeName, ResolveAssembly, ResolveType, throwOnError: true);
            }
            catch (Exception e)
            {
                // Every resolution failure surfaces as NotSupportedException, with the original
                // error kept as the inner exception.
                throw new NotSupportedException($"Type is not currently supported: {typeName}", e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string TypeToName(Type type)
        {
            // CASE 1. Get type name of .NET existing type
            foreach (KeyValuePair<string, Type> kvPair in TypeMappingTable)
            {
                // The first match wins; because table values are distinct, TypeToName(typeof(int))
                // is always "int" and TypeToName(null) is "null".
                if (kvPair.Value == type)
                {
                    // If .NET matching type is found, returns the name
                    return kvPair.Key;
                }
            }

            // CASE 2. Get type name by data-contract-attribute
            var dataContractAttribute = type.GetCustomAttributes(typeof (DataContractAttribute), false).OfType<DataContractAttribute>().FirstOrDefault();
            // Inherited attributes are not considered, and a missing attribute or an empty Name
            // falls through to the next case.
            if (!String.IsNullOrEmpty(dataContractAttribute?.Name))
            {
                return dataContractAttribute.Name;
            }

            // CASE 3. Types of this assembly are named by their short name, all others by assembly-qualified-name.
            if (type.Assembly == Assembly.GetExecutingAssembly())
            {
                return type.Name;
            }
            return type.AssemblyQualifiedName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsDesignerType(string typeName, bool ignoreCase)
        {
            // Only the prefix test honours ignoreCase; the name itself is not changed here.
            return typeName.StartsWith("Cognex.AlignPlus.", ignoreCase, System.Globalization.CultureInfo.InvariantCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsDesignerAssembly(AssemblyName assemblyName)
        {
            // Case-sensitive, unlike IsDesignerType with ignoreCase set.
            return assemblyName.FullName.StartsWith("Cognex.AlignPlus.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsInstalledAssembly(AssemblyName assemblyName)
        {
            return assemblyName.FullName.StartsWith("Cognex.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetNewName(string oldTypeId)
        {
            // Example: "Cognex.Designer.Obsolete.Foo.Bar, Cognex.Designer.Obsolete" loses its
            // assembly suffix, then becomes "Cognex.AlignPlus.Foo.Bar".
            if (oldTypeId.Contains("Cognex.Designer.Obsolete."))
            {
                if (oldTypeId.EndsWith(", Cognex.Designer.Obsolete"))
                {
                    oldTypeId = oldTypeId.Substring(0, oldTypeId.Length - ", Cognex.Designer.Obsolete".Length);
                }
                // Replace rewrites every occurrence, including ones inside generic arguments.
                oldTypeId = oldTypeId.Replace("Cognex.Designer.Obsolete.", "Cognex.AlignPlus.");
            }

            // Only a whole-string match is mapped; names that merely contain a key are returned as
            // they are.
            if (MappingMinorNameDictionary.ContainsKey(oldTypeId))
            {
                return MappingMinorNameDictionary[oldTypeId];
            }
            return oldTypeId;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Type ResolveType(Assembly assembly, string name, bool ignoreCase)
        {
            // Reached when the type name has no assembly part, so the caller's catch turns it into
            // NotSupportedException.
            if (assembly == null)
            {
                throw new ArgumentNullException(nameof(assembly));
            }
            // Example: "Cognex.AlignPlus.Motion.Base.MotionStatus" becomes
            // "Cognex.Designer.ProjectConverter.DataContracts.AlignPlus.Motion.Base.MotionStatus";
            // GetType returns null when nothing matches, which Type.GetType with throwOnError
            // reports as an error.
            string fullName = IsDesignerType(name, ignoreCase) ? $"Cognex.Designer.ProjectConverter.DataContracts.AlignPlus.{name.Substring("Cognex.AlignPlus.".Length)}" : name;
            return assembly.GetType(fullName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Assembly ResolveAssembly(string assemblyName)
        {
            return ResolveAssembly(new AssemblyName(assemblyName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Assembly ResolveAssembly(AssemblyName e)
        {
            // reference the wpf assembly and avoid later code dependencies on it
            if (IsDesignerAssembly(e))
            {
                // All designer assemblies collapse onto the converter's own assembly, where
                // ResolveType looks up the redirected type names.
                // (the converter's own assembly, named by this class: both starts, 049's and 428's, are built with it)
                return typeof(SystemTypeResolver).Assembly;
            }

            // This check must come after the designer check, because designer names also start
            // with "Cognex.".
            if (IsInstalledAssembly(e))
            {
                string installPath = Environment.GetEnvironmentVariable("INSTALLPATH");

                if (String.IsNullOrWhiteSpace(installPath))
                {
                    throw new ApplicationException("INSTALLPATH environment variable not set. ESC install incomplete?");
                }

                // Example: assembly name "Cognex.Framework.1.00" is looked up as
                // Cognex.Framework.1.00.dll in the Designer folder under INSTALLPATH; version and
                // culture in the request are not used.
                string fileSpec = Path.Combine(installPath, "Designer", $"{e.Name}.dll");
                if (!File.Exists(fileSpec))
                {
                    throw new FileNotFoundException("Assembly missing.", fileSpec);
                }

                // LoadFrom loads by path, so the file found here is used regardless of the
                // requested version.
                var loadedAssembly = Assembly.LoadFrom(fileSpec);
                if (loadedAssembly == null)
                {
                    throw new NotSupportedException("Assembly is not currently supported: " + fileSpec);
                }
                return loadedAssembly;
            }

            // All other names go through normal binding, which throws when the assembly cannot be
            // found.
            var existingAssembly = Assembly.Load(e);
            if (existingAssembly == null)
            {
                throw new NotSupportedException("Assembly is not currently supported: " + e);
            }
            return existingAssembly;
        }

        /// <summary>
        /// Type or assembly is not found, communicate .NET Framework for searching assemblies as plan B.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Assembly CurrentDomain_TypeResolve(object sender, ResolveEventArgs args)
        {
            _logger.Info("Resolve assembly {0}", args.Name);
            // Each thread gets its own set, so no locking is needed.
            if (_resolvingNames == null)
            {
                _resolvingNames = new HashSet<string>();
            }
            // A second request for a name already in progress on this thread, for example raised
            // by Assembly.Load inside ResolveAssembly, returns null so .NET stops searching
            // instead of recursing.
            if (!_resolvingNames.Add(args.Name))
            {
                return null;
            }
            Assembly result;
            try
            {
                result = ResolveAssembly(args.Name);
            }
            finally
            {
                // Removing the name even when resolution throws lets a later request for the same
                // name try again.
                _resolvingNames.Remove(args.Name);
            }
            // The resolver only returns after ResolveAssembly succeeded; its failures propagate as
            // exceptions to the code that raised the event.
            _logger.Info("Resolved assembly {0}", result.FullName);
            return result;
        }

        private static Assembly CurrentDomain_ResolveTypeName(object sender, ResolveEventArgs args)
        {
            // The type name is handed on as if it were an assembly name; for a name starting with
            // "Cognex.AlignPlus." (case-sensitive) this yields the converter's own assembly, and
            // any other type request is declined with null.
            return IsDesignerType(args.Name, false) ? CurrentDomain_TypeResolve(sender, args) : null;
        }
    }
}
