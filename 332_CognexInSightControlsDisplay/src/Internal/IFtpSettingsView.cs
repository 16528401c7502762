/*
 * Holds read-write FTP settings: idle and read timeouts, connection retries, local and remote
 * ports, passive transfers and a CanAccept flag. Only the local port has an error-text property
 * beside it.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IFtpSettingsView
    {
        int IdleTimeout
        {
            get; set;
        }

        int ReadTimeout
        {
            get; set;
        }

        int ConnectionRetries
        {
            get; set;
        }

        int LocalPort
        {
            get; set;
        }

        string LocalPortError
        {
            get; set;
        }

        int RemotePort
        {
            get; set;
        }

        bool PassiveTransfersEnabled
        {
            get; set;
        }

        bool CanAccept
        {
            get; set;
        }

    }
}
