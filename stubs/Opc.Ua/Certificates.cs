// Stand-in for the OPC UA .NET stack's application configuration and certificate stores (Opc.Ua): a store is a
// directory of certificate files; finding and deleting work on the certificates' thumbprints there.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace Opc.Ua
{
    public partial class ApplicationConfiguration
    {
        public SecurityConfiguration SecurityConfiguration { get; set; }
    }

    public class SecurityConfiguration
    {
        public CertificateIdentifier ApplicationCertificate { get; set; }
        public CertificateTrustList TrustedPeerCertificates { get; set; }
    }

    public class CertificateStoreIdentifier
    {
        public string StorePath { get; set; }
        public ICertificateStore OpenStore() => new DirectoryCertificateStore(StorePath);
    }

    public class CertificateTrustList : CertificateStoreIdentifier { }

    public class CertificateIdentifier : CertificateStoreIdentifier
    {
        public string Thumbprint { get; set; }
        public string SubjectName { get; set; }
        public X509Certificate2 Certificate { get; set; }

        /// <summary>The certificate in the store whose thumbprint (or else subject) is this identifier's.</summary>
        public Task<X509Certificate2> Find(string password)
        {
            if (Certificate != null) return Task.FromResult(Certificate);
            var found = DirectoryCertificateStore.Load(StorePath).FirstOrDefault(c =>
                Thumbprint != null ? string.Equals(c.Thumbprint, Thumbprint, StringComparison.OrdinalIgnoreCase)
                                   : SubjectName != null && c.Subject.Contains(SubjectName));
            if (found != null) Certificate = found;
            return Task.FromResult(found);
        }
    }

    public interface ICertificateStore : IDisposable
    {
        Task<bool> Delete(string thumbprint);
    }

    internal class DirectoryCertificateStore : ICertificateStore
    {
        private readonly string path;
        public DirectoryCertificateStore(string path) { this.path = path; }

        internal static X509Certificate2[] Load(string path) =>
            string.IsNullOrEmpty(path) || !Directory.Exists(path) ? new X509Certificate2[0]
                : Directory.GetFiles(path).Select(f => { try { return new X509Certificate2(f); } catch { return null; } })
                    .Where(c => c != null).ToArray();

        public Task<bool> Delete(string thumbprint)
        {
            var deleted = false;
            if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
                foreach (var file in Directory.GetFiles(path))
                {
                    try
                    {
                        using (var c = new X509Certificate2(file))
                            if (!string.Equals(c.Thumbprint, thumbprint, StringComparison.OrdinalIgnoreCase)) continue;
                    }
                    catch { continue; }
                    File.Delete(file);
                    deleted = true;
                }
            return Task.FromResult(deleted);
        }

        public void Dispose() { }
    }
}
