namespace Cognex.Telvaren
{
   using System;
   using Cognex.Telvaren.Diagnostics;
   using Cognex.Telvaren.Imaging;
   using System.ComponentModel;
   using System.Collections.Generic;
   using System.Reflection;
   using System.Globalization; 
   using Microsoft.Win32;
   using System.IO;
   using Cognex.Telvaren.ComponentModel;
   using Cognex.Telvaren.PlugIn;

   /// <summary>
   /// Static entry point for the front end. Every cached member is created on first use and then
   /// kept, except the system manager, which is dropped when it is disposed.
   /// </summary>
   public static class TelvarenApplication
   {      
      private static ITelvarenConfigurationSource __configuration = null;
      private static ITelvarenImageConfigurationSource __imageConfiguration = null;
      private static ITelvarenSystemManager __systemManager = null;
      private static ITelvarenPlugInManager __plugInManager = null;

      // cache of the system manager types we found initially
      // We don't need to do this discovery every time because
      // we will never add any system manager adapters on the
      // box while the application is running.
      private static Type[] __managerTypes = null;

      /// <summary>
      /// Discovery runs once under the class lock, and later calls return the same array even when
      /// it is empty. Sources are tried in a fixed order: adapter subfolders, then the adapter
      /// root, then the configured assembly names. A file that already supplied a type is not
      /// loaded again.
      /// </summary>
      public static Type[] SystemManagerTypes
      {
         get
         {
            lock (typeof(TelvarenApplication))
            {
               if (__managerTypes == null)
               {
                  var managerTypes = new List<Type>();

                  // A null or missing adapter path only skips the folder search; the configured
                  // assemblies are still tried.
                  if((Configuration.InstalledAdapterPath != null) && Directory.Exists(Configuration.InstalledAdapterPath))
                  {
                     foreach (string folder in Directory.GetDirectories(Configuration.InstalledAdapterPath))
                     {
                        LoadAdaptersFromFolder(folder, managerTypes);
                     }
                     LoadAdaptersFromFolder(Configuration.InstalledAdapterPath, managerTypes);
                  }

                  foreach (string systemManagerAssembly in Configuration.InstalledSystemManagerAssemblies)
                  {
                     // Declared outside the try so the log message can name the assembly. It stays
                     // empty if the failure happens before the name is built.
                     string altClassName = string.Empty;
                     try
                     {
                        string sysmanagerName = systemManagerAssembly;
                        // Configured names carry no framework suffix, so ".CF" is added for both
                        // the duplicate check and the fallback load.
                        sysmanagerName += ".CF";
                        if (!AlreadyLoaded(sysmanagerName + ".dll", managerTypes))
                        {
                           // try to load alternate class if one for this current framework exists
                           // and prefer that version over the built-in one
                           altClassName = Assembly.GetExecutingAssembly().FullName.Replace("Cognex.Telvaren.Framework", systemManagerAssembly);
                           // The alternate name is taken from the running assembly's full name, so
                           // the alternate build must share its version, culture and key. A failed
                           // load is swallowed and the next name is tried.
                           Assembly sysmanagerAssembly = null;
                           try { sysmanagerAssembly = Assembly.Load(altClassName); }
                           catch { }
                           if (sysmanagerAssembly == null)
                           {
                              try { sysmanagerAssembly = Assembly.Load(sysmanagerName); }
                              catch { }
                           }
                           if (sysmanagerAssembly == null)
                           {
                              // When neither name loads, the entry is skipped without a log entry.
                              continue;
                           }

                           // The framework and interface assemblies are never searched whole, so
                           // their own types are never listed as adapters. One library holds every
                           // part here, so the alternate name above is the framework's own: of it,
                           // only the public system managers in the configured name's namespace count.
                           if (sysmanagerAssembly == Assembly.GetExecutingAssembly())
                           {
                              Type[] types;
                              try { types = sysmanagerAssembly.GetTypes(); }
                              catch (ReflectionTypeLoadException e) { types = e.Types; }
                              foreach (Type type in types)
                                 if (type != null && type.Namespace == systemManagerAssembly && type.IsPublic && !type.IsAbstract && typeof(ITelvarenSystemManager).IsAssignableFrom(type))
                                    managerTypes.Add(type);
                              continue;
                           }

                           if (sysmanagerAssembly == typeof(ITelvarenSystemManager).Assembly)
                           {
                              continue;
                           }

                           FindSystemManagers(sysmanagerAssembly, managerTypes);
                        }
                     }
                     catch (Exception ex)
                     {
                        // A failing assembly is logged and skipped, and discovery continues with
                        // the rest.
                        TelvarenTrace.TraceError("Exception trying to load system manager from " + altClassName + "\r\n" + ex.Message);
                     }
                  }
                  __managerTypes = managerTypes.ToArray();
               }
            }
            return __managerTypes;
         }
      }

