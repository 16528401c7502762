namespace Cognex.Utilities.Sdk.API.Controller.SecureConnectionConfiguration
{
    /// <summary>
    /// A custom certificate for a controller's secure connections: the certificate text and the
    /// text of its RSA private key.
    /// </summary>
    public class Certificate
    {
        public Certificate()
        {
        }

        public Certificate(string cert, string rsa)
        {
            Cert = cert;
            Rsa = rsa;
        }

        public string Cert { get; set; }

        public string Rsa { get; set; }
    }
}
