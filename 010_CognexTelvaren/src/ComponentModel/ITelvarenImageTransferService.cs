/*
 * Sends one image, given by a local file path, to the system.
 */
namespace Cognex.Telvaren.ComponentModel
{
  public interface ITelvarenImageTransferService
  {
    void SendImageToSystem(string localFilename);
  }
}