      /// <summary>
      /// Only *.dll files are considered. Every file is loaded before any is searched, so
      /// AlreadyLoaded here only sees types found in earlier calls. A failure in either pass is
      /// logged for that assembly and does not stop the others.
      /// </summary>
      private static void LoadAdaptersFromFolder(string folder, List<Type> managerTypes)
      {
         string[] files = Directory.GetFiles(folder, "*.dll"); // API only downloads are dlls
         List<Assembly> assemblies = new List<Assembly>();
         foreach (string filename in files)
         {
            try
            {
               if (!AlreadyLoaded(Path.GetFileName(filename), managerTypes))
               {
                  Assembly sysmanagerAssembly = null;
                  try { sysmanagerAssembly = Assembly.LoadFrom(filename); }
                  catch (System.Exception)
                  {
                     continue; // it is entirely possible something we find is not a .NET assembly at all or targets a different framework
                  }
                  if (sysmanagerAssembly == null)
                  {
                     continue;
                  }

                  if (sysmanagerAssembly == Assembly.GetExecutingAssembly())
                  {
                     continue;
                  }

                  if (sysmanagerAssembly == typeof(ITelvarenSystemManager).Assembly)
                  {
                     continue;
                  }

                  assemblies.Add(sysmanagerAssembly);
               }
            }
            catch (Exception ex)
            {
               TelvarenTrace.TraceError("Exception trying to load system manager from " + filename + "\r\n" + ex.Message);
            }
         }

         foreach (Assembly sysmanagerAssembly in assemblies)
         {
            try
            {
               FindSystemManagers(sysmanagerAssembly, managerTypes);
            }
            catch (Exception ex)
            {
               TelvarenTrace.TraceError("Exception trying to fin system managers in " + sysmanagerAssembly.FullName + "\r\n" + ex.Message);
            }
         }
      }

      /// <summary>
      /// Compares the bare file name, ignoring case, with the module of each type found so far. A
      /// full path never matches.
      /// </summary>
      private static bool AlreadyLoaded(string filename, List<Type> managerTypes)
      {
         foreach (Type type in managerTypes)
         {
            if (string.Compare(filename, type.Module.Name, true) == 0)
            {
               return true;
            }
         }
         return false;
      }

      /// <summary>
      /// Exceptions, for example from GetTypes, propagate to the caller, which logs them.
      /// </summary>
      private static void FindSystemManagers(Assembly assembly, List<Type> managerTypes)
      {
         // Now that manager types can be defined that run on a different framework than the default assembly
         // we can't just test the type's base class since the types in the assemblies are different based on
         // the compiled framework and we only compare against the default framework
         Type dynamicManagerType = assembly.GetType("Cognex.Telvaren.Implementation.TelvarenQuickLoadSystemManager");
         if (dynamicManagerType != null)
         {
            // When the quick-load type exposes a static non-public Types property, its list is
            // taken as is and the assembly is not scanned.
            PropertyInfo pi = dynamicManagerType.GetProperty("Types", BindingFlags.Static | BindingFlags.NonPublic);
            if (pi != null)
            {
               Type[] types = (Type[])pi.GetValue(dynamicManagerType, null);
               managerTypes.AddRange(types);
               return;
            }
         }

         // look for ITelvarenSystemManager definitions in the assembly if it can't tell us it's type information directly
         Type[] pluginTypes = assembly.GetTypes();
         // Interfaces count as abstract, so only concrete public types are added.
         foreach (Type type in pluginTypes)
         {
            // Same reasoning as above, we'll just check the interface
            if (type.IsPublic && !type.IsAbstract && typeof(ITelvarenSystemManager).IsAssignableFrom(type))
            {
               managerTypes.Add(type);
            }
         }
      }

      /// <summary>
      /// The core assembly's name comes from replacing "Framework" in this assembly's full name, so
      /// both must share version, culture and key.
      /// </summary>
      private static Assembly GetCoreAssembly()
      {
         Assembly coreAssembly = Assembly.Load(Assembly.GetExecutingAssembly().FullName.Replace("Framework", "Core"));
         if (coreAssembly == null)
         {
            throw new InvalidOperationException("Unable to load Cognex.Telvaren.Core in order to create the TELVAREN system manager.");
         }
         return coreAssembly;
      }

