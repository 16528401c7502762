namespace Cognex.Utilities.Sdk.API.Controller.SecureConnectionConfiguration
{
    /// <summary>
    /// The network certificate service a controller asks for its certificates: the service's
    /// address and the password the controller signs in to it with.
    /// </summary>
    public class Cns
    {
        public Cns()
        {
        }

        public Cns(string address, string password)
        {
            Address = address;
            Password = password;
        }

        public string Address { get; set; }

        public string Password { get; set; }
    }
}
