/*
 * Exposes an HTTP server's address and whether it is enabled and listening.
 */
namespace Cognex.Designer.WebHMI.Controls
{
    public interface IWebHmiHttpServer
    {
        bool IsListening { get; }
        string Address { get; }
        bool Enabled { get; }
    }
}
