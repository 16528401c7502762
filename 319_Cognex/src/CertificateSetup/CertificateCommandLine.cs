/*
 * Passes command-line arguments to DefaultCertificateHandler: no arguments generates missing
 * certificates and binds the stored PFX to port 443, "-r" binds to a given port (with "-pw"
 * optional), "-u" unbinds and "-i" only generates.
 */
using Cognex.Designer.WebServer.Certificate;

namespace CertificateSetup
{
	internal class CertificateCommandLine
	{
		private static void Main(string[] args)
		{
			DefaultCertificateHandler defaultCertificateHandler = new DefaultCertificateHandler();
			if (args.Length == 0)
			{
				defaultCertificateHandler.GenerateDefaultCertificates();
				defaultCertificateHandler.BindCertificateToPort(443, defaultCertificateHandler.ReadPfxCert(null));
				return;
			}
			if (args.Length >= 4 && args[0] == "-r" && args[2] == "-pw")
			{
				defaultCertificateHandler.AddNewCertToSystem(int.Parse(args[1]), args[3]);
				return;
			}
			// This branch is reached by "-r" without a full "-pw" pair. args[1] must exist and
			// parse as an integer, or the call throws.
			if (args[0] == "-r")
			{
				defaultCertificateHandler.AddNewCertToSystem(int.Parse(args[1]), null);
				return;
			}
			if (args[0] == "-u")
			{
				defaultCertificateHandler.UnbindCert(int.Parse(args[1]));
				return;
			}
			if (args[0] == "-i")
			{
				defaultCertificateHandler.GenerateDefaultCertificates();
			}
		}
	}
}
