namespace Cognex.Designer.Core.Project
{
    /// <summary>
    /// The folders where the application keeps its data: common to all users, private to the
    /// user, and the user's public (documents) folder for projects and templates.
    /// </summary>
    public interface IApplicationFolders
    {
        string GetCommonAppDataFolder(bool versionSpecific);

        string GetPrivateUserDataFolder(bool versionSpecific);

        string GetPublicUserDataFolder();
    }
}
