/*
 * Decides which server certificates HTTPS connections accept and exposes a client certificate
 * collection, both built from the embedded rootCA resource. The static constructor adds the
 * validation callback to ServicePointManager the first time the class is used. From then on, the
 * callback applies to every connection in the application domain that goes through
 * ServicePointManager.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Sdk.Properties;

namespace Cognex.Launcher.Sdk.Internal.InSightController
{
    public static class Certificate
    {
        private static X509CertificateCollection _clientCertCollection;

        static Certificate()
        {
            ServicePointManager.ServerCertificateValidationCallback += ServerCertificateValidationCallback;
        }

        public static X509CertificateCollection ClientCertificateCollection
        {
            // Created on first read and reused afterwards.
            get { return _clientCertCollection ?? (_clientCertCollection = new X509CertificateCollection(new X509Certificate[] {new X509Certificate2(Resources.rootCA, string.Empty)})); }
        }

        private static bool ServerCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
            {
                return true;
            }

            // sslPolicyErrors is a flags value, so this equality holds only when chain errors are
            // the sole problem; a name mismatch, alone or with chain errors, falls through to
            // false.
            if (sslPolicyErrors == SslPolicyErrors.RemoteCertificateChainErrors && certificate != null)
            {
                return IsIssuedByRootCa(certificate);
            }

            return false;
        }

        private static bool IsIssuedByRootCa(X509Certificate certificate)
        {
            var root = new X509Certificate2(Resources.rootCA, string.Empty);
            var deviceChain = new X509Chain();
            deviceChain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            // Allowing an unknown authority lets Build succeed when the embedded root is not in
            // the machine's trust store; the thumbprint check below then requires the chain to end
            // at that exact root.
            deviceChain.ChainPolicy.VerificationFlags = X509VerificationFlags.AllowUnknownCertificateAuthority;
            deviceChain.ChainPolicy.ExtraStore.Add(root);
            if (!deviceChain.Build(new X509Certificate2(certificate)))
            {
                return false;
            }

            var chainRoot = deviceChain.ChainElements[deviceChain.ChainElements.Count - 1].Certificate;
            return string.Equals(chainRoot.Thumbprint, root.Thumbprint, StringComparison.OrdinalIgnoreCase);
        }
    }
}
