/*
 * Collects three kinds of project settings and writes each one to its own JSON file under
 * Settings/. General settings come from the "projectData" entry of the "projectSettings"
 * dictionary. Plugin and profile settings are read from XML files. Load logs failures instead of
 * throwing them. Profile settings fall back to defaults, while the other two can stay unset, and
 * Save skips any that are null.
 */
namespace Cognex.Designer.ProjectConverter.Core.Services
{
   using System;
   using System.IO;

   using Cognex.Designer.ProjectConverter.DataContracts.Core;
   using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
   using Cognex.Designer.ProjectConverter.DataContracts.Implementation.Project;
   using Cognex.Designer.ProjectConverter.DataContracts.Plugin;
   using Cognex.Designer.ProjectConverter.Json;
   // (a using of Cognex.Designer.ProjectConverter.Services.Serialization dropped: no part holds it, nothing here uses it)

   using NLog;

   public partial class ProjectSettingsService : IApplicationService, ICustomSerializable
   {
      private static readonly Logger s_logger;

      private GeneralSettings m_generalSettings;
      private ProjectPluginSettings m_projectPluginSettings;
      private ProjectProfileSettings m_projectProfileSettings;

      public void Load(ProtoProjectFile file)
      {
         var settings = file.LoadObject<DataStateDictionary>("projectSettings");
         // A missing entry is only logged, and loading goes on to the XML files.
         if (!settings.TryGetValue("projectData", out this.m_generalSettings))
         {
            s_logger.Error("File or General settings not found");
         }

         // Any failure while opening or deserializing is logged and swallowed. The assignment is
         // then skipped, so the field keeps its earlier value, which is null on a new instance.
         try
         {
            using (var stream = (Stream) file.OpenFile("Settings/PluginProjectSettings.xml"))
            {
               this.m_projectPluginSettings = Serialization.DeserializeXml<ProjectPluginSettings>(stream);
            }
         }
         catch (Exception issue)
         {
            s_logger.Error<Exception>("Could not create ProjectPluginSettings", issue);
         }

         try
         {
            using (var stream = (Stream) file.OpenFile("Settings/ProjectProfileSettings.xml"))
            {
               this.m_projectProfileSettings = Serialization.DeserializeXml<ProjectProfileSettings>(stream);
            }
         }
         catch (FileNotFoundException issue)
         {
            s_logger.InfoException("No previous project settings found. Initialize with default settings", issue);
            this.m_projectProfileSettings = new ProjectProfileSettings
            {
               Name = "Project Settings",
               VersionStr = "1.0.0.0",
            };
         }
         catch (Exception issue)
         {
            s_logger.WarnException("Unexpected error reading project profile settings - initializing with default settings", issue);
            this.m_projectProfileSettings = new ProjectProfileSettings
            {
               Name = "Project Settings",
               VersionStr = "1.0.0.0",
            };
         }
      }

      /// <summary>
      /// The output names differ from the inputs: profile settings are written to
      /// projectLocationSettings.json. Each stream is disposed in finally, but a serialization
      /// exception still propagates and stops the remaining files from being written.
      /// </summary>
      public void Save(JsonProjectFile file)
      {
         // generalSettings
         Stream stream = null;
         if (this.m_generalSettings != null)
         {
            stream = (Stream) file.CreateFile("Settings/generalSettings.json");
            try
            {
               DefaultJsonSerializer.Serialize(this.m_generalSettings, stream);
            }
            finally
            {
               if (stream != null) {
                  stream.Dispose();
               }
            }
         }


         // pluginProjectSettings
         if (this.m_projectPluginSettings != null)
         {
            stream = (Stream) file.CreateFile("Settings/pluginProjectSettings.json");
            try
            {
               DefaultJsonSerializer.Serialize(this.m_projectPluginSettings, stream);
            }
            finally
            {
               if (stream != null)
               {
                  stream.Dispose();
               }
            }
         }

         // projectLocationSettings
         if (this.m_projectProfileSettings != null)
         {
            stream = (Stream) file.CreateFile("Settings/projectLocationSettings.json");
            try
            {
               DefaultJsonSerializer.Serialize(this.m_projectProfileSettings, stream);
            }
            finally
            {
               if (stream != null)
               {
                  stream.Dispose();
               }
            }
         }
      }

      /// <summary>
      /// Sets the logger before any Load call can need it.
      /// </summary>
      static ProjectSettingsService()
      {
         s_logger = LogManager.GetCurrentClassLogger();
      }
   }
}
