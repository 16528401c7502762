/*
 * Declares a single operation that sends a local image file to the system.
 */
namespace Cognex.Telvaren.IO
{
    public interface ITelvarenImageTransferService
    {
        void SendImageToSystem(string localFilename);
    }
}