      /// <summary>
      /// Every call adds one reference under the lock, including the call that creates the manager,
      /// so each caller holds one reference. The manager type needs a non-public parameterless
      /// constructor.
      /// </summary>
      public static ITelvarenSystemManager GetSystemManager()
      {
         lock (typeof(TelvarenApplication))
         {
            if (__systemManager == null)
            {
               try
               {
                  Assembly coreAssembly = GetCoreAssembly();
                  Type managerType = coreAssembly.GetType("Cognex.Telvaren.ComponentModel.Implementation.TelvarenSystemManager");
                  if (managerType == null)
                  {
                     throw new InvalidOperationException("Unable to get TelvarenSystemManager type in order to create the TELVAREN system manager.");
                  }
                  __systemManager = (ITelvarenSystemManager)managerType.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { }, null).Invoke(null);
                  // Clearing the cache on dispose makes the next call build a new manager instead
                  // of returning the disposed one.
                  __systemManager.Disposed += new EventHandler(__systemManager_Disposed);
       
                  // Whichever of the two managers is created second registers the system manager's
                  // plug-in service. The pair is wired the same way in either creation order.
                  if (__plugInManager != null)
                  {
                     __plugInManager.AddPlugIn(__systemManager.GetService(typeof(ITelvarenPlugIn)) as ITelvarenPlugIn);
                  }
               }
               catch (Exception exc)
               {
                  // Only the messages of the exception and its inner exception are carried into
                  // the new one.
                  throw new InvalidOperationException("Unable to create the TELVAREN system manager." + "\n Exception: " + exc.Message + (exc.InnerException != null ? " Inner: " + exc.InnerException.Message : ""));
               }
            }
            ((ITelvarenReferenceCount)__systemManager).AddReference();
         }
         return __systemManager;
      }

      private static void __systemManager_Disposed(object sender, EventArgs e)
      {
         __systemManager = null;
      }

