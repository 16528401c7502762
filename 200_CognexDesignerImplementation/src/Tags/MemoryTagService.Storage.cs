using System.IO;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Implementation.Tags
{
    /// <summary>
    /// The rest of MemoryTagService (MemoryTagService.11.cs): the register and tag manager it
    /// works with, the open project's storage, and the store of the persistent tags' values.
    /// </summary>
    public partial class MemoryTagService
    {
        private IPersistentTableStorage m_TagDB;

        private IRegister m_applicationContext => Host.Register;

        private ITagManager TagLinker => Host.Tags;

        private IProjectLocalStorage m_projectLocalStorage => Locator.Current.GetInstanceOrDefault<IProjectLocalStorage>();

        /// <summary>
        /// Opens the store of the persistent tags: a file in the project's tag data folder, or
        /// memory only when no project storage is there.
        /// </summary>
        protected override void OnStart()
        {
            // The store is opened first: tags loaded while the service starts read their values from it.
            var storage = m_projectLocalStorage;
            m_TagDB = storage == null
                ? (IPersistentTableStorage)new TemporaryStorage()
                : new FileTagStorage(Path.Combine(storage.GetAbsoluteProjectPath(@"LocalUserData\Designer_Data\Tags"), "PersistentTags.json"));
            base.OnStart();
        }
    }
}
