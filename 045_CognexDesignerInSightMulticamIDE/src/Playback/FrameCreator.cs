/*
 * Builds a playback frame from a finished sequence run and fills it with camera images saved to
 * disk. It finds the task whose name matches the results' block name and creates an empty frame in
 * that task's playback directory, passing the camera ports of the connected In-Sight devices. Each
 * multi-camera block is then paired with its results, and each image output pin with the device it
 * maps to. Every camera JPEG result is downloaded to a new file and added to the burst for that
 * device's port.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Playback
{
    using System;
    using System.Composition;
    using System.IO;
    using System.Linq;
    using Cognex.Designer.InSight.Multicam.Device;
    using Cognex.Designer.Remote;
    using Cognex.Designer.Sequences;
    using Cognex.Designer.Sequences.IDE.Playback;
    using Cognex.InSight;
    using Cognex.InSight.Internal;
    using Sequences.Internal;
    using DesDevices = Cognex.Designer.Devices.Internal;

    [Export(typeof(IFrameCreator))]
    [Shared]
    internal class FrameCreator : IFrameCreator
    {
        private readonly SequenceService sequenceService;
        private readonly DesDevices.DeviceService deviceService;

        [ImportingConstructor]
        public FrameCreator(SequenceService sequenceService, DesDevices.DeviceService deviceService)
        {
            this.sequenceService = sequenceService;
            this.deviceService = deviceService;
        }

        public Frame CreateFrame(SequenceExecutionResults sequenceResults)
        {
            // SingleOrDefault throws if two tasks share the name and yields null if none match.
            var task = this.sequenceService.ChildComponents.OfType<Task>()
                .SingleOrDefault(t => t.Name == sequenceResults.BlockName);
            if (task == null)
            {
                throw new InvalidOperationException(Cognex.Designer.InSight.Multicam.IDE.Properties.Resources.CannotFindTaskInSequence);
            }

            // Images from disconnected devices are dropped, because the pin-to-device join below
            // only sees this array.
            InSightDevice[] devices = this.deviceService.ChildComponents.OfType<InSightDevice>()
                .Where(device => device.IsConnected)
                .ToArray();
            var frame = Frame.CreateEmptyFrame(task.PlaybackDirectory, devices.Select(p => p.CameraPort));
            // A frame that could not be created is passed back as null without saving any images.
            if (frame == null)
            {
                return null;
            }

            // Blocks are matched to results by short name; a block with no result is skipped, and
            // duplicate result names give one pass per match.
            foreach (var blockStat in task.ChildComponents.OfType<MultiCameraBlock>()
                                                          .Join(sequenceResults.Children,
                                                                b => b.Handle.ShortName,
                                                                status => status.BlockName,
                                                                (block, status) => new { block, status }))
            {
                // Keeps only image-typed outputs whose mapped device name matches a connected
                // device and whose result is a Ref with the camera JPEG content type; a non-Ref
                // result becomes null and is filtered out.
                foreach (var imagePin in blockStat.block.Outputs.Where(output => output.Value.Type == typeof(Cognex.Designer.InSight.Image))
                                                                .Join(devices, 
                                                                      p => ((IGetDevice)blockStat.block).GetDevice(p.Key),
                                                                      device => device.Handle.Name,
                                                                      (pin, device) => new Tuple<Ref, InSightDevice>(blockStat.status.OutputPinResults[pin.Key] as Ref, device))
                                                                .Where(imagePin => imagePin.Item1?.ContentType == "image/jpeg; camera=true"))
                {
                    string path = AcquiredImage.CreateNewFileName(task.PlaybackDirectory, ".jpg");
                    if (string.IsNullOrEmpty(path))
                    {
                        continue;
                    }

                    // Skipping an existing file keeps an earlier image from being overwritten.
                    if (File.Exists(path))
                    {
                        continue;
                    }

                    // This blocks on an HTTP download per image. If the server returns no image,
                    // nothing is written and the path is not added to any burst.
                    SaveImageToDisk(((SolmetorInSight)imagePin.Item2.InSight).CogSocket, imagePin.Item1, path);
                    if (!File.Exists(path))
                    {
                        continue;
                    }

                    // If no burst has this port as its camera index, the file stays on disk but is
                    // not added to the frame.
                    var burst = frame.Bursts.FirstOrDefault(c => imagePin.Item2.Port == c.CameraIndex);
                    if (burst != null)
                    {
                        burst.Add(new AcquiredImage(path));
                    }
                }
            }

            return frame;
        }

        private static void SaveImageToDisk(SolmetorCogSocket socket, Ref cogRef, string path)
        {
            string url = socket.MakeHttpUrl(cogRef.Url);
            // The requested content type matches the one the caller filtered on.
            using (var image = socket.GetImageByHttp(url, null, null, null, null, null, null, "image/jpeg; camera=true"))
            {
                if (image == null)
                {
                    return;
                }

                image.Save(path);
            }
        }
    }
}
