using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Tests.Certificates;
using Xunit;

namespace Tests.Certificate
{
    // The three certificate starts share the handler's files (under the machine's common application data, Cognex) and
    // the machine's personal store, which Mono keeps in files of its own that no setting moves: one class, so they run in
    // turn, and each test takes its files and certificate out again. The netsh stand-in beside the tests prints the
    // bindings it is asked for.
    public class CertificateTests
    {
        static readonly string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Cognex");

        static void WithDefaultCertificate(Action<string, Func<string, string, (int, string)>> test)
        {
            // The handler makes these two files only where both are missing; the test makes them instead (Mono has no
            // CertificateRequest to make them with).
            var (der, pfx) = SelfSigned.Create("Designer");
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Path.Combine(Folder, "CanCert.pem"), "-----BEGIN CERTIFICATE-----\n" + Convert.ToBase64String(der) + "\n-----END CERTIFICATE-----");
            File.WriteAllBytes(Path.Combine(Folder, "cognex.default.cert.pfx"), pfx);
            var certificate = new X509Certificate2(der);
            string path = AppDomain.CurrentDomain.BaseDirectory + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH");
            try
            {
                test(certificate.Thumbprint, (exe, arguments) => ProgramRunner.Run(exe, arguments, environment: new[] { ("PATH", path) }));
            }
            finally
            {
                File.Delete(Path.Combine(Folder, "CanCert.pem"));
                File.Delete(Path.Combine(Folder, "cognex.default.cert.pfx"));
                if (Directory.GetFileSystemEntries(Folder).Length == 0)
                {
                    Directory.Delete(Folder);
                }
                var store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                store.Open(OpenFlags.ReadWrite);
                store.Remove(certificate);
                store.Close();
            }
        }

        static bool InStore(string thumbprint)
        {
            var store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);
            bool found = store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false).Count == 1;
            store.Close();
            return found;
        }

        [Fact]
        public void SetupBindsAndUnbindsAPort()
        {
            WithDefaultCertificate((thumbprint, run) =>
            {
                var (code, output) = run("CertificateSetup", "-r 8443");
                Assert.Equal(0, code);
                Assert.Contains("Add cert binding for port 8443", output);
                Assert.Contains("netsh: http add sslcert ipport=0.0.0.0:8443 certhash=" + thumbprint + " appid={", output);
                Assert.True(InStore(thumbprint));

                (code, output) = run("CertificateSetup", "-u 8443");
                Assert.Equal(0, code);
                Assert.Contains("netsh: http delete sslcert ipport=0.0.0.0:8443", output);
                Assert.False(InStore(thumbprint));

                // A password that does not decrypt counts as none, and the file opens without one.
                (code, output) = run("CertificateSetup", "-r 9443 -pw not-encrypted");
                Assert.Contains("netsh: http add sslcert ipport=0.0.0.0:9443 certhash=" + thumbprint, output);

                // -pw with no password after it binds without one.
                (code, output) = run("CertificateSetup", "-r 9443 -pw");
                Assert.Equal(0, code);
                Assert.Contains("netsh: http add sslcert ipport=0.0.0.0:9443 certhash=" + thumbprint, output);
            });
        }

        [Fact]
        public void EveryStartBindsTheDefaultCertificateToPort443()
        {
            WithDefaultCertificate((thumbprint, run) =>
            {
                foreach (string exe in new[] { "CertificateSetup", "CertificateManagement", "WebServerCertificate" })
                {
                    var (code, output) = run(exe, "");
                    Assert.Equal(0, code);
                    Assert.Contains("netsh: http add sslcert ipport=0.0.0.0:443 certhash=" + thumbprint, output);
                }
                Assert.True(InStore(thumbprint));
            });
        }
    }
}
