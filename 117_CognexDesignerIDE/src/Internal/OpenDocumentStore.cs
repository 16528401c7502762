using System;
using System.Composition;
using System.IO;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Serialization.Json;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.IDE.Internal
{
    /// <summary>
    /// The local store of the open documents: one file per project, user view and mode in the user's
    /// configuration folder (beside the layouts), so the view manager reopens the documents that were
    /// open when the project, view or mode is entered again.
    /// </summary>
    [Export(typeof(IOpenDocumentStore)), Shared]
    internal class OpenDocumentStore : IOpenDocumentStore
    {
        private static readonly ILogger Log = LogManager.GetLogger(typeof(OpenDocumentStore));

        private readonly IApplicationFolders _applicationFolders;

        [ImportingConstructor]
        public OpenDocumentStore(IApplicationFolders applicationFolders)
        {
            _applicationFolders = applicationFolders;
        }

        public OpenDocuments GetOpenDocuments(IGeneralProjectSettings settings, IUserView view, DevEnvMode devEnvMode)
        {
            string path = GetPath(settings, view, devEnvMode);
            try
            {
                if (File.Exists(path))
                    return new DefaultJsonSerializer().Deserialize<OpenDocuments>(File.ReadAllText(path)) ?? new OpenDocuments();
            }
            catch (Exception e)
            {
                Log.ErrorException("Failed to read the open documents", e);
            }

            return new OpenDocuments();
        }

        /// <summary>
        /// The given set decides which documents stay; a stored document that stays keeps its later
        /// activation time.
        /// </summary>
        public void StoreOpenDocuments(IGeneralProjectSettings setting, IUserView view, DevEnvMode devEnvMode, OpenDocuments openDocuments)
        {
            OpenDocuments stored = GetOpenDocuments(setting, view, devEnvMode);
            stored.Update(openDocuments);
            Save(GetPath(setting, view, devEnvMode), stored);
        }

        public void UpdateLastActivationTime(IGeneralProjectSettings setting, IUserView view, DevEnvMode mode, string document, DateTime time)
        {
            OpenDocuments stored = GetOpenDocuments(setting, view, mode);
            stored.UpdateLastActivationTime(document, time);
            Save(GetPath(setting, view, mode), stored);
        }

        private static void Save(string path, OpenDocuments documents)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, new DefaultJsonSerializer().Serialize(documents));
            }
            catch (Exception e)
            {
                Log.ErrorException("Failed to store the open documents", e);
            }
        }

        private string GetPath(IGeneralProjectSettings settings, IUserView view, DevEnvMode mode)
        {
            // For example project Line1, mode Program and layout ID 3 give "Line1_Program_3.documents".
            string fileName = string.Format("{0}_{1}_{2}.documents", settings?.Settings?.ProjectName, mode, view.LayoutID);
            return Path.Combine(_applicationFolders.GetPrivateUserDataFolder(true), "configuration", fileName);
        }
    }
}
