/*
 * Serves HTTP GET requests whose path starts with /data/images by writing a bitmap image to the
 * response. CanProcess filters on method and path. ProcessAsync reads two optional query
 * parameters: "tolerance" gives two integers passed on as x and y, and "resolution" gives the four
 * values of a crop rectangle. It then hands everything to the view storage server.
 */
using System;
using System.Composition;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Cognex.Designer.VisionPro.Common.Web.Internal;
using Cognex.Designer.VisionPro.Implementation.Web.Server;

namespace Cognex.Designer.VisionPro.Implementation.Web.ImageHandlers
{
	[Export(typeof(IHttpRequestHandler))]
	internal class ImgHttpRequestHandler : IHttpRequestHandler
	{
		private readonly IViewStorageServer _viewStorageServer;

		[ImportingConstructor]
		public ImgHttpRequestHandler(IViewStorageServer storageServer)
		{
			_viewStorageServer = storageServer;
		}

		public Boolean CanProcess(HttpListenerContext context)
		{
			if (context.Request.HttpMethod != "GET")
			{
				return false;
			}
			if (!context.Request.Url.AbsolutePath.StartsWith("/data/images"))
			{
				return false;
			}

			return true;
		}

		public async Task ProcessAsync(HttpListenerContext context, CancellationToken token)
		{
			// Only the leading slash is removed, so "/data/images/a" is looked up as
			// "data/images/a".
			string path = context.Request.Url.AbsolutePath.TrimStart('/');

			int x = 0;
			int y = 0;
			var queryElements = context.Request.QueryString;
			if (queryElements.AllKeys.Any(k => k == "tolerance"))
			{
				// A value such as "3,5" yields x = 3 and y = 5; non-numeric parts or fewer than
				// two parts throw.
				string[] queryCoords = queryElements["tolerance"].Split(',');
				x = int.Parse(queryCoords[0]);
				y = int.Parse(queryCoords[1]);

			}

			// Without "resolution" the rectangle stays all zero.
			Int32Rect cropRect = new Int32Rect();
			if (queryElements.AllKeys.Any(k => k == "resolution"))
			{
				// in this case we have crop request
				string[] queryCoords = queryElements["resolution"].Split(',');
				cropRect.X = int.Parse(queryCoords[0]);
				cropRect.Y = int.Parse(queryCoords[1]);
				cropRect.Width = int.Parse(queryCoords[2]);
				cropRect.Height = int.Parse(queryCoords[3]);
			}

			context.Response.ContentType = "image/bmp";
			await _viewStorageServer.WriteImageToStreamAsync(path, context.Response.OutputStream,token, x, y, cropRect);
		}
	}
}