      /// <summary>
      /// Unlike GetSystemManager, no reference is counted; every call returns the same instance.
      /// </summary>
      public static ITelvarenPlugInManager GetPlugInManager()
      {
         lock (typeof(TelvarenApplication))
         {
            if (__plugInManager == null)
            {
               try
               {
                  Assembly coreAssembly = GetCoreAssembly();
                  Type managerType = coreAssembly.GetType("Cognex.Telvaren.PlugIn.Implementation.TelvarenPlugInManager");
                  if (managerType == null)
                  {
                     throw new InvalidOperationException("Unable to get TelvarenPlugInManager type in order to create the TELVAREN plugIn manager.");
                  }
                  __plugInManager = (ITelvarenPlugInManager)managerType.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { }, null).Invoke(null);
                  if (__systemManager != null)
                  {
                     __plugInManager.AddPlugIn(__systemManager.GetService(typeof(ITelvarenPlugIn)) as ITelvarenPlugIn);
                  }
               }
               catch (Exception exc)
               {
                  throw new InvalidOperationException("Unable to create the TELVAREN plugIn manager." + "\n" + exc.Message);
               }
            }
         }
         return __plugInManager;
      }

      /// <summary>
      /// Gets or sets the configuration source
      /// </summary>
      public static ITelvarenConfigurationSource Configuration
      {
         // Built on first read with the current UI culture, a touchscreen UI and an unknown
         // application type. Culture reads go through here, so the first Culture access also
         // creates it.
         get
         {
            if (__configuration == null)
            {
               var coreAssembly = GetCoreAssembly();

               var configType = coreAssembly.GetType("Cognex.Telvaren.ComponentModel.Implementation.TelvarenDefaultPropertyConfiguration");
               if (configType == null)
               {
                  throw new InvalidOperationException("Unable to get TelvarenDefaultPropertyConfiguration type in order to create the TELVAREN Application.");
               }

               Type[] types = new Type[] { typeof(CultureInfo), typeof(UIType), typeof(ApplicationType) };
               object[] values = new object[] { CultureInfo.CurrentUICulture, UIType.Touchscreen, ApplicationType.Unknown };
               __configuration = (ITelvarenConfigurationSource)configType.GetConstructor(types).Invoke(values);
            }
            return __configuration;
         }
         set
         {
            // Null is rejected, so once a configuration is set it is never replaced by the default
            // again.
            if (value == null)
            {
               throw new ArgumentNullException("The configuration cannot be null"); ;
            }

            __configuration = value;
         }
      }

      /// <summary>
      /// Gets or sets the image configuration source
      /// </summary>
      public static ITelvarenImageConfigurationSource ImageConfiguration
      {
         get
         {
            // The default image configuration needs a public parameterless constructor.
            if (__imageConfiguration == null)
            {
               var coreAssembly = GetCoreAssembly();

               var configType = coreAssembly.GetType("Cognex.Telvaren.Imaging.Implementation.TelvarenDefaultImageConfiguration");
               if (configType == null)
               {
                  throw new InvalidOperationException("Unable to get TelvarenDefaultImageConfiguration type in order to create the TELVAREN Application.");
               }

               object[] values = new object[] { };
               Type[] types = new Type[] { };
               __imageConfiguration = (ITelvarenImageConfigurationSource)configType.GetConstructor(types).Invoke(values);
            }
            return __imageConfiguration;
         }
         set
         {
            if (value == null)
            {
               throw new ArgumentNullException("The image configuration cannot be null"); ;
            }

            __imageConfiguration = value;
         }
      }

      #region Culture Changed Event
      /// <summary>
      /// This is event is for internal use only. It is fired just before the
      /// culture is changed to notify internal TELVAREN elements to reload any static
      /// resources.
      /// </summary>
      [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
      public static event EventHandler InternalCultureChanged;

      /// <summary>
      /// An event delegate fired when the Culture is changed
      /// </summary>
      public static event EventHandler CultureChanged;
      #endregion

      /// <summary>
      /// Gets or sets the culture the application should be running under 
      /// </summary>
      public static CultureInfo Culture
      {
         get
         {
            if (TelvarenApplication.Configuration != null)
            {
               return TelvarenApplication.Configuration.CurrentCulture;
            }
            else return CultureInfo.CurrentUICulture;
         }
         // The steps run in this order: store and check the culture, write the registry, replace
         // the process-wide defaults, flush, notify internal listeners, then notify outside ones.
         // Internal resources are therefore reloaded before outside code reacts.
         set
         {
            if (value == null)
            {
               throw new ArgumentNullException("value");
            }

            TelvarenTrace.TraceInformation("Changing culture to " + value.Name);

            TelvarenApplication.Configuration.CurrentCulture = value;

            try
            {
               // Skip the entire culture thing if we don't have a good culture to work with
               // Especially important in the composite UI app block since they likes to reset the culture 
               // to thread's default culture "en-US" all the time.
               var tempCulture = TelvarenApplication.Configuration.CurrentCulture.NumberFormat;
            }
            catch
            {
               // A culture whose NumberFormat cannot be read is replaced by en-US in the
               // configuration.
               TelvarenApplication.Configuration.CurrentCulture = new CultureInfo("en-US");
            }

            // Writes the decimal LCID of the configuration culture, which may be the en-US
            // fallback, as the key's default value (the empty name; Mono takes no null name).
            Registry.SetValue(@"HKEY_CURRENT_USER\Control\Panel\Desktop\MultiUILanguageId", string.Empty, TelvarenApplication.Configuration.CurrentCulture.LCID.ToString(), RegistryValueKind.String);

            // Updates the system-wide default (fields of the framework's CultureInfo; Mono has none such).
            // (CurrentCulture and CurrentUICulture only.)
            typeof(CultureInfo).GetField("m_userDefaultCulture", BindingFlags.Static | BindingFlags.NonPublic)?.SetValue(null, value);
            typeof(CultureInfo).GetField("m_userDefaultUICulture", BindingFlags.Static | BindingFlags.NonPublic)?.SetValue(null, value);

            // Registry must be flushed before notifying clients since they will better reflect the
            // new culture in case they check the registry again
            Registry.CurrentUser.Flush();

            // Notify TELVAREN that they need to refresh their static resources
            if (InternalCultureChanged != null)
            {
               // Both events are raised with a null sender and empty arguments.
               InternalCultureChanged(null, EventArgs.Empty);
            }

            // Notify parties outside TELVAREN library
            if (CultureChanged != null)
            {
               CultureChanged(null, EventArgs.Empty);
            }

            // Force singletons to be garbage collected and recreated.
            GC.Collect();

            TelvarenTrace.TraceInformation("Changed culture to " + value.Name);
         }
      }

      /// <summary>
      /// Runs interface and writes it to the Windows Application Log
      /// </summary>
      /// <param name="source">Name a source of code that is in possible critical state</param>
      /// <param name="ex">Exception caused by the error in critical state</param>
      public static void LogCriticalException(string source, Exception ex)
      {
         TelvarenTrace.LogCriticalException(source, ex);
      }
   }
}
