namespace Cognex.Explorer.Common.AppServices
{
    /// <summary>
    /// Defines common folders including one user private application folder and one public machine private 
    /// folder. 
    /// 
    /// In both cases the appFolderName has been formerly set in WMEXRUCManaged.cfg in the tuple "appName" as in 
    /// "appName=MyApp". The value may be changed in the cfg, but the default is same as the name of the 
    /// application action itself and the folder name that will be returned using this interface in C#. 
    /// 
    /// Implementations:
    /// returns "%ALLUSERSPROFILE%\\Cognex (target name)\\appFolderName\\ReleaseInfo.Major.Minor.Micro...", 
    /// "%ALLUSERSPROFILE%\\Cognex\\appFolderName\\ReleaseInfo.Major.Minor.Micro...",
    /// "%APPDATA%\\Cognex (target name)\\appFolderName", 
    /// "%ALLUSERSPROFILE%\\Cognex (target name)\\appFolderName"
    /// 
    /// depending on which version is requested
    ///
    /// Thus, the private one is either "public" to all users or the appropriate Cognex public folder for explorer and its /cognex variants.
    /// and so on. One shouldn't rely on these names, because they may change in a future release. Instead use the 
    /// appropriate functions in this Interface.
    /// </summary>
    public interface IApplicationUserFolders : IHostService
    {
        /// <summary>
        /// Returns a folder shared by all users that is not tied to a version, so its data survives
        /// upgrades.
        /// </summary>
        string GetPublicUserDataFolder();

        /// <summary>
        /// Specifies whether or not the requested folder is version specific.
        /// Version specific implies that the version information will be appended to the folder name.
        /// </summary>
        /// <param name="versionSpecific"></param>
        /// <returns></returns>
        string GetPrivateUserDataFolder(bool versionSpecific); // Nulls all data on folders owned by this action that do not match current version

        /// <summary>
        /// Specifies whether or not the requested folder is version specific.
        /// Version specific implies that the version information will be appended to the folder name.
        /// Nulls all data on folders owned by this action that do not match the current version information
        /// </summary>
        /// <param name="versionSpecific"></param>
        /// <returns></returns>
        string GetCommonAppDataFolder(bool versionSpecific); // Nulls all data on folders owned by this action that do not match current version
                                                             // Regardless of version-specific status this folder implies Common/Public/All Users and  is not generally recommended for storing user data.
    }

}
