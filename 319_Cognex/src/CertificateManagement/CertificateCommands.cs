/*
 * Command-line entry point that drives a default certificate handler. With no arguments it
 * generates the default certificates, reads the resulting PFX certificate and binds it to port
 * 443. Otherwise the first argument selects an action, and the second is parsed as the port
 * number.
 */
namespace CertificateManagement {
	internal class CertificateCommands {

        // Fields

		private static CertificateCommands instance;
		
        // Methods

		private static void Main(string[] args) {
			Cognex.Designer.WebServer.Certificate.DefaultCertificateHandler handler = new Cognex.Designer.WebServer.Certificate.DefaultCertificateHandler();

			if (args.Length == 0) {
				handler.GenerateDefaultCertificates();

				System.Security.Cryptography.X509Certificates.X509Certificate2 certificate = handler.ReadPfxCert(null);
				handler.BindCertificateToPort(443, certificate);
				return;
			}

			// Checked before the single-keyword branch below because that branch matches the same
			// first keyword; reordering would silently drop the fourth argument.
			if (args.Length >= 4
				&& args[0] == WfLdpnpiGp80YAZgSO.W5bl4shtWuxVc6ChtC.CweoCxHgb(1310)
				&& args[2] == WfLdpnpiGp80YAZgSO.W5bl4shtWuxVc6ChtC.CweoCxHgb(1326)) {
				handler.AddNewCertToSystem(int.Parse(args[1]), args[3]);
				return;
			}

			if (args[0] == WfLdpnpiGp80YAZgSO.W5bl4shtWuxVc6ChtC.CweoCxHgb(1310)) {
				// The shorter form passes null in place of the fourth argument.
				handler.AddNewCertToSystem(int.Parse(args[1]), null);
			}
			else if (args[0] == WfLdpnpiGp80YAZgSO.W5bl4shtWuxVc6ChtC.CweoCxHgb(1338)) {
				handler.UnbindCert(int.Parse(args[1]));
			}
			else if (args[0] == WfLdpnpiGp80YAZgSO.W5bl4shtWuxVc6ChtC.CweoCxHgb(1358)) {
				handler.GenerateDefaultCertificates();
			}
		}

		public CertificateCommands() {

            Utilities.StaticHelper
                .Execute();
		}

		internal static bool IsInstanceMissing() {
			return instance == null;
		}

		internal static CertificateCommands GetInstance() {
			return instance;
		}
	}
}
