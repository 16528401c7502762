/*
 * Serves GET requests whose path starts with /GetImg. It parses the query string into a change
 * stamp, a size mode and a crop rectangle, then passes them, with the path as the image name, to
 * the storage server, which writes the image into the response stream. The handler is exported for
 * composition as an IHttpRequestHandler and receives the storage server through its constructor.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Cognex.Designer.VisionPro.Common.Web.Internal;
using Cognex.Designer.VisionPro.Implementation.Web.Server;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;
using System.Composition;

namespace Cognex.Designer.VisionPro.Implementation.Web.ImageHandlers
{
    [Export(typeof(IHttpRequestHandler))]
    internal class ImgHttpRequestHandler : IHttpRequestHandler
    {
        private readonly IViewStorageServer storageServer;

        [ImportingConstructor]
        public ImgHttpRequestHandler(IViewStorageServer storageServer)
        {
            this.storageServer = storageServer;
        }

        public bool CanProcess(HttpListenerContext context)
        {
            if (context.Request.HttpMethod != "GET")
                return false;
            return context.Request.Url.AbsolutePath.StartsWith("/GetImg");
        }

        public async Task ProcessAsync(HttpListenerContext context, CancellationToken token)
        {
            // The name keeps everything after the leading slash, so /GetImg/cam1 becomes
            // GetImg/cam1.
            string name = context.Request.Url.AbsolutePath.TrimStart('/');
            var querys = context.Request.QueryString;
            int imgChangeStamp;
            int imageSizeMode = 2;
            if (querys.AllKeys.Any(k => k == "imagechangestmp"))
            {
                // The value must hold two comma-separated integers; for example, 5,1 gives stamp 5
                // and mode 1. Fewer parts or non-numeric parts throw.
                var arr = querys["imagechangestmp"].Split(',');
                imgChangeStamp = int.Parse(arr[0]);
                imageSizeMode = int.Parse(arr[1]);
            }
            else
            {
                imgChangeStamp = 0;
                imageSizeMode = 0;
            }
            context.Response.ContentType = "image/png";
            var cropImageSize = new Int32Rect();
            // Without cropsize the rectangle stays the default empty rectangle. With it, four
            // comma-separated integers X,Y,Width,Height are required.
            if (querys.AllKeys.Any(k => k == "cropsize"))
            {
                var arr = querys["cropsize"].Split(',');
                cropImageSize.X = int.Parse(arr[0]);
                cropImageSize.Y = int.Parse(arr[1]);
                cropImageSize.Width = int.Parse(arr[2]);
                cropImageSize.Height = int.Parse(arr[3]);
            }

            await this.storageServer.WriteImageToStreamAsync(name, context.Response.OutputStream, token, imgChangeStamp, imageSizeMode, cropImageSize);
        }
    }
}
