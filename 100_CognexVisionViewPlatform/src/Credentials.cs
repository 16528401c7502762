namespace Cognex.VisionView.Platform
{
    /// <summary>
    /// A user name and the password as the device keeps it (encrypted text).
    /// </summary>
    public class Credentials
    {
        public Credentials(string userName, string password)
        {
            UserName = userName;
            Password = password;
        }

        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
