namespace Cognex.Designer.Core.Project
{
    using System.Net;

    /// <summary>
    /// Keeps the user name and password that the editor logs in to a controller with (the host application stores them).
    /// </summary>
    public interface IUserCredentialStorage
    {
        NetworkCredential Load();

        void Save(NetworkCredential userCredentials);
    }
}
