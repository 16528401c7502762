/*
 * Creates, stores and binds the default HTTPS certificates for the local web server.
 * GenerateDefaultCertificates builds a self-signed CA, writes it as a PEM file, then issues a
 * server certificate from it and saves that with its private key as a PFX, all in one folder under
 * the common application data folder. AddNewCertToSystem reads that PFX back, adds it to the local
 * machine's personal store and calls netsh to bind it to an HTTPS port. UnbindCert undoes both
 * steps. Certificates must be generated before they are read, bound or unbound.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Cognex.Designer.Utils;
using Cognex.Launcher.Sdk.Internal;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;

namespace Cognex.Designer.WebServer.Certificate
{
    public partial class DefaultCertificateHandler
    {
        private static readonly string DefaultCAPemFileName = "CanCert.pem";
        private static readonly string DefaultPemFileFolderName = Branding.LegacyPlatformName;
        private static readonly string DefaultCertPfxFileName =  "cognex.default.cert.pfx";
        private static readonly string DefaultPemFileCertPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

        /// <summary>
        /// Folder that holds both the CA PEM and the server PFX, set once in the constructor and
        /// shared by every read and write.
        /// </summary>
        private readonly string PemFilePath;

        public DefaultCertificateHandler()
        {
            PemFilePath = Path.Combine(DefaultPemFileCertPath, DefaultPemFileFolderName); 
        }

        public void AddCertToStore(X509Certificate2 cert)
        {
            var store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            // Adding to the LocalMachine store needs ReadWrite access.
            store.Open(OpenFlags.ReadWrite);
            // The Contains check keeps repeated calls from adding the same certificate twice.
            if (!store.Certificates.Contains(cert)) 
                store.Add(cert);

            store.Close();
        }

        public void AddNewCertToSystem(int httpsPort, string pw)
        {
            X509Certificate2 cert;
            // A null or empty password reads the PFX without a password; otherwise the given
            // string is turned into a SecureString for the PFX import.
            if (!string.IsNullOrEmpty(pw))
            {
                var securePass = (SecureString)SecureStrings.DecryptString(pw!);
                cert = ReadPfxCert(securePass);
            }
            else
                cert = ReadPfxCert();
           
            BindCertificateToPort(httpsPort, cert);
        }

        public void BindCertificateToPort(int httpsPort, X509Certificate2 cert)
        {
            // The certificate is placed in the machine store before netsh is called, since the
            // binding only refers to it by thumbprint.
            AddCertToStore(cert);
            
            var startInfo = new ProcessStartInfo();
            // With UseShellExecute set, the runas verb asks Windows to start netsh elevated.
            startInfo.Verb = "runas";
            startInfo.CreateNoWindow = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.UseShellExecute = true;
            startInfo.FileName =  "netsh";
            startInfo.Arguments = $@"http add sslcert ipport=0.0.0.0:{httpsPort} certhash={cert.Thumbprint} appid={{{Guid.NewGuid()}}}";

            using var process = new Process();
            process.StartInfo = startInfo;

            try
            {
                Console.WriteLine($"Add cert binding for port {httpsPort}");
                // netsh refuses an add on a port that is already bound, so that binding is deleted first.
                using (var delete = Process.Start(new ProcessStartInfo("netsh", $@"http delete sslcert ipport=0.0.0.0:{httpsPort}") { Verb = "runas", CreateNoWindow = true, WindowStyle = ProcessWindowStyle.Hidden, UseShellExecute = true }))
                    delete?.WaitForExit();
                process.Start();
                Console.WriteLine("Port binded successfully");
                process.WaitForExit();
                // The exit code of the delete step is ignored, but a failed add throws here; the
                // catch logs it and rethrows it to the caller.
                if (process.ExitCode != 0)
                    throw new InvalidOperationException($"netsh exited with code {process.ExitCode}");
            }
            catch(Exception e)
            {
                Console.WriteLine("Port binded not successfully");
                Console.WriteLine(e.ToString());
                throw;
            }
        }

        public X509Certificate2 GenerateDefaultCACertificate()
        {
            // The CA key lives only in memory; this method writes only the public certificate to
            // disk.
            var rsa = RSA.Create(2048);
            var req = new CertificateRequest($"CN={Branding.LegacyPlatformName}", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);

            // Marks the certificate as a CA with no path length limit, as a critical extension.
            req.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
            req.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.CrlSign, true));

            req.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(req.PublicKey, false));

            var sanBuilder = new SubjectAlternativeNameBuilder();
            sanBuilder.AddDnsName("localhost");
            sanBuilder.AddIpAddress(IPAddress.Parse("127.0.0.1"));
            // Only the first address the host name resolves to is added; an empty result would
            // throw here.
            sanBuilder.AddIpAddress(Dns.GetHostAddresses(Dns.GetHostName())[0]);
            req.CertificateExtensions.Add(sanBuilder.Build());

            var oidCollection = new OidCollection
            {
                new Oid("1.3.6.1.5.5.7.3.1"), new Oid("1.3.6.1.5.5.7.3.2")
            };
            
            req.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(oidCollection, false));

            // The CA is valid from two days back, so a server certificate that starts one day back
            // still falls inside its validity.
            var caCert = req.CreateSelfSigned(DateTimeOffset.Now.AddDays(-2), DateTimeOffset.Now.AddYears(250));
            WriteDefaultPemFile(caCert, DefaultCAPemFileName);
            
            return caCert;
        }


        public void GenerateDefaultCertificates()
        {
            // Generation is skipped only when both files exist; if either is missing, a new CA and
            // server certificate replace both.
            if (File.Exists(Path.Combine(PemFilePath, DefaultCAPemFileName)) && File.Exists(Path.Combine(PemFilePath, DefaultCertPfxFileName))) return;
                
            // The CA must come first: its PEM write creates the folder that the later PFX write
            // assumes exists.
            var caCert = GenerateDefaultCACertificate();
          
            GenerateDefaultServerCertificate(caCert);
        }

        public void GenerateDefaultServerCertificate(X509Certificate2 caCert) {
            // The server key lives in a new, uniquely named machine key container instead of an
            // in-memory key.
            var rsa = GetConfiguredRsa();
            var req = new CertificateRequest("CN=Designer", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            req.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, false));
            req.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment | X509KeyUsageFlags.DataEncipherment, false));
            req.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(req.PublicKey, false));
            var sanBuilder = new SubjectAlternativeNameBuilder();
            sanBuilder.AddDnsName("localhost");
            sanBuilder.AddIpAddress(IPAddress.Parse("127.0.0.1"));
            sanBuilder.AddIpAddress(Dns.GetHostAddresses(Dns.GetHostName())[0]);
            req.CertificateExtensions.Add(sanBuilder.Build());

            var oidCollection = new OidCollection
            {
                new Oid("1.3.6.1.5.5.7.3.1"), new Oid("1.3.6.1.5.5.7.3.2")
            };
            
            req.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(oidCollection, false));

            // CertificateRequest.Create rejects dates outside the issuer's validity, so the
            // one-day-back start and 200-year end are kept inside the CA's two-days-back to
            // 250-year window.
            var srvCert = req.Create(
                caCert, DateTimeOffset.Now.AddDays(-1), DateTimeOffset.UtcNow.AddYears(200),
                new byte[] { 1, 2, 3, 4 });


            // The certificate returned by Create carries no private key; CopyWithPrivateKey
            // attaches it so the PFX export includes the key.
            srvCert = srvCert.CopyWithPrivateKey(rsa);
            WriteCertToPfx(srvCert, DefaultCertPfxFileName);
            // With PersistKeyInCsp off, disposing the provider deletes the temporary key
            // container; the key lives on only inside the exported PFX.
            rsa.PersistKeyInCsp = false;
            rsa.Dispose();
        }

        public RSACryptoServiceProvider GetConfiguredRsa() {
            var configParameters = new CspParameters()
            {
                KeyContainerName = $"Cognex_{Guid.NewGuid()}", ProviderType = 24 /* PROV_RSA_AES */, ProviderName = "Microsoft Enhanced RSA and AES Cryptographic Provider",
            };

            configParameters.Flags = CspProviderFlags.UseMachineKeyStore | CspProviderFlags.UseArchivableKey;
            return new RSACryptoServiceProvider(2048, configParameters);
        }

        /// <summary>
        /// Exports the private RSA parameters, converts them to a BouncyCastle key pair and writes
        /// that pair as PEM text; a certificate without a private key fails at the null-forgiving
        /// call.
        /// </summary>
        public string? GetPemStringFromCert(X509Certificate2 cert) {
            var sw = new StringWriter();

            var pemWriter = new PemWriter(sw);
            var privateKeyParams = cert.GetRSAPrivateKey()!.ExportParameters(true);
            var kp = DotNetUtilities.GetRsaKeyPair(privateKeyParams);
            pemWriter.WriteObject(kp);
            pemWriter.Writer.Flush();
            return sw.ToString();
        }

        public X509Certificate2? ReadPfxCert(SecureString? pw = null)
        {
            var storedCert = File.ReadAllBytes(Path.Combine(PemFilePath, DefaultCertPfxFileName));

            // MachineKeySet and PersistKeySet keep the imported private key in the machine key
            // store, so the copy added to the LocalMachine store still has its key.
            if (pw == null)
            {
                return new X509Certificate2(storedCert, (string?)null, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet);
            }

            return new X509Certificate2(storedCert, pw, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet);
        }

        public void RemoveCertFromStore(string certificateThumbprint)
        {
            var store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadWrite);
            
            // Thumbprint matching is an exact, case-sensitive string comparison; when nothing
            // matches, the store is left unchanged.
            var cert =
                store.Certificates.OfType<X509Certificate2>()
                    .FirstOrDefault(x => x.Thumbprint == certificateThumbprint);

            if (cert != null)
                store.Remove(cert);
            store.Close();
        }

        public void UnbindCert(int httpsPort)
        {
            // The PFX is read without a password, and its thumbprint picks which store entry to
            // remove before the port binding is deleted.
            var certNewDesigner = ReadPfxCert();
            RemoveCertFromStore(certNewDesigner.Thumbprint);
            
            var startInfo = new ProcessStartInfo();
            startInfo.Verb = "runas";
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.UseShellExecute = true;
            startInfo.CreateNoWindow = true;
            startInfo.FileName = "netsh";
            startInfo.Arguments = $@"http delete sslcert ipport=0.0.0.0:{httpsPort}";

            using var process = new Process();
            process.StartInfo = startInfo;

            // Unlike binding, failures here are only logged and not rethrown, and netsh's exit
            // code is not checked.
            try
            {
                Console.WriteLine($"Delete cert binding for port {httpsPort}");
                process.Start();
                Console.WriteLine("Port binded successfully");
                process.WaitForExit();
            }
            catch (Exception e)
            {
                Console.WriteLine("Port binded not successfully");
                Console.WriteLine(e.ToString());
            }
        }

        public void WriteCertToPfx(X509Certificate2 cert, string certName)
        {
            // The PFX is exported without a password, which matches the password-free read in
            // UnbindCert.
            var bytes = cert.Export(X509ContentType.Pfx);

            File.WriteAllBytes(Path.Combine(PemFilePath, certName), bytes);
        }

        public void WriteDefaultPemFile(X509Certificate2 cert, string certName)
        {
            // The DER bytes are base64-encoded on one line between the PEM markers.
            var certb64 = Convert.ToBase64String(cert.RawData);
            var pem = $"-----BEGIN CERTIFICATE-----\n{certb64}\n-----END CERTIFICATE-----";

            // Only when the target name is the PFX file name is the private key PEM added after
            // the certificate.
            if (certName == DefaultCertPfxFileName)
            {
                var pemString = GetPemStringFromCert(cert);
                pem += pemString;
            }

            if (!Directory.Exists(PemFilePath))
                Directory.CreateDirectory(PemFilePath);
            
            File.WriteAllText(Path.Combine(PemFilePath, certName), pem);
        }
    }
}
