using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Cognex.Launcher.Sdk.Properties;

namespace zalsaren.Launcher.Sdk.Internal.InSightController
{
    // since a client certificate is requires to receive a response from an InSight Toolkit
    // we are preloading a client certificate to be sent with HTTP Requests
    // and disabling certificate chain validation for requests that send it
    public static class Certificate
    {
        private static X509CertificateCollection _clientCertCollection;

        static Certificate()
        {
            ServicePointManager.ServerCertificateValidationCallback += ServerCertificateValidationCallback;
        }

        public static X509CertificateCollection ClientCertificateCollection
        {
            get
            {
                return _clientCertCollection
                    ?? (_clientCertCollection = new X509CertificateCollection(new X509Certificate[] {
                        new X509Certificate2(Cognex.Launcher.Sdk.Properties.Resources.rootCA, string.Empty)
                    }));
            }
        }

        private static bool ServerCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
            {
                return true;
            }
            var request = sender as HttpWebRequest;
            if (sslPolicyErrors == SslPolicyErrors.RemoteCertificateChainErrors && request != null && _clientCertCollection != null)
            {
                foreach (X509Certificate clientCert in _clientCertCollection)
                {
                    if (request.ClientCertificates.Contains(clientCert))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
