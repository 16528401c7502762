/*
 * Converts view tags for the web in one direction only: when a reference is requested, the tag's
 * name and value are handed to the view storage server and its URL is wrapped in a Ref. Image
 * types listed in WebSupportedType map to the Url web type, and ReleaseWebValue hands a URL back
 * to the storage server. Converting web values back to tags throws.
 */
#region Using Directives

using System;
using System.Composition;
using System.Linq;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.VisionPro.Common.Web.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Remote;

#endregion

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags.Converters
{
	[Shared]
	[Export(typeof(ITagValueToWebValueConverter))]
	internal class ViewTagValueToWebValueConverter : ITagValueToWebValueConverter
	{
		private readonly ILogger _logger = LogManager.GetLogger(nameof(ViewTagValueToWebValueConverter));
		private readonly IViewStorageServer _viewStorageServer;

		[ImportingConstructor]
		public ViewTagValueToWebValueConverter(IViewStorageServer viewStorageServer)
		{
			_viewStorageServer = viewStorageServer;
		}

		public object GetWebValue(ITag tag, bool storeReference)
		{
			// Without a stored reference there is no URL to give, so no web value is produced.
			if (!storeReference)
			{
				return null;
			}

			string viewUrl;
			try
			{
				viewUrl = _viewStorageServer.GetViewUrl(tag.Handle.Name, tag.GetValue());
			}
			catch (Exception ex)
			{
				// A failed lookup is logged with the tag name and yields null instead of throwing
				// to the caller.
				_logger.WarnException(Constants.Log.RetrievingUrlFailed + tag.Handle.Name, ex);

				return null;
			}

			return new Ref(WebValueTypes.Url, true, viewUrl);
		}
		
		public object GetTagValue(object webValue)
		{
			throw new NotSupportedException(Constants.Log.NotSupported);
		}

		public string GetWebType(Type tagDataType)
		{
			if (WebSupportedType.SupportedImageTypes.Any(t => t == tagDataType))
			{
				return WebValueTypes.Url;
			}

			// Types not in the supported image list get no web type.
			return null;
		}

		public void ReleaseWebValue(string refUrl)
		{
			_viewStorageServer.ReleaseView(refUrl);
		}
	}
}
