using System;
using Cognex.Designer.Remote;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Providers
{
    internal partial class LiveImageProvider
    {
        /// <summary>
        /// The camera's condition changed after the image that <see cref="GetImage"/> asked for: the event
        /// names that image's url (relative to the http root). Reads it, adjusts the exposure to it, hands it
        /// on, and asks for the next image while live mode lasts.
        /// </summary>
        private void OnConditionChanged(object sender, RemoteConnectionEventArgs e)
        {
            if (!_liveMode || _hasBeenDisposed)
                return;

            var args = e.Args as object[];
            var path = Convert.ToString(args != null && args.Length > 0 ? args[0] : e.Args);
            var bitmap = string.IsNullOrEmpty(path) ? null : ReadImage(new Uri(new Uri(_httpRootUrl), path).ToString());
            if (bitmap != null)
            {
                using (bitmap)
                {
                    AdjustExposure(bitmap);
                    ImageChanged?.Invoke(GetBitmapImage(bitmap));
                }
            }

            if (_liveMode)
                GetImage();
        }
    }
}
