/*
 * Declares a contract with a single readable and writable Enabled flag.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    public interface ICcLinkSettingsProtocol
    {
        bool Enabled { get; set; }
    }
}
