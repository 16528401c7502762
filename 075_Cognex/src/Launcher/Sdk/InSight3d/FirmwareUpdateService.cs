/*
 * Finds firmware packages for 3D devices and installs one over HTTP. GetAllFirmwareFiles walks a
 * folder tree for .bin files, parses each text manifest through InSight3DPackageHelper and turns
 * it into a FirmwareFileModel. DoFirmwareUpdate posts the selected file to the device and treats
 * any reply other than a fixed success page as a failure. It then restarts the device and waits
 * for it to come back. Progress moves through upload, flash write, restart and completion, and the
 * device is marked not cancelable while the flash is written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Launcher.Sdk.InSightController;
using Cognex.Launcher.Sdk.Internal;
using Cognex.Launcher.Sdk.Properties;
using Cognex.Launcher.Sdk.Services.InSight3d;

namespace Cognex.Launcher.Sdk.InSight3d
{
    class FirmwareUpdateService : InSightController.FirmwareUpdateService
    {
        public FirmwareUpdateService(Factory factory) : base(factory)
        {
        }

        public override Task<List<FirmwareFileModel>> GetAllFirmwareFiles(string directory,
            IProgress<double> progress, CancellationToken cancel)
        {
            // The directory scan and manifest reads run on the thread pool; a missing directory
            // makes Directory.GetFiles throw, which faults the returned task.
            return Task.Run(async () =>
            {
                GetLogger().Log( null, "Looking for firmware in " + directory);
                var ret = new List<FirmwareFileModel>();
                string[] files = Directory.GetFiles(directory, "*.bin", SearchOption.AllDirectories);
                foreach (var pkgFile in files)
                {

                    // ReadManifest returns null only when reading the file throws, so only such
                    // files are left out of the result.
                    var pkg = await InSight3DPackageHelper.ReadManifest(pkgFile, GetLogger(), cancel);
                    if (pkg != null)
                    {
                        // The display name prefers the manifest's version string and falls back to
                        // its description when that is empty.
                        ret.Add(new FirmwareFileModel
                                {
                                    IsPackageFile = true,
                                    Path = pkgFile,
                                    Name = !string.IsNullOrEmpty(pkg.VersionString) ? pkg.VersionString : pkg.Description,
                                    SupportedTypes = pkg.SupportedProducts.Select(prodId => prodId.All).ToList(),
                                    Version = pkg.Version,
                                    PatchVersion = pkg.PatchVersion,
                                    ApploaderVersion = pkg.AppLoadVersion,
                                    FailSafeVersion = pkg.FailSafeVersion,
                                    Description = pkg.Description,
                                    Meta = pkg.Meta,
                                    VersionString = pkg.VersionString
                                });
                    }
                }

                return ret;
           
            });
        }
        /// <summary>
        /// Requires a non-null userCredentials, since its user name and password are read for the
        /// restart. Cancellation and errors during the upload return a result in the Cancelled or
        /// Failed state instead of throwing; faults from the restart or the reboot wait are not
        /// caught here.
        /// </summary>
        protected override async Task<FirmwareUpdateModel> DoFirmwareUpdate(FirmwareUpdateModel model, IProgress<DeviceModel> progress, CancellationToken cts, NetworkCredential userCredentials, bool ignoreErrors)
        {
            // Shared with the upload event handler to tell the upload phase from the flash-write
            // phase, and read again in the catch to choose the error message.
            bool fileUploadFinished = false;
            model.Device.OperationProgress = 0;
            ReportProgress(model.Device, progress, Resources.StartingFirmwareUpdate, 0);
            // upload the file.
            using (var wc = new WebClient())
            using (cts.Register(() => wc.CancelAsync()))
            {
                // Upload percentages are scaled to two thirds, so 50% sent is reported as (50 / 3)
                // * 2 = 32; once every byte is sent the device is writing flash, which cannot be
                // cancelled, and 100 / 3 = 33 is reported.
                wc.UploadProgressChanged += (sender, args) =>
                        {
                            int updateProgress = 0;
                            if (!fileUploadFinished && args.TotalBytesToSend == args.BytesSent)
                            {
                                // The reaming progress is the firmware actually writing the flash. 
                                fileUploadFinished = true;
                                model.Device.OperationCancelable = false;
                                ReportProgress(model.Device, progress, Resources.WritingToFlash, 100 / 3);
                            }
                            else if (!fileUploadFinished && (args.ProgressPercentage >= 0) && (args.ProgressPercentage <= 100))
                            {
                                // We'll fake progress here. Assume that the rest will take aobut 2/3 of the rest of the time
                                var progressValue = (args.ProgressPercentage / 3) * 2;


                                if (updateProgress != progressValue)
                                {
                                    updateProgress = progressValue;
                                    ReportProgress(
                                        model.Device,
                                        progress,
                                        Resources.UploadingFirmwareFile,
                                        updateProgress);
                                }
                            }
                        };
                try
                {
                    // The file is sent as the raw body of a POST to the device's fwupdate page
                    // over plain HTTP.
                    var url = string.Format("http://{0}/fwupdate", model.Device.IPAddress);
                    GetLogger(model.Device).Log( model.Device, string.Format("{0}: {1}", Resources.UploadingFirmwareFile, model.SelectedFirmwareFile.Path));
                    var enc = System.Text.Encoding.UTF8;
                    // The whole file is read into memory before the upload starts, and the reply
                    // body is decoded as UTF-8 text.
                    var response = enc.GetString(await wc.UploadDataTaskAsync(new Uri(url), System.IO.File.ReadAllBytes(model.SelectedFirmwareFile.Path)));
                    GetLogger(model.Device).Log( model.Device, "Firmware file upload result: " + response);
                    // Only this exact reply counts as success; any other text is thrown and
                    // handled by the catch below as a failure.
                    if (response != "<html><body><h1>Success</h1></body></html>")
                    {
                        throw new Exception(
                            string.Format("{0} {1}", Resources.ErrorReportedWhileWritingTheFlash, response));
                    }
                }
                catch (Exception e)
                {
                    model.Device.OperationCancelable = true;

                    var webEx = e as WebException;
                    if(webEx != null)
                    {
                        // Cancelling the token calls CancelAsync on the client, which surfaces
                        // here as a WebException with RequestCanceled status.
                        if(webEx.Status == WebExceptionStatus.RequestCanceled || cts.IsCancellationRequested )
                        {
                            return CreateAndSetReturnResult(
                            model,
                            progress,
                            Resources.FirmwareUpdateWasCanceled,
                            0,
                            false, FirmwareUpdateModel.State.Cancelled);
                        }
                    }
                    var msg = Resources.ErrorUploadingTheFirmwareToTheDevice;
                    // If every byte had been sent, the failure is put down to the flash write
                    // rather than the upload.
                    if (fileUploadFinished)
                        msg = Resources.ErrorReportedWhileWritingTheFlash;
                    GetLogger(model.Device).Log( model.Device, string.Format("{0} {1}", msg, e));
                    return CreateAndSetReturnResult(
                        model,
                        progress,
                        msg,
                        0,
                        false, FirmwareUpdateModel.State.Failed);
                }
                finally
                {
                    // Runs on every path out of the upload, including the early returns, so the
                    // device is cancelable again afterwards.
                    model.Device.OperationCancelable = true;
                }
            }
            ReportProgress(model.Device, progress, Resources.Completed_flash_write__restarting_, 100 / 3 * 2);
            var restartModel = new DeviceModel(model.Device);
            // The restart call gets its own token that expires after five seconds, separate from
            // cts.
            using (var restartCancel = new CancellationTokenSource(TimeSpan.FromSeconds(5)))
                await DoRestart(restartModel, userCredentials.UserName, userCredentials.Password, progress, restartCancel.Token, true);

            // Now wait for the reboot to actually come back...
            model.Device.Rebooting = true;
            model.Device.RebootComplete = new TaskCompletionSource<DeviceModel>();
            // The reboot wait uses cts, so the caller can still cancel after the restart has been
            // sent.
            await WaitForReboot(model.Device, progress, cts);
            model.Device.Rebooting = false;

            // After the reboot the result is reported at 100 percent with the Updating state.
            return CreateAndSetReturnResult(
                            model,
                            progress,
                            Resources.FirmwareUpdateComplete,
                            100,
                            false, FirmwareUpdateModel.State.Updating);
        }
    }
}
