/*
 * Command-line entry point that dispatches to a certificate handler: with arguments, the first one
 * picks adding a certificate for a port, unbinding a port, or generating default certificates;
 * with none, it generates defaults, reads a PFX certificate and binds it to port 443.
 */
using Cognex.Designer.Utils;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;

namespace Cognex.Designer.WebServer.Certificate
{
  internal class Program
  {
    private static void Main(string[] args)
    {
      Cognex.Designer.WebServer.Certificate.DefaultCertificateHandler certificateHandler = new Cognex.Designer.WebServer.Certificate.DefaultCertificateHandler();
      // Any first argument that matches none of the checks below returns without doing anything.
      if (args.Length != 0)
      {
        // Needs at least four arguments here, as args[3] is then read.
        if (args.Length >= 4 && args[0] == Kp26Y9pRhjTkaDMbQf.lgvYpDQDLI7JGr2kAt.UFI7dcPad(1310) && args[2] == Kp26Y9pRhjTkaDMbQf.lgvYpDQDLI7JGr2kAt.UFI7dcPad(1326))
        {
          // args[1] must parse as an integer, or int.Parse throws.
          certificateHandler.AddNewCertToSystem(int.Parse(args[1]), args[3]);
          return;
        }
        if (args[0] == Kp26Y9pRhjTkaDMbQf.lgvYpDQDLI7JGr2kAt.UFI7dcPad(1310))
        {
          // Reached when the four-argument form did not match, so null is passed in place of the
          // fourth argument.
          certificateHandler.AddNewCertToSystem(int.Parse(args[1]), null);
          return;
        }
        if (args[0] == Kp26Y9pRhjTkaDMbQf.lgvYpDQDLI7JGr2kAt.UFI7dcPad(1338))
        {
          certificateHandler.UnbindCert(int.Parse(args[1]));
          return;
        }
        if (args[0] == Kp26Y9pRhjTkaDMbQf.lgvYpDQDLI7JGr2kAt.UFI7dcPad(1358))
          certificateHandler.GenerateDefaultCertificates();
        return;
      }
      // Generation runs before the certificate is read and bound.
      certificateHandler.GenerateDefaultCertificates();
      X509Certificate2 x509Certificate2 = certificateHandler.ReadPfxCert(null);
      certificateHandler.BindCertificateToPort(443, x509Certificate2);
    }
  }
}
