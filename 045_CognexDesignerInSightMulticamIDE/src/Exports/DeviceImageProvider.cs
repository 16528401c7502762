/*
 * Returns a picture of the device the IDE was started against. The startup "host" value is wrapped
 * in a ControllerInfo and resolved through the CogNamer resolver, and a resolved device is mapped
 * to the default image for its model. When no device resolves, a generic camera image is returned
 * instead. Either result is a frozen WPF bitmap, so callers on any thread can use it.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Exports
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Remote.FileSystem;
    using Cognex.Designer.Remote.IDE.Internal.DeviceFileSelection;
    using Cognex.Utilities.Sdk;
    using System;
    using System.Composition;
    using System.Net;
    using System.Windows.Media;

    [ExportAttribute(typeof(IDeviceImageProvider))]
    [SharedAttribute]
    public class DeviceImageProvider : IDeviceImageProvider
    {
        private readonly IStartupInfo _startupInfo;

        [ImportingConstructorAttribute]
        public DeviceImageProvider(IStartupInfo startupInfo)
        {
            this._startupInfo = startupInfo;
        }

        public ImageSource GetCurrentDeviceImage()
        {
            CogNamer.Client.CogNamerDevice cndevice = null;
            ControllerInfo info = new ControllerInfo((string)this._startupInfo.Get("host"));

            // This is a static setting, so it applies to every CogNamer lookup in the process, not
            // just this one.
            CogNamer.Client.CogNamerNetworkAdapter.UseCache = true;

            if (cndevice == null)
            {
                object cogNamerObj = CogNamer.Client.CogNamerResolver.Resolve(info.Name);

                if (cogNamerObj != null)
                {
                    cndevice = (CogNamer.Client.CogNamerDevice)cogNamerObj;
                }
                else
                {
                    // This is the second attempt, by address. IPAddress.Parse throws if the
                    // trimmed address is not a valid IP, and a null result leaves cndevice null so
                    // the generic image is used.
                    object resolverObj = CogNamer.Client.CogNamerResolver.Resolve(IPAddress.Parse(info.Address.Trim()));

                    cndevice = (CogNamer.Client.CogNamerDevice)resolverObj;
                }
            }

            if (cndevice != null)
            {
                // The device's model picks the image path from the image cache, which is then
                // loaded as a bitmap.
                Uri imageUri = new Uri(ImageCache.LookupDefaultImage(DeviceModel.GetModelFromDevice(cndevice, null)));
                var bitmap = new System.Windows.Media.Imaging.BitmapImage(imageUri);
                bitmap.Freeze();
                return bitmap;
            }

            var camImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(ImageCache.GetImageUri("camera.png")));
            camImage.Freeze();
            return camImage;
        }
    }
}
