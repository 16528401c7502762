using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Linq;
using System.Text.RegularExpressions;

namespace Cognex.VisionPro.Implementation.Internal
{
    public partial class CogTypeResolveUtils
    {
        #region Privates

        static private string _strMatchVersion = @",\s*Version\s*=[^,\]]*";
        static private string _strMatchCulture = @",\s*Culture\s*=[^,\]]*";
        static private string _strMatchPublicKeyToken = @",\s*PublicKeyToken\s*=[^,\]]*";
        /// <summary>
        /// Group 1 is the simple name with the product namespace prefix and group 3 is the version
        /// text. A match also needs the fixed public key token somewhere after the version.
        /// </summary>
        static private Regex _reVisionPro = new Regex(@"^(Cognex\.VisionPro[^,]*)(,.*Version=)([^,]*)(,.*PublicKeyToken=ef0f902af9dee505.*)");
        static private Regex _reSystem = new Regex(@"^System\..*");
        /// <summary>
        /// Any one of these tokens anywhere in the string is enough; no other part of the name is
        /// checked.
        /// </summary>
        static private Regex _reMicrosoft = new Regex(@"PublicKeyToken=b77a5c561934e089|PublicKeyToken=b03f5f7f11d50a3a|PublicKeyToken=31bf3856ad364e35|PublicKeyToken=89845dcd8080cc91");
        /// <summary>
        /// A backtick that is not escaped by a backslash marks generic arity, as in "List`1". A
        /// backtick at index 0 never matches because the pattern needs a character before it.
        /// </summary>
        static private Regex _reGeneric = new Regex(@"[^\\]`");
        /// <summary>
        /// Keyed by the exact reference text, so the same assembly written with other spacing or
        /// another version gets its own entry. Access is guarded by locking this dictionary.
        /// </summary>
        static private Dictionary<string, CogLatestAssemblyInfo> latestAssemblyInfoCache_ = new Dictionary<string, CogLatestAssemblyInfo>();
        /// <summary>
        /// Built once on the first lookup and not rebuilt afterwards. It maps an element type full
        /// name to an assembly full name.
        /// </summary>
        static private Dictionary<string, string> vproTypeLookupCache = null;

        #endregion

        #region Cog methods

        /// <summary>
        /// Serializable so that a copy can come back across the application domain boundary.
        /// </summary>
        [Serializable]
        public class CogLatestAssemblyInfo
        {
            public Boolean FoundAssembly;
            public Boolean HasCogSerializationBinderAttribute;
            public Boolean UseLatest;
            public Boolean HasCustomBinder;
            public string CustomBinderType;
            public string CustomBinderAssembly;
            public string FullName;

            public CogLatestAssemblyInfo()
            {

            }

            /// <summary>
            /// Callers always get a copy, so changing a returned object never changes the cached
            /// entry.
            /// </summary>
            public CogLatestAssemblyInfo(CogLatestAssemblyInfo other)
            {
                this.FoundAssembly = other.FoundAssembly;
                this.HasCogSerializationBinderAttribute = other.HasCogSerializationBinderAttribute;
                this.UseLatest = other.UseLatest;
                this.HasCustomBinder = other.HasCustomBinder;
                this.CustomBinderType = other.CustomBinderType;
                this.CustomBinderAssembly = other.CustomBinderAssembly;
                this.FullName = other.FullName;
            }
        }
        /// <summary>
        /// This is serializable rather than marshalled by reference, so CreateInstanceAndUnwrap
        /// hands back a copy of the object built in the other domain. Whatever it loaded stays in
        /// that domain.
        /// </summary>
        [Serializable]
        class CogLatestAssemblyInfoGetter
        {
            public CogLatestAssemblyInfo Info = new CogLatestAssemblyInfo();

