namespace Cognex.Explorer.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Cognex.Dependency;
    using Cognex.Explorer.NetworkInterface;

    /// <summary>
    /// Stores Profiles to an implementation-defined location.
    /// </summary>
    public class NetworkProfileStore : INetworkProfileStore
    {
        private readonly IFileSystem fileSystem;
        private readonly ISerializer serializer;

        /// <summary>
        /// Initializes a new instance of the NetworkProfileStore class.
        /// </summary>
        /// <param name="fileSystem">
        /// A reference to the file system.
        /// </param>
        /// <param name="serializer">
        /// A reference to a serializer to serialize information on given stream.
        /// </param>
        public NetworkProfileStore(IFileSystem fileSystem, ISerializer serializer)
        {
            if (fileSystem == null)
                throw new ArgumentNullException(nameof(fileSystem));
            if (serializer == null)
                throw new ArgumentNullException(nameof(serializer));

            this.fileSystem = fileSystem;
            this.serializer = serializer;
        }

        /// <summary>
        /// Saves the given Network Profile to local storage.
        /// </summary>
        /// <param name="profile">
        /// Network Profile information to be saved.
        /// </param>
        public void SaveProfile(NetworkProfile profile)
        {
            // The folder is created before the open so the write has a folder to go into.
            if (!this.fileSystem.DirectoryExists(NetworkProfileStore.profilesFolder))
                this.fileSystem.CreateDirectory(NetworkProfileStore.profilesFolder);

            // The name relies on profilesFolder ending in a backslash; for a profile named "Line1"
            // it gives "...\Profiles\Line1.profile". Saving a second profile with the same
            // ProfileName writes to the same file.
            using (var stream = this.fileSystem.OpenWrite(NetworkProfileStore.profilesFolder + string.Format("{0}.profile", profile.ProfileName)))
            {
                this.serializer.Serialize(stream, profile);
            }
        }

        /// <summary>
        /// Returns an enumeration of available Network Profiles.
        /// </summary>
        /// <returns>
        /// An IEnumerable of Network Profiles available for use.
        /// </returns>
        public IEnumerable<NetworkProfile> GetProfiles()
        {
            // Creating the folder here means a first run yields an empty sequence instead of
            // searching a folder that does not exist.
            if (!this.fileSystem.DirectoryExists(NetworkProfileStore.profilesFolder))
                this.fileSystem.CreateDirectory(NetworkProfileStore.profilesFolder);

            foreach (var file in this.fileSystem.GetFiles(NetworkProfileStore.profilesFolder, "*.profile", SearchOption.TopDirectoryOnly))
            {
                using (var stream = this.fileSystem.OpenRead(file))
                {
                    // This is an iterator, so nothing runs until the caller enumerates, and the
                    // folder check also waits until then. Each file's stream is disposed once the
                    // caller moves past that profile. A file that fails to deserialize throws
                    // partway through the enumeration.
                    yield return this.serializer.Deserialize<NetworkProfile>(stream);
                }
            }
        }

        /// <summary>
        /// Deletes a profile
        /// </summary>
        /// <param name="profileName">Name of the profile to be deleted</param>
        public void Remove(string profileName)
        {
            // This builds the same file name that SaveProfile writes, so a profile is removed by
            // its ProfileName. A name with no stored file is ignored.
            string filename = Path.Combine(profilesFolder, $"{profileName}.profile");
            if (this.fileSystem.FileExists(filename))
                this.fileSystem.DeleteFile(filename);
        }

        /// <summary>
        /// Gets the path in which profiles are stored.
        /// </summary>
        private static string profilesFolder = Environment.GetFolderPath(
            Environment.SpecialFolder.CommonApplicationData) + @"\Cognex\Explorer\Profiles\";
    }
}
