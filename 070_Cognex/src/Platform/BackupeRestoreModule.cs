/*
 * Exposes HTTP endpoints under /system/backup that hand off to the injected backup/restore
 * controller. They read its state, set a new state, download the backup file and upload one to the
 * controller's receive path.
 */
using Cognex.Utilities.Sdk.Internal;
using Nancy;
using Nancy.ModelBinding;
using Nancy.Responses;
using System;
using System.IO;

namespace Cognex.Platform
{
    public class BackupeRestoreModule : NancyModule
    {
        public BackupeRestoreModule(IBackupRestoreController backpCtrlr)
            : base("/system")
        {
            Get["/backup/status"] = _ =>
            {
                return Response.AsJson(backpCtrlr.BackupRestoreState, HttpStatusCode.OK);
            };

            Post["/backup/state", true] = async (unused1, cancel) =>
            {
                var t = this.Bind<BackupRestoreState>();

                var resp = new Response()
                {
                    StatusCode = await backpCtrlr.SetState(t, cancel) ? HttpStatusCode.OK : HttpStatusCode.InternalServerError
                };
                return resp;
            };

            // Streams the file at the path the controller returns, as raw bytes.
            Get["/backup/file"] = _ => new GenericFileResponse(backpCtrlr.GetBackupFile(), "application/octet-stream", null);

            Put["/backup/file", true] = async (_, cancel) =>
            {
                if (!backpCtrlr.AcceptBackupFile())
                {
                    // Records this fixed error code on the controller, then rejects the upload
                    // without reading the body.
                    backpCtrlr.SetError(-2147475354);
                    return new Response() { StatusCode = HttpStatusCode.InternalServerError };
                }
                backpCtrlr.Report("Backup file Put");

                string dir = Path.GetDirectoryName(backpCtrlr.ReceiveBackupPath);
                // Creates the missing parent folder, since FileStream cannot open a file in a
                // folder that does not exist.
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                // FileMode.Create overwrites any earlier upload at the same path.
                using (FileStream strm = new FileStream(backpCtrlr.ReceiveBackupPath, FileMode.Create))
                {
                    // Copies with an 81920-byte buffer; cancelling the request stops the copy
                    // partway.
                    await Request.Body.CopyToAsync(strm, 81920, cancel);
                }

                return HttpStatusCode.OK;
            };
        }
    }
}
