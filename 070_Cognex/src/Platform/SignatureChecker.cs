using System;
using System.Security.Cryptography.X509Certificates;

namespace Cognex.Platform
{
    /// <summary>
    /// Checks the Authenticode signature of a package file (written from the state manager's call): the
    /// file must carry a signature whose certificate has the given subject and, when asked, a chain that
    /// builds to a trusted root. Any failure (no signature, another signer, a broken chain, a platform
    /// that cannot read the signature) rejects the file; the reason is in <see cref="LastError"/>.
    /// </summary>
    public class SignatureChecker
    {
        public string LastError { get; private set; }

        public bool IsValidSignature(string path, bool checkChain, string subject)
        {
            LastError = null;
            try
            {
                var certificate = new X509Certificate2(X509Certificate.CreateFromSignedFile(path));
                if (!string.Equals(certificate.Subject, subject, StringComparison.OrdinalIgnoreCase))
                {
                    LastError = "Signed by " + certificate.Subject;
                    return false;
                }
                if (checkChain)
                {
                    using (var chain = new X509Chain())
                    {
                        if (!chain.Build(certificate))
                        {
                            LastError = chain.ChainStatus.Length > 0 ? chain.ChainStatus[0].StatusInformation : "The certificate chain does not build";
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                LastError = e.Message;
                return false;
            }
        }
    }
}
