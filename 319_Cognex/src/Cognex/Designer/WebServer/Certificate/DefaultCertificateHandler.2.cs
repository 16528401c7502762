/*
 * Creates, stores and binds the self-signed certificate that the web server uses under
 * C:\ProgramData\Cognex\Designer\WebServerCertificates. GenerateDefaultCertificates creates a
 * CA-style certificate, writes it as cert.pem, and passes it to GenerateDefaultServerCertificate.
 * Later calls read cert.pfx back through ReadPfxCert. Binding adds that certificate to the
 * LocalMachine "My" store and then maps it to an HTTPS port through netsh. Unbinding reverses
 * those steps. All of this runs through the same CERT_PATH.
 */
using Cognex.Designer.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;

namespace Cognex.Designer.WebServer.Certificate
{
	public partial class DefaultCertificateHandler
	{
		/// <summary>
		/// The path is fixed, so these files live in one folder per machine, whatever user runs the
		/// code.
		/// </summary>
		private static readonly string PROGRAM_DATA_DIR = "C:\\ProgramData\\Cognex\\Designer";
		private static readonly string CERT_DIR = "WebServerCertificates";
		private static readonly string DEFAULT_PEM = "cert.pem";
		private static readonly string DEFAULT_PFX = "cert.pfx";
		private readonly string CERT_PATH = Path.Combine(PROGRAM_DATA_DIR, CERT_DIR);

		public void AddCertToStore(X509Certificate2 cert)
		{
			X509Store x509Store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
			x509Store.Open(OpenFlags.ReadWrite);
			if (!x509Store.Certificates.Contains(cert))
			{
				x509Store.Add(cert);
			}
			x509Store.Close();
		}

		public void AddNewCertToSystem(int httpsPort, string pw)
		{
			X509Certificate2 cert;
			if (!string.IsNullOrEmpty(pw))
			{
				// A non-empty pw is passed through SecureStrings.DecryptString before it is used
				// to open the PFX.
				System.Security.SecureString pw2 = SecureStrings.DecryptString(pw);
				cert = ReadPfxCert(pw2);
			}
			else
			{
				cert = ReadPfxCert(null);
			}
			BindCertificateToPort(httpsPort, cert);
		}

