using System;
using System.Drawing;
using System.IO;

namespace Cognex.InSight.Internal
{
    public partial class SolmetorCogSocket
    {
        /// <summary>
        /// Reads an image from the sensor's web server (an address made by <see cref="MakeHttpUrl"/>)
        /// and decodes it. The further arguments that the callers pass (nulls, "0" or a content type)
        /// are request options whose meaning no source gives: they are not sent. A failed request
        /// throws <see cref="SolmetorNetworkException"/>.
        /// </summary>
        public Bitmap GetImageByHttp(string url, params string[] options)
        {
            using (Stream data = Wait(GetHttpAsync(url, new TimeSpan(0, 1, 0))))
            using (Image image = Image.FromStream(data))
            {
                // The decoded image is copied, so it does not depend on the stream closed here.
                return new Bitmap(image);
            }
        }
    }
}
