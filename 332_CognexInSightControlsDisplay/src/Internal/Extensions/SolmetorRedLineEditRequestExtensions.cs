/*
 * Handles a magic wand request on a display by reading the request's mask and input images from
 * the device's system resource, handing them to a MagicWand editor, and starting the edit. When
 * the editor reports completion and the edit was accepted, the edited mask is written back to the
 * same mask path as a planar 1-bit gray image. If the request came from a property sheet cell, the
 * device then reinspects that cell. Handle must run first, because it subscribes the completion
 * handler that does the write-back.
 */
using System;
using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal.Extensions
{
    using System.Drawing;

    using Cognex.Telvaren.ComponentModel;
    using Cognex.Common;
    using Cognex.Explorer.Diagnostics;
    using Cognex.InSight.Controls.Internal;
    using Cognex.InSight.Extensions;
    using Cognex.InSight.Internal;
    using Cognex.InSight.Controls.Display.Resources;

    using Image = System.Drawing.Image;

    /// <summary>
    /// Extension methods for the <see cref="SolmetorRedLineColorSelectionRequest"/> class.
    /// </summary>
    internal static class SolmetorRedLineEditRequestExtensions
    {
        /// <summary>
        /// Performs initialization and displays the editing control in response to a magic wand request.
        /// </summary>
        /// <param name="request">
        /// The magic wand request.
        /// </param>
        /// <param name="display">
        /// The display.
        /// </param>
        /// <exception cref="ArgumentNullException">The request or display argument is null.</exception>
        public static void Handle(this SolmetorRedLineColorSelectionRequest request, SolmetorInSightDisplay display)
        {
            if (request == null) { throw new ArgumentNullException("request"); }
            if (display == null) { throw new ArgumentNullException("display"); }

            // A new request is ignored while the display is already editing graphics, so two
            // editors never run at once.
            if (display.State != SolmetorDisplayState.EditingGraphics)
            {
                // If there is no InSight connection or no system resource, the request is dropped
                // silently instead of raising an error.
                ITelvarenResource systemResource = display.InSightInternal?.GetInternalIsp().SystemResource;
                if (systemResource == null)
                {
                    return;
                }

                var wand = new MagicWand(display, request);
                try
                {
                    // GetImage returns null when the resource cannot be read or is not a valid
                    // image, so either image failing to load ends in the exception below.
                    SolmetorImage maskImage = GetImage(request.MaskImagePath, systemResource, display.InSightInternal);
                    SolmetorImage inputImage = GetImage(request.InputImagePath, systemResource, display.InSightInternal);
                    if (maskImage == null || inputImage == null)
                    {
                        throw new SolmetorNetworkException(Cognex.InSight.Controls.Display.Resources.InSightDisplay.CouldNotGetTheMaskImage);
                    }
                    wand.Initialize(maskImage, inputImage);
                    wand.BeginEdit();
                    // The handler is static, so the wand and the request it carries stay reachable
                    // only through the event arguments' sender.
                    wand.Completed += OnMagicWandCompleted;
                }
                catch (Exception e)
                {
                    // Any failure during setup is logged, the wand's edit is ended so the display
                    // does not stay in edit mode, and the exception is rethrown to the caller.
                    ExceptionHelper.LogAndDebug(e);
                    wand.EndEdit();
                    throw;
                }
            }
            else
            {
                SolmetorTrace.Ise.Info.TraceMessage("Request ignored.  Display is currently editing graphics.");
            }
        }

        private static void OnMagicWandCompleted(object sender, SolmetorEditEventArgs e)
        {
            var wand = sender as MagicWand;
            if (wand != null)
            {
                // The handler unsubscribes itself, so each wand's completion is handled once.
                wand.Completed -= OnMagicWandCompleted;
                // A rejected edit writes nothing back and does not reinspect.
                if (e.Accept)
                {
                    Bitmap maskImage;
                    using (wand.CreateMaskImage(out maskImage))
                    {
                        try
                        {
                            // The wand's row and column offsets go into the image, so the written
                            // mask keeps the position of the region it was cut from.
                            SolmetorJsonImage image = SolmetorJsonImage.FromBitmap(
                                maskImage,
                                SolmetorPixelFormat.PlanarGray1,
                                wand.ImageRowOffset,
                                wand.ImageColumnOffset);

                            wand.SystemResource.WriteResource(wand.Request.MaskImagePath, image);
                            Reinspect(wand);
                        }
                        catch (Exception ex)
                        {
                            // This runs as an event callback with no caller to catch the error, so
                            // write or reinspect failures are shown to the user.
                            SolmetorMessageBox.Show(
                                ex.Message,
                                InSightDisplay.ErrorCaption);
                        }
                    }
                }
            }
        }

        private static SolmetorImage GetImage(string path, ITelvarenResource systemResource, SolmetorInSight insight)
        {
            SolmetorImage image = null;
            // The resource at the path holds an image descriptor. Pixel data is fetched only when
            // it is valid, through the ISP at the path with "/sendImage" appended.
            SolmetorJsonImage json = systemResource?.ReadResource<SolmetorJsonImage>(path);
            if (json?.IsValid == true)
            {
                image = json.GetImageViaIsp(insight, $"{path}/sendImage");
            }
            return image;
        }

        private static void Reinspect(MagicWand wand)
        {
            // Only property sheet requests trigger a reinspection; other cell locations are left
            // as they are.
            if (wand?.Request?.CellLocation == SolmetorCellLocation.PropertySheet)
            {
                wand.Display.Controller.ReinspectPropertySheetCell();
            }
        }
    }
}
