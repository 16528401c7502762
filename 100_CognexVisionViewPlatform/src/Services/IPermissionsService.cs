/*
 * Gets and sets the current user and password, and checks either a password alone or a
 * user-password pair.
 */
namespace Cognex.VisionView.Platform.Services
{
    public interface IPermissionsService
    {
        string GetUser();
        void SetUser(string name);
        bool VerifyPassword(string password);
        void SetPassword(string password);
        bool VerifyCredentials(string user, string password);
    }
}
