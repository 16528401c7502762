namespace Cognex.Platform
{
	using Nancy;
	using Nancy.ModelBinding;
	using System.IO;
	using Cognex.Utilities.Sdk.Internal;

    public class FirmwareUpdateWebModule : NancyModule
	{
		/// <summary>
		/// This must match the not-supported code in PlatformStateManager; clients see the same
		/// value.
		/// </summary>
		private const int ErrorFirmwareUpdateNotSupported = unchecked((int)0x80002063);

		public FirmwareUpdateWebModule(IFirmwareUpdateController firmwareCtrlr) : base("/system")
		{
			Get["/firmware/update/status"] = _ =>
			{
				return Response.AsJson(firmwareCtrlr.FirmwareUpdateState);
			};

			// Assume that the post is limited to this direction to avoid
			//  putting the client into an arbitrary state
			Post["/firmware/update/state"] = _ =>
			{
				var bound = this.Bind<FirmwareUpdateState>();

				return new Response()
				{
					StatusCode = firmwareCtrlr.SetState(bound) ? HttpStatusCode.OK : HttpStatusCode.InternalServerError
				};
			};


			// Receive an update file (as opposed to reading one from local file directories)
			Put["/firmware/update/package", true] =
				async (unused1, unused2) =>
				{
					firmwareCtrlr.Report("Firmware file Put");
					// Bodies shorter than 1000 bytes are rejected before any file is written.
					if (Request.Body.Length < 1000)
					{
						firmwareCtrlr.Report("Firmware file rejected too few bytes");
						firmwareCtrlr.SetError(ErrorFirmwareUpdateNotSupported);
						return (object)HttpStatusCode.InternalServerError;
					}

					var path = Path.GetDirectoryName(firmwareCtrlr.ReceivedFirmwarePath);
					if (!Directory.Exists(path))
					{
						Directory.CreateDirectory(path);
					}

					// need to stream the file to avoid large file memory usage.
					using (FileStream strm = new FileStream(firmwareCtrlr.ReceivedFirmwarePath, FileMode.Create))
					{
						await Request.Body.CopyToAsync(strm);
					};
					return (object)HttpStatusCode.OK;
				};
		}
	}
}
