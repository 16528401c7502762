namespace Cognex.Designer.Authentication.Internal
{
    public partial class StandardAuthentication
    {
        /// <summary>The users table's column that Authenticate compares the password with: the "Password"
        /// column that UserTable's Update Password query writes.</summary>
        private const string UserId = "Password";
    }
}
