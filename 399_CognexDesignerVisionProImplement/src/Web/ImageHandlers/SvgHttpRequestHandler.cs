/*
 * Serves SVG renderings of stored views over HttpListener and is exported through MEF as one of
 * the server's request handlers. CanProcess accepts only requests that use one fixed HTTP method
 * and whose path starts with one fixed prefix. ProcessAsync then turns the path into a storage key
 * and reads zoom, level and two flags from the query string. It sets the response content type and
 * hands the writing to IViewStorageServer.WriteSvgToStreamAsync.
 */
using System;
using System.Collections.Specialized;
using System.Composition;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.VisionPro.Common.Web.Internal;
using Cognex.Designer.VisionPro.Implementation.Web.Server;

namespace Cognex.Designer.VisionPro.Implementation.Web.ImageHandlers
{
	[Export(typeof(IHttpRequestHandler))]
	internal class SvgHttpRequestHandler : IHttpRequestHandler
	{
		[ImportingConstructor]
		public SvgHttpRequestHandler(IViewStorageServer storageServer, ISerializer serializer)
		{
			this.storageServer = storageServer;
			this.serializer = serializer;
		}

		public bool CanProcess(HttpListenerContext context)
		{
			if (context.Request.HttpMethod != dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(6660))
			{
				return false;
			}
			if (!context.Request.Url.AbsolutePath.StartsWith(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(9418)))
			{
				return false;
			}
			return true;
		}

		public async Task ProcessAsync(HttpListenerContext context, CancellationToken token)
		{
			// All leading slashes are removed, so "/a/b" gives the key "a/b".
			string uri = context.Request.Url.AbsolutePath.TrimStart(new char[]
			{
				'/'
			});
			// These defaults apply when a parameter is absent: zoom 1.0, level 0, and both flags
			// off.
			double zoom = 1.0;
			int level = 0;
			bool optionSet = false;
			bool doNotGeneratePreview = false;
			NameValueCollection queryString = context.Request.QueryString;
			// Bare query items without '=' are stored under the null key and joined by commas, so
			// "?a&b" gives "a,b". Each flag is set when its fixed token is one of those items.
			if (queryString.AllKeys.Any(key => key == null))
			{
				optionSet = queryString[null].Split(new char[]
				{
					','
				}).Any(value => value == dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(12214));
				doNotGeneratePreview = queryString[null].Split(new char[]
				{
					','
				}).Any(value => value == dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(12236));
			}
			if (queryString.AllKeys.Any(key => key == dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(12264)))
			{
				// The value is parsed with the invariant culture, so a dot is the decimal
				// separator whatever the server's locale; a malformed value makes double.Parse
				// throw.
				zoom = double.Parse(queryString[dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(12264)], CultureInfo.InvariantCulture);
			}
			if (queryString.AllKeys.Any(key => key == dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(12278)))
			{
				level = int.Parse(queryString[dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(12278)], CultureInfo.InvariantCulture);
			}
			context.Response.ContentType = dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(7200);
			await this.storageServer.WriteSvgToStreamAsync(uri, context.Response.OutputStream, token, zoom, level, optionSet, doNotGeneratePreview);
		}

		private readonly ISerializer serializer;

		private readonly IViewStorageServer storageServer;
	}
}
