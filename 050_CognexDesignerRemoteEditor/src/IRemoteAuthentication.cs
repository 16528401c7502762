namespace Cognex.Designer.Remote.Editor
{
    /// <summary>
    /// Logs the editor in to the connected controller and keeps the last user's credentials (see RemoteAuthentication).
    /// </summary>
    public interface IRemoteAuthentication
    {
        string LastUserName { get; }

        string LastPassword { get; }

        void SaveAutoLoginInfo(string username, string password);

        void DeleteAutoLoginInfo();

        void LoadAutoLoginInfo(out string username, out string password);

        void LoginAs();

        void Login();
    }
}
