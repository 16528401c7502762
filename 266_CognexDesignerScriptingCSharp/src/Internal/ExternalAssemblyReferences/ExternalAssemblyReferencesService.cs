namespace Cognex.Designer.Scripting.CSharp.Internal.ExternalAssemblyReferences
{
   using System;
   using System.Collections.Generic;
   using System.IO;
   using System.Linq;
   using System.Reflection;
   using System.Runtime.Serialization;
   using System.Text;
   using System.Windows;
   using System.Windows.Interop;

   using Cognex.Designer.Core;
   using Cognex.Designer.Core.Internal;
   using Cognex.Designer.Core.ObjectModel.Internal;
   using Cognex.Designer.Core.Project;
   using Cognex.Designer.Core.Project.Settings;
   using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
   using Cognex.Diagnostics.Logging;

   using Microsoft.Win32;

   using static Cognex.Designer.Scripting.CSharp.Properties.Resources;

   [DataContract(Name = nameof(ExternalAssemblyReferenceSettings))]
   public partial class ExternalAssemblyReferenceSettings : IProjectSetting, IExternalReferenceProvider
   {
      /// <summary>
      /// The settings key
      /// </summary>
      public static readonly string SettingsKey;

      [DataMember(Name = "ExternalReferences")]
      private ScriptReferenceList externalReferences;

      /// <summary>
      /// The path converter
      /// </summary>
      private IEnvironmentPathConverter pathConverter;

      /// <summary>
      /// Gets the name.
      /// </summary>
      public string Name => SettingsKey;

      /// <summary>
      /// Gets the required feature.
      /// </summary>
      public string RequiredFeature => null;

      /// <summary>
      /// Adds the specified reference.
      /// </summary>
      /// <param name="reference">The reference.</param>
      public void Add(string reference)
      {
         // References are stored in their environment-based form, so input is converted before it
         // is added or compared. SetPathConverter must have been called first, because the
         // converter is not serialized and stays null until then.
         var pathWithEnvironment = this.pathConverter.ConvertToFilePathWithEnviroment(reference);

         this.externalReferences.Add(pathWithEnvironment);
      }

      /// <summary>
      /// Determines whether the given assembly is contained in the external references list.
      /// </summary>
      /// <param name="assembly">The assembly filename.</param>
      /// <returns>true if the assembly is in the list of references.</returns>
      public bool ContainsReference(string assembly)
      {
         var filePath = this.pathConverter.ConvertToAbsoluteFilePath(assembly);
         return this.ExternalReferences.Any(p => p.Equals(filePath, StringComparison.OrdinalIgnoreCase));
      }

      /// <summary>
      /// Removes the specified reference.
      /// </summary>
      /// <param name="reference">The reference.</param>
      public void Remove(string reference)
      {
         var referenceFilePath = this.pathConverter.ConvertToFilePathWithEnviroment(reference);

         // The match ignores case, and only the first match is removed, so any duplicate entries
         // remain.
         var itemToRemove = this.externalReferences.FirstOrDefault(r => string.Equals(r, referenceFilePath, StringComparison.OrdinalIgnoreCase));
         if (itemToRemove != null)
         {
            this.externalReferences.Remove(itemToRemove);
         }
      }

      /// <summary>
      /// Sets the path converter.
      /// </summary>
      /// <param name="pathConverter">The path converter.</param>
      public void SetPathConverter(IEnvironmentPathConverter pathConverter)
      {
         this.pathConverter = pathConverter;
      }

      /// <summary>
      /// Initializes static members of the <see cref="ExternalAssemblyReferenceSettings"/> class.
      /// </summary>
      static ExternalAssemblyReferenceSettings()
      {
         SettingsKey = ExternalAssemblies;
      }

      public ExternalAssemblyReferenceSettings()
      {
         // DataContract deserialization skips constructors, so for a loaded project this list
         // comes from the data member instead.
         externalReferences = new ScriptReferenceList(new string[] { });
      }
   }

   [LayerAttribute(ApplicationLayer.Presentation, -1e6)]
   [Cognex.Designer.Core.TypeName("CSharpExternalAssemblyReferencesService")]
   public partial class ExternalAssemblyReferencesService : ProjectComponentContainerService, IProjectSettingHost
   {
      public const string RegisteredName = "ExternalProjectReferencesService";

      private const string TypeName = "CSharpExternalAssemblyReferencesService";

      /// <summary>
      /// The path converter
      /// </summary>
      private readonly IEnvironmentPathConverter pathConverter;

      /// <summary>
      /// Provider for all (valid) types that are visible to the Script Editor
      /// <para>
      /// Analyzes an assembly and stores the types in tables. This allows the
      /// script editor to do automatic type discovery and Intellisense.
      /// </para>
      /// <para>
      /// The types from the internal databases are loaded automatically, as well.
      /// </para>
      /// </summary>
      private readonly ICSharpTypeProvider typeProvider;

      /// <summary>
      /// The logger
      /// </summary>
      private static readonly ILogger LoggerObject = LogManager.GetLogger(typeof(ExternalAssemblyReferencesService));

      /// <summary>
      /// The field where the setting is stored
      /// </summary>
      private ExternalAssemblyReferenceSettings settings;

      /// <summary>
      /// Gets or sets the settings.
      /// </summary>
      [Saved]
      public ExternalAssemblyReferenceSettings Settings
      {
         get => this.settings;
         set
         {
            // Every settings instance, including a deserialized one without a converter, is wired
            // to the converter and the type provider here. Assigning null fails at
            // SetPathConverter.
            this.settings = value;
            this.settings.SetPathConverter(this.pathConverter);
            this.typeProvider.ExternalReferenceProvider = value;
         }
      }

      /// <summary>
      /// Gets the setting.
      /// </summary>
      /// <returns>
      /// The project setting
      /// </returns>
      public IProjectSetting GetSetting() => this.Settings;

      /// <summary>
      /// Gets the name of the service.
      /// </summary>
      /// <returns>The name of the service.</returns>
      protected override string GetServiceName() => TypeName;

      /// <summary>
      /// Initializes a new instance of the <see cref="ExternalAssemblyReferencesService"/> class.
      /// </summary>
      /// <param name="projectSource">The project source.</param>
      public ExternalAssemblyReferencesService(
         IProjectSource projectSource,
         IProjectOverrideConfiguration projectOverrideConfiguration,
         ICSharpTypeProvider typeProvider,
         IEnvironmentPathConverter pathConverter)
         : base(projectSource, projectOverrideConfiguration)
      {
         this.typeProvider = typeProvider;
         this.pathConverter = pathConverter;
         this.Settings = new ExternalAssemblyReferenceSettings();
         this.Settings.SetPathConverter(pathConverter);
      }

      /// <summary>
      /// Called when component container is attempting to start.
      /// </summary>
      /// <exception cref="AbortStartupException">The user declined browsing for the missing assemblies.</exception>
      protected override void OnStart()
      {
         base.OnStart();

         // The list is copied first because Remove changes the underlying collection while this
         // loop runs.
         foreach (var script in this.Settings.ExternalReferences.ToList())
         {
            // Internal assemblies are matched by file name alone, so an entry with that name is
            // dropped whatever folder it points to.
            if (this.typeProvider.IsInternalAssembly(Path.GetFileName(script)))
            {
               this.Settings.Remove(script);
            }
         }

         // This copy is taken after pruning, so only the remaining external entries are loaded or
         // reported missing.
         var scriptReferenceList = this.Settings.ExternalReferences.ToList();

         var missingAssemblies = new List<string>();

         foreach (var script in scriptReferenceList)
         {
            // A null result marks the reference as missing. Missing ones are collected rather than
            // reported at once, so the user sees a single dialog for all of them.
            var customAssemblyDefinition = this.typeProvider.LoadAssembly(script, AssemblyMustExistTag, true);
            if (customAssemblyDefinition != null)
            {
               var assemblyName = AssemblyName.GetAssemblyName(customAssemblyDefinition.AssemblyPath);
               AppDomain.CurrentDomain.Load(assemblyName);
               continue;
            }

            LoggerObject.Debug(Properties.Resources.NotExternalReference + script);
            missingAssemblies.Add(script);
         }

         if (missingAssemblies.Count > 0)
         {
            this.LogMissingAssemblies(missingAssemblies);
         }
      }

      private void LogMissingAssemblies(List<string> missingAssemblies)
      {
         var message = new StringBuilder();
         message.AppendFormat(
            TheFollowing0AssembliesWereNotFoundInTheProper,
            missingAssemblies.Count);

         message.AppendLine();
         message.AppendLine();

         // The dialog lists at most ten names. With 15 missing, the header still says 15, ten
         // names follow, and then "...".
         foreach (var missingReference in missingAssemblies.Take(10))
         {
            message.AppendLine(missingReference);
         }

         if (missingAssemblies.Count > 10)
         {
            message.AppendLine("...");
         }

         message.AppendLine();
         message.AppendLine(CognexStronglySuggestsBrowsingTheFileSystemAnd);
         message.AppendLine();
         message.AppendLine(DoYouWantToBrowseForTheMissingAssemblies);
         message.AppendLine(WarningBySelectingNoAndContinuingAtStartupThe);

         var dialogResult = MessageBox(message.ToString());

         // Closing a YesNoCancel box without choosing also yields Cancel, which aborts startup. No
         // continues startup and logs each missing assembly as a startup error.
         if (dialogResult == MessageBoxResult.Cancel)
         {
            LoggerObject.Info(DeclinedBrowsingForTheMissingAssemblies);
            throw new AbortStartupException(
               string.Format(string.Empty, missingAssemblies.Count),
               true);
         }
         else if (dialogResult == MessageBoxResult.Yes)
         {
            LoggerObject.Info(AcceptedBrowsingForTheMissingAssemblies);

            // Each missing assembly gets its own file dialog. A failure for one logs an error and
            // moves on to the next, so one bad pick never stops the rest.
            foreach (var browseForMissingAssembly in missingAssemblies)
            {
               var fileName = Path.GetFileName(browseForMissingAssembly);

               var openFileDialog = new OpenFileDialog { Multiselect = false };
               // The filter's pattern is the exact file name, so the dialog only lists files with
               // that name.
               openFileDialog.Filter = fileName + " | " + fileName;
               openFileDialog.Title = SelectMissingAssembly + fileName;

               var result = openFileDialog.ShowDialog();
               // ShowDialog returns a nullable bool. Anything other than true, such as cancel or
               // close, counts as not found.
               if (result != true)
               {
                  SystemLog.LogStartupError(string.Format(
                     TheFollowingAssemblyCannotBeFoundAtTheGiven,
                     browseForMissingAssembly), null, ReferencedAssemblies);
                  continue;
               }

               // The name check still applies because the user can type any name into the dialog.
               // It is case-insensitive, so "A.dll" matches "a.dll".
               if (!openFileDialog.SafeFileName.Equals(fileName, StringComparison.InvariantCultureIgnoreCase))
               {
                  SystemLog.LogStartupError(string.Format(
                     TheNameOfTheSelectedFile0DoesNotMatchTheName, openFileDialog.FileName, fileName), null, ReferencedAssemblies);
                  continue;
               }

               var customAssemblyDefinition = this.typeProvider.LoadAssembly(openFileDialog.FileName, AssemblyMustExistTag, true);

               if (customAssemblyDefinition == null)
               {
                  SystemLog.LogStartupError(string.Format(
                     TheBrowsedAssemblyCouldNotBeLoaded0,
                     openFileDialog.FileName), null, ReferencedAssemblies);
                  continue;
               }

               var assemblyName = AssemblyName.GetAssemblyName(customAssemblyDefinition.AssemblyPath);
               AppDomain.CurrentDomain.Load(assemblyName);
               this.Settings.Remove(browseForMissingAssembly);
            }
         }
         else if (dialogResult == MessageBoxResult.No)
         {
            LoggerObject.Info(AskedForMissingAssembliesToBeImportedButNo);

            missingAssemblies.ForEach(missingReference => SystemLog.LogStartupError(
               string.Format(TheFollowingAssemblyCannotBeFoundAtTheGiven, missingReference),
               null,
               ReferencedAssemblies));
         }
      }

      private static MessageBoxResult MessageBox(string message)
      {
         // If the process has no main window, or the window is not hosted by WPF, there is no
         // source. A new topmost window then owns the box so it is not hidden behind other
         // windows.
         var source = HwndSource.FromHwnd(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
         if (!(source?.RootVisual is Window owner))
         {
            owner = new System.Windows.Window { Topmost = true };
         }

         // A WPF window can only be used from its own thread. Off that thread the call is
         // marshalled, and Invoke blocks until the user answers.
         return owner.CheckAccess()
            ? System.Windows.MessageBox.Show(owner, message, MissingExternalReferences, MessageBoxButton.YesNoCancel, MessageBoxImage.Warning)
            : owner.Dispatcher.Invoke(() => System.Windows.MessageBox.Show(owner, message,
               MissingExternalReferences, MessageBoxButton.YesNoCancel, MessageBoxImage.Warning));
      }
   }
}