            public CogLatestAssemblyInfoGetter(string assemblyRef)
            {
                // The version number is removed from the reference, so that the assembly is loaded by its partial name.
                string assemblyRefWithoutVersion = RemoveVersion(assemblyRef);
                // When nothing is found by partial name, FoundAssembly stays false and the other
                // fields keep their defaults.
                Assembly asm = Assembly.LoadWithPartialName(assemblyRefWithoutVersion);
                if (asm != null)
                {
                    Info.FoundAssembly = true;
                    Info.FullName = asm.FullName;
                    CogSerializationBinderAttribute cogSerializationBinderAttributeInstance = (CogSerializationBinderAttribute)System.Attribute.GetCustomAttribute(asm, typeof(CogSerializationBinderAttribute));
                    if (cogSerializationBinderAttributeInstance != null)
                    {
                        Info.HasCogSerializationBinderAttribute = true;

                        // UseLatest and the binder fields are only set when the attribute is
                        // present.
                        Info.UseLatest = cogSerializationBinderAttributeInstance.UseLatestVersionBinder;

                        Info.HasCustomBinder = !String.IsNullOrEmpty(cogSerializationBinderAttributeInstance.CustomBinder);
                        if (Info.HasCustomBinder)
                        {
                            // The binder text is parsed as a type name with an assembly part. Only
                            // its names are recorded here; the binder itself is not created.
                            CogTypeSpec customBinderSpec = CogTypeSpec.Parse(cogSerializationBinderAttributeInstance.CustomBinder);
                            Info.CustomBinderAssembly = customBinderSpec.AssemblyFullName;
                            Info.CustomBinderType = customBinderSpec.FullName;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// given a partially qualified name of an assembly, it applies the rules of a serialization binder to return the fully 
        /// qualified name of the appropriate assembly - that is, generally the latest version of the named assembly, but
        /// possibly another custom serialization binder or the exact same version as a partially qualified name if 
        /// requested via an attribute
        /// </summary>
        /// <param name="assemblyRef"></param>
        /// <returns></returns>
        static public CogLatestAssemblyInfo GetLatestAssemblyInfo(string assemblyRef)
        {
            // The whole probe, including creating and unloading a domain, runs under the lock, so
            // callers asking for different references also wait on each other.
            lock (latestAssemblyInfoCache_)
            {
                if (latestAssemblyInfoCache_.ContainsKey(assemblyRef))
                {
                    return new CogLatestAssemblyInfo(latestAssemblyInfoCache_[assemblyRef]);
                }

                // in this other domain we won't have any of the state of the serialization binder set (because we're not serializing), so we don't have to set it back.
                AppDomain otherDomain = AppDomain.CreateDomain(Guid.NewGuid().ToString());
                try
                {
                    // The constructor runs in the other domain with assemblyRef as its only
                    // argument. If it throws, the exception reaches the caller, nothing is cached,
                    // and finally still unloads the domain.
                    CogLatestAssemblyInfoGetter infoWrng = (CogLatestAssemblyInfoGetter)otherDomain.CreateInstanceAndUnwrap(
                        typeof(CogLatestAssemblyInfoGetter).Assembly.FullName,
                        typeof(CogLatestAssemblyInfoGetter).FullName,
                        true,
                        BindingFlags.Default,
                        null,
                        new object[] { assemblyRef },
                        null, null, null);
                    if (infoWrng.Info != null)
                    {
                        // Stored even when FoundAssembly is false, so a missing assembly is not
                        // probed again for the same reference text.
                        latestAssemblyInfoCache_.Add(assemblyRef, infoWrng.Info);
                    }
                    CogLatestAssemblyInfo info = new CogLatestAssemblyInfo(infoWrng.Info);
                    return info;
                }
                finally
                {
                    // Unloading drops every assembly the probe loaded; only the copied info
                    // survives.
                    AppDomain.Unload(otherDomain);
                }
            }
        }

        /// <summary>
        /// Runs in a separate domain and uses reflection-only loads, so no code in the scanned
        /// assemblies runs and nothing stays loaded in the calling domain. The map comes back by
        /// serialization.
        /// </summary>
        [Serializable]
        class CogTypeMapCreator
        {
            public Dictionary<string, string> TypeAssemMap = null;
            public CogTypeMapCreator()
            {
                TypeAssemMap = new Dictionary<string, string>();

                List<Assembly> TypeDefinitionAssemblies = new List<Assembly>();
                // Only files directly in the install folder that match the pattern are scanned,
                // and names containing ".Interop." are skipped below.
                string[] vproAssemblies = Directory.GetFiles(CogReferencedAssembly.ExpandedVisionProPath, "Cognex.VisionPro.*dll", SearchOption.TopDirectoryOnly);
                foreach (string assembly in vproAssemblies)
                {
                    if (!assembly.Contains(".Interop."))
                    {
                        TypeDefinitionAssemblies.Add(Assembly.ReflectionOnlyLoadFrom(assembly));
                    }
                }

                var currentDomain = AppDomain.CurrentDomain;

                // Reflection-only loads do not resolve dependencies by themselves. This handler
                // loads each requested dependency by name, and it must be attached before
                // GetExportedTypes walks the types.
                currentDomain.ReflectionOnlyAssemblyResolve += new ResolveEventHandler(currentDomain_ReflectionOnlyAssemblyResolve);

                foreach (Assembly asm in TypeDefinitionAssemblies)
                {
                    AssemblyName asmName = new AssemblyName(asm.FullName);

                    // Only assemblies whose version equals this assembly's version contribute, so
                    // other versions in the same folder are ignored.
                    if (asmName.Version != GetVisionProAssemblyVersion())
                    {
                        continue;
                    }

                    Type[] types = null;

                    types = asm.GetExportedTypes();

                    foreach (Type t in types)
                    {
                        string elementTypeName = CogTypeResolveUtils.GetElementTypeNameFromAQNorFullName(t.FullName);
                        // Add throws on a duplicate key, so a type name exported by two scanned
                        // assemblies makes the whole map build fail.
                        TypeAssemMap.Add(elementTypeName, asmName.FullName);
                    }
                }
            }

            private Assembly currentDomain_ReflectionOnlyAssemblyResolve(object sender, ResolveEventArgs args)
            {
                return Assembly.ReflectionOnlyLoad(args.Name);
            }
        }

        /// <summary>
        /// Given a typeName, attempts to return the full name of the Cognex.VisionPro assembly of the installed version
        /// that defines the type with the matching typeName
        /// </summary>
        /// <param name="typeName"></param>
        /// <returns></returns>
        static public string SearchVisionProAssembliesForType(string typeName)
        {
            // If building the map throws, the cache stays null and the next call tries again.
            if (vproTypeLookupCache == null)
            {
                AppDomain otherDomain = AppDomain.CreateDomain(Guid.NewGuid().ToString());
                try
                {
                   CogTypeMapCreator creator = (CogTypeMapCreator)otherDomain.CreateInstanceAndUnwrap(typeof(CogTypeMapCreator).Assembly.FullName,typeof(CogTypeMapCreator).FullName);
                   vproTypeLookupCache = creator.TypeAssemMap;
                }
                finally
                {
                    AppDomain.Unload(otherDomain);
                }
            }

            // Exact, case-sensitive match on the element type name; an unknown name gives "".
            if (vproTypeLookupCache.ContainsKey(typeName))
            {
                return vproTypeLookupCache[typeName];
            }
            return "";
        }
        /// <summary>
        /// given an assembly name, return the appropriate assembly for loading - which could be a specific Vpro or other
        /// assembly (such as .NET Framework components - basically anything ...)
        /// </summary>
        /// <param name="assemblyNameString"></param>
        /// <returns></returns>
        static private Assembly ResolveAssembly(string assemblyNameString)
        {
            Assembly assembly = null;

            if (string.IsNullOrEmpty(assemblyNameString))
            {
                throw new ArgumentNullException("assemblyName");
            }

            // Names that carry one of the listed tokens are first loaded exactly as given. The
            // probe is only used when that load finds no file.
            if (CogTypeResolveUtils.IsMicrosoftAssembly(assemblyNameString))
            {
                // Microsoft DLLs cannot be overridden. Check to see if they are already loaded ...
                try
                {
                    assembly = Assembly.Load(assemblyNameString);
                }
                catch (FileNotFoundException)
                {
                }

                if (assembly == null)
                {
                    // ... otherwise, look up the assembly in the general local windows assembly cache.
                    // I don't think microsoft assemblies should use this serialization scheme, but we'll allow it ...
                    CogLatestAssemblyInfo info = GetLatestAssemblyInfo(assemblyNameString);
                    if (info.FoundAssembly)
                    {
                        assembly = Assembly.Load(info.FullName);
                    }
                }
            }
            else
            {
                // Parsed before probing, so a malformed assembly name throws here.
                AssemblyName asmNameObj = new AssemblyName(assemblyNameString);

                CogLatestAssemblyInfo info = GetLatestAssemblyInfo(assemblyNameString);

                if (!info.FoundAssembly)
                {
                    if (assemblyNameString.StartsWith("Cognex.VisionPro"))
                    {
                        // Load the installed version of the VisionPro DLL, irrespective of the version number specified.
                        //
                        asmNameObj.Version = CogTypeResolveUtils.GetVisionProAssemblyVersion();
                        asmNameObj.CultureInfo = CogTypeResolveUtils.GetVisionProCulture();
                        asmNameObj.SetPublicKeyToken(CogTypeResolveUtils.GetVisionProPublicKeyToken());
                        // Assembly.Load throws rather than returning null when the installed copy
                        // cannot be loaded.
                        assembly = Assembly.Load(asmNameObj.FullName);
                    }

                    if (assembly == null)
                    {
                        // Last ditch effort - assume that the assembly was previously loaded in this domain,
                        // and stop all other bets off ...
                        //
                        Assembly[] asmArr = System.AppDomain.CurrentDomain.GetAssemblies();
                        foreach (Assembly asmObj in asmArr)
                        {
                            AssemblyName patchedAsmNameObj = new AssemblyName(asmObj.FullName);
                            // Matches on simple name only. The first loaded assembly with that
                            // name is used, whatever its version.
                            if (patchedAsmNameObj.Name == asmNameObj.Name)
                            {
                                assembly = asmObj;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // The found name is used when the attribute asks for the latest version or
                    // when it matches the product pattern. Otherwise the exact requested name is
                    // loaded below.
                    if ((info.UseLatest)
                      || IsVisionProAssembly(info.FullName))
                    {
                        assembly = Assembly.Load(info.FullName);
                    }
                }

                if (assembly == null)
                {
                    // This is equivalent to what the framework would do by itself ...
                    assembly = Assembly.Load(assemblyNameString);
                }
            }
            if (assembly == null)
            {
                // Assembly.Load throws rather than returning null, so this is reached only from
                // the first branch when the probe found nothing.
                throw new FileLoadException("Unable to resolve Assembly: " + assemblyNameString);
            }
            return assembly;
        }

        /// <summary>
        /// given an assembly and a typename, tries to find a type in that assembly. If given a null assembly, will search
        /// every assembly until it is found
        /// </summary>
        /// <param name="asm"></param>
        /// <param name="typeName"></param>
        /// <returns></returns>
        static private Type ResolveType(Assembly asm, string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                throw new ArgumentNullException("typeName");
            }
            Type type = null;
            // Null when the type name had no assembly part.
            Assembly myAssembly = asm;
            //Scan the assemblies loaded in the current appdomain for the type.
            if (myAssembly == null)
            {
                Assembly[] asmArr = System.AppDomain.CurrentDomain.GetAssemblies();
                foreach (Assembly a in asmArr)
                {
                    //Try and get the custom Type
                    type = a.GetType(typeName);
                    if (type != null)
                    {
                        myAssembly = a;
                        break;
                    }
                }
            }

            if ((myAssembly == null) && typeName.StartsWith("Cognex.VisionPro."))
            {
                // When the map has no entry, the empty name makes Assembly.Load throw; the public
                // ResolveType reports that as a TypeLoadException.
                string versionMatchingAssemblyName = CogTypeResolveUtils.SearchVisionProAssembliesForType(typeName);
                myAssembly = Assembly.Load(versionMatchingAssemblyName);
                type = myAssembly.GetType(typeName);
            }

            if (myAssembly == null)
            {
                throw new TypeLoadException("Could not resolve type '" + typeName + "'");
            }

            // The binder attribute on the assembly holding the type can redirect it. The binder is
            // created in this domain from the type name recorded in the attribute, and a non-null
            // result replaces the type found by name.
            CogSerializationBinderAttribute cogSerializationBinderAttributeInstance = (CogSerializationBinderAttribute)System.Attribute.GetCustomAttribute(myAssembly, typeof(CogSerializationBinderAttribute));
            if ((cogSerializationBinderAttributeInstance != null) && (cogSerializationBinderAttributeInstance.CustomBinder != null))
            {
                SerializationBinder customBinder = null;

                CogTypeSpec customBinderSpec = CogTypeSpec.Parse(cogSerializationBinderAttributeInstance.CustomBinder);

                System.Runtime.Remoting.ObjectHandle resolveObj = Activator.CreateInstance(customBinderSpec.AssemblyFullName, customBinderSpec.FullName);
                customBinder = (SerializationBinder)resolveObj.Unwrap();

                if (customBinder != null)
                {
                    // The binder gets the holding assembly's full name and the plain type name; if
                    // it returns null, lookup falls back to GetType below.
                    type = customBinder.BindToType(myAssembly.FullName, typeName);
                }
            }

            if (type == null)
            {
                // With throwOnError true, a missing type throws TypeLoadException here.
                type = myAssembly.GetType(typeName, true);
            }

            if (type == null)
            {
                throw new TypeLoadException("Could not resolve type '" + typeName + "'");
            }
            return type;
        }


        /// <summary>
        /// Matches anywhere in the text, so both a bare assembly name and a full type name with an
        /// assembly part work.
        /// </summary>
        static public bool IsMicrosoftAssembly(string assemblyName)
        {
            Match match = _reMicrosoft.Match(assemblyName);
            if (match.Success)
            {
                return true;
            }
            return false;
        }

        static public bool IsVisionProAssembly(string assemblyName)
        {
            Match match = _reVisionPro.Match(assemblyName);
            // only for this incarnation of VisionPro
            if (match.Success && match.Groups.Count == 5)
            {
                return true;
            }
            return false;
        }

        static public bool IsSystemType(string typeName)
        {
            Match match = _reSystem.Match(typeName);
            if (match.Success)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Case-insensitive, and every Version part is removed, including those inside bracketed
        /// generic arguments.
        /// </summary>
        static public string RemoveVersion(string typeName)
        {
            string output = Regex.Replace(typeName, _strMatchVersion, "", RegexOptions.IgnoreCase);
            return output;
        }
        static public string RemoveCulture(string typeName)
        {
            string output = Regex.Replace(typeName, _strMatchCulture, "", RegexOptions.IgnoreCase);
            return output;
        }
        static public string RemovePublicKey(string typeName)
        {
            string output = Regex.Replace(typeName, _strMatchPublicKeyToken, "", RegexOptions.IgnoreCase);
            return output;
        }
        static public string RemoveStrongNameDetails(string typeName)
        {
            typeName = RemoveVersion(typeName);
            typeName = RemoveCulture(typeName);
            typeName = RemovePublicKey(typeName);
            return typeName;
        }

        static public bool ContainsGenericTypeInformation(string typeName)
        {
            return _reGeneric.Match(typeName).Success;
        }

        /// <summary>
        /// The executing assembly's version, culture and token stand for the installed product
        /// assemblies.
        /// </summary>
        static public Version GetVisionProAssemblyVersion()
        {
            AssemblyName assemblyNameObj = new AssemblyName(Assembly.GetExecutingAssembly().FullName);
            return assemblyNameObj.Version;
        }

        static public CultureInfo GetVisionProCulture()
        {
            AssemblyName assemblyNameObj = new AssemblyName(Assembly.GetExecutingAssembly().FullName);
            return assemblyNameObj.CultureInfo;
        }

        static public byte[] GetVisionProPublicKeyToken()
        {
            AssemblyName assemblyNameObj = new AssemblyName(Assembly.GetExecutingAssembly().FullName);
            return assemblyNameObj.GetPublicKeyToken();
        }
        #endregion

        #region New methods
        /// <summary>
        /// Given a type name (that is, the full name or full name + aqn for a type), parse the type using the 
        /// type name resolution algorithms, and return the type object
        /// </summary>
        /// <param name="typeName"></param>
        /// <returns></returns>
        static public System.Type ResolveType(String typeName)
        {
            System.Type resolvedType = null;
            try
            {
                CogTypeSpec currentTypeSpec = CogTypeSpec.Parse(typeName);
                // Both resolvers are always supplied, so every assembly part goes through
                // ResolveAssembly and every base name through ResolveType.
                resolvedType = currentTypeSpec.Resolve(ResolveAssembly, ResolveType, true, true);
            }
            catch (TypeLoadException)
            {
                // A TypeLoadException is rethrown unchanged; any other failure, including parse
                // errors, is wrapped with the original as inner exception.
                throw;
            }
            catch (Exception ex)
            {
                throw new TypeLoadException("Failed to resolve the Type: " + typeName, ex);
            }

            if (resolvedType != null)
            {
                return resolvedType;
            }

            throw new TypeLoadException("Failed to resolve the Type: " + typeName);
        }

        /// <summary>
        /// Given a typename (that is, the full name or full name + aqn for a type), returns the assemblyname component of the 
        /// aqn
        /// </summary>
        /// <param name="typeName"></param>
        /// <returns></returns>
        static public string GetAssemblyName(string typeName)
        {
            CogTypeSpec currentTypeSpec = CogTypeSpec.Parse(typeName);
            return currentTypeSpec.AssemblyFullName;
        }

        /// <summary>
        /// Given a type name, returns the 'nice' name (as in the full name or full name + aqn for a type minus the 
        /// 'box' notation)
        /// </summary>
        /// <param name="typeName"></param>
        /// <returns></returns>
        static public string GetTypeDisplayName(string typeName)
        {
            CogTypeSpec currentTypeSpec = CogTypeSpec.Parse(typeName);
            return currentTypeSpec.SimpleName;
        }

        /// <summary>
        /// Given a type AQN or FullName (for types that are complex types - e.g. array or template type)
        /// return just the name of the element type.
        /// </summary>
        /// <param name="aQNorFullName">AQN or FullName</param>
        /// <returns></returns>
        public static string GetElementTypeNameFromAQNorFullName(string aQNorFullName)
        {
            // Cuts at the first unescaped '(', '*', '&' or ','. For example, "Ns.T&" and "Ns.T,
            // Asm" both give "Ns.T", while "Ns.T[]" is kept whole.
            StringBuilder name = new StringBuilder();
            for (int i = 0; i < aQNorFullName.Length; i++)
            {
                // check for special characters
                if (IsChar(aQNorFullName, i, '(') || IsChar(aQNorFullName, i, '*') || IsChar(aQNorFullName, i, '&') || IsChar(aQNorFullName, i, ','))
                {
                    // special character i found, throw away the rest of the text
                    break;
                }
                name.Append(aQNorFullName[i]);
            }

            return name.ToString().Trim(); // remove extra space between type name and special character
        }

        #endregion

        #region utilities for GetElementTypeNameFromAQNorFullName
        private static bool IsChar(string testString, int index, char searchChar)
        {
            // A character at index 0 is never special, which also keeps the Substring start at
            // index - 1 valid.
            if (index == 0)
            {
                return false;
            }

            string chars = testString.Substring(index - 1, 2);
            if (chars[1] != searchChar)
            {
                return false;
            }
            // special character might be at index, but might be \\ to designate literal in string instead
            return !(chars[0] == '\\'); // if not \\ then indicate that special string is found
        }
        #endregion
    }
}
