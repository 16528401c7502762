namespace Cognex.Telvaren.ComponentModel
{
  public interface ITelvarenMultiImageTransferService
  {
    /// <summary>
    /// Sends a local image file to one subsystem (camera) of a multi-camera system.
    /// </summary>
    void SendImageToSystem(string localFilename, int subsystem);
  }
}