		public void BindCertificateToPort(int httpsPort, X509Certificate2 cert)
		{
			// The certificate goes into the store before netsh runs, because the binding refers to
			// it only by thumbprint.
			AddCertToStore(cert);
			ProcessStartInfo start = new ProcessStartInfo();
			start.Verb = "runas";
			using Process process = new Process();
			process.StartInfo = start;
			start.FileName = "cmd.exe";
			start.Arguments = string.Format("/c netsh http delete sslcert ipport=0.0.0.0:{0} & netsh http add sslcert ipport=0.0.0.0:{0} certhash={1} appid={{{2}}}", httpsPort, cert.Thumbprint, Guid.NewGuid());
			start.WindowStyle = ProcessWindowStyle.Hidden;
			start.CreateNoWindow = true;
			// Shell execute must stay on for the "runas" verb to request elevation.
			start.UseShellExecute = true;
			try
			{
				Console.WriteLine(string.Format("Re-binding certificate to https port: {0}", httpsPort));
				process.Start();
				Console.WriteLine("Command Output:");
				// Blocks until netsh exits. A nonzero exit code is reported as a failed binding.
				process.WaitForExit();
				if (process.ExitCode != 0)
				{
					throw new InvalidOperationException(string.Format("Binding the certificate failed with exit code {0}", process.ExitCode));
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Error while binding certificate to web server port");
				Console.WriteLine(ex.ToString());
				// The error is logged and then rethrown, so callers also see the nonzero exit code
				// failure raised above.
				throw;
			}
		}

		public X509Certificate2 GenerateDefaultCACertificate()
		{
			RSA rsa = RSA.Create(2048);
			CertificateRequest req = new CertificateRequest("CN=Cognex", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
			// This marks the certificate as a CA (critical) with no path length limit.
			req.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
			req.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.CrlSign, true));
			req.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(req.PublicKey, false));
			SubjectAlternativeNameBuilder subjectAlternativeNameBuilder = new SubjectAlternativeNameBuilder();
			subjectAlternativeNameBuilder.AddDnsName("localhost");
			subjectAlternativeNameBuilder.AddIpAddress(IPAddress.Parse("127.0.0.1"));
			// This adds the first address that DNS returns for this host. It may be IPv4 or IPv6,
			// and an empty result throws.
			subjectAlternativeNameBuilder.AddIpAddress(Dns.GetHostAddresses(Dns.GetHostName())[0]);
			req.CertificateExtensions.Add(subjectAlternativeNameBuilder.Build());
			OidCollection oidCollection = new OidCollection();
			// This OID is TLS server authentication.
			oidCollection.Add(new Oid("1.3.6.1.5.5.7.3.1"));
			req.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(oidCollection, false));
			// The certificate is valid from two days ago to 250 years ahead, so clocks that are
			// slightly behind still accept it.
			X509Certificate2 x509Certificate = req.CreateSelfSigned(DateTimeOffset.Now.AddDays(-2.0), DateTimeOffset.Now.AddYears(250));
			// The name is cert.pem rather than cert.pfx, so only the certificate block is written,
			// with no private key.
			this.WriteDefaultPemFile(x509Certificate, DEFAULT_PEM);
			return x509Certificate;
		}

		public void GenerateDefaultCertificates()
		{
			// If either file is missing, a new certificate is generated. An existing pair is left
			// untouched.
			if (!File.Exists(Path.Combine(this.CERT_PATH, DEFAULT_PEM)) || !File.Exists(Path.Combine(this.CERT_PATH, DEFAULT_PFX)))
			{
				X509Certificate2 cert = this.GenerateDefaultCACertificate();
				this.GenerateDefaultServerCertificate(cert);
			}
		}

		public RSACryptoServiceProvider GetConfiguredRsa()
		{
			CspParameters cspParameters = new CspParameters();
			cspParameters.ProviderType = 24;
			cspParameters.ProviderName = "Microsoft Enhanced RSA and AES Cryptographic Provider";
			cspParameters.Flags = (CspProviderFlags.UseMachineKeyStore | CspProviderFlags.UseArchivableKey);
			// Each call creates a new machine-level key container with a unique name.
			// UseArchivableKey allows the private key to be exported.
			cspParameters.KeyContainerName = string.Format("Cognex_{0}_CertKey", Guid.NewGuid());
			return new RSACryptoServiceProvider(2048, cspParameters);
		}

		public string GetPemStringFromCert(X509Certificate2 cert)
		{
			StringWriter stringWriter = new StringWriter();
			PemWriter pemWriter = new PemWriter(stringWriter);
			// This needs an RSA private key that can be exported. It writes the key pair in PEM
			// form.
			AsymmetricCipherKeyPair rsaKeyPair = DotNetUtilities.GetRsaKeyPair(cert.GetRSAPrivateKey().ExportParameters(true));
			pemWriter.WriteObject(rsaKeyPair);
			pemWriter.Writer.Flush();
			return stringWriter.ToString();
		}

		public X509Certificate2 ReadPfxCert(System.Security.SecureString pw = null)
		{
			byte[] rawData = File.ReadAllBytes(Path.Combine(this.CERT_PATH, DEFAULT_PFX));
			// MachineKeySet plus PersistKeySet keeps the private key in the machine store after
			// this process exits, which the port binding relies on.
			X509KeyStorageFlags flags = X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet;
			if (pw != null)
			{
				return new X509Certificate2(rawData, pw, flags);
			}
			// The cast selects the string-password overload with no password.
			return new X509Certificate2(rawData, (string)null, flags);
		}

		public void RemoveCertFromStore(string certificateThumbprint)
		{
			X509Store x509Store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
			x509Store.Open(OpenFlags.ReadWrite);
			// The certificate is matched by thumbprint. When nothing matches, the store is left
			// unchanged.
			X509Certificate2 certificate = Enumerable.FirstOrDefault<X509Certificate2>(Enumerable.OfType<X509Certificate2>(x509Store.Certificates), (X509Certificate2 x) => x.Thumbprint == certificateThumbprint);
			if (certificate != null)
			{
				x509Store.Remove(certificate);
			}
			x509Store.Close();
		}

		public void UnbindCert(int httpsPort)
		{
			// The current cert.pfx supplies the thumbprint to remove, so that file must still
			// exist.
			X509Certificate2 x509Certificate = this.ReadPfxCert(null);
			this.RemoveCertFromStore(x509Certificate.Thumbprint);
			ProcessStartInfo start = new ProcessStartInfo();
			start.Verb = "runas";
			using Process process = new Process();
			process.StartInfo = start;
			start.FileName = "netsh.exe";
			start.Arguments = string.Format("http delete sslcert ipport=0.0.0.0:{0}", httpsPort);
			start.WindowStyle = ProcessWindowStyle.Hidden;
			start.CreateNoWindow = true;
			start.UseShellExecute = true;
			try
			{
				Console.WriteLine(string.Format("Unbinding certificate on https port: {0}", httpsPort));
				process.Start();
				Console.WriteLine("Command Output:");
				// The exit code is not checked here. Errors are logged but not rethrown, unlike in
				// BindCertificateToPort.
				process.WaitForExit();
			}
			catch (Exception ex)
			{
				Console.WriteLine("Error while binding certificate to web server port");
				Console.WriteLine(ex.ToString());
			}
		}

		public void WriteCertToPfx(X509Certificate2 cert, string certName)
		{
			// This exports as PFX without a password, and includes the private key when the
			// certificate has one.
			byte[] bytes = cert.Export(X509ContentType.Pfx);
			File.WriteAllBytes(Path.Combine(this.CERT_PATH, certName), bytes);
		}

		public void WriteDefaultPemFile(X509Certificate2 cert, string certName)
		{
			string text = string.Concat("-----BEGIN CERTIFICATE-----\n", Convert.ToBase64String(cert.RawData), "\n-----END CERTIFICATE-----\n");
			// Only the cert.pfx name appends the PEM private key after the certificate block.
			if (certName == DEFAULT_PFX)
			{
				string pemStringFromCert = this.GetPemStringFromCert(cert);
				text += pemStringFromCert;
			}
			if (!Directory.Exists(this.CERT_PATH))
			{
				Directory.CreateDirectory(this.CERT_PATH);
			}
			File.WriteAllText(Path.Combine(this.CERT_PATH, certName), text);
		}
	}
}
