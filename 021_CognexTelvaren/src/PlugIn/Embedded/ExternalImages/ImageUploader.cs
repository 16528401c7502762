using System;
using System.IO;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.VisionView.Controls.EmbeddedPlugIns.ExternalImages
{
    /// <summary>
    /// Sends an image file to a connected system through the system's image transfer service.
    /// </summary>
    public static class ImageUploader
    {
        /// <summary>
        /// Throws FileNotFoundException for a missing file and InvalidOperationException when the
        /// system takes no images.
        /// </summary>
        public static void SendImageTo(ITelvarenSystem system, string localFilePath)
        {
            if (system == null)
            {
                throw new ArgumentNullException("system");
            }
            if (localFilePath == null || !File.Exists(localFilePath))
            {
                throw new FileNotFoundException(localFilePath, localFilePath);
            }

            ITelvarenImageTransferService service = system.GetService(typeof(ITelvarenImageTransferService)) as ITelvarenImageTransferService;
            if (service != null)
            {
                service.SendImageToSystem(localFilePath);
                return;
            }
            Cognex.Telvaren.IO.ITelvarenImageTransferService ioService =
                system.GetService(typeof(Cognex.Telvaren.IO.ITelvarenImageTransferService)) as Cognex.Telvaren.IO.ITelvarenImageTransferService;
            if (ioService == null)
            {
                throw new InvalidOperationException("The system takes no images.");
            }
            ioService.SendImageToSystem(localFilePath);
        }
    }
}
