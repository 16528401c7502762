using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using System.Linq;

namespace Cognex.Designer.InSight
{
    /// <summary>
    /// Helper class for validation of image pins.
    /// </summary>
    public class ImagePinValidator
    {
        /// <summary>
        /// Checks if two pins are compatible with cross camera sequence or not.
        /// </summary>
        /// <param name="sourcePin">Source pin.</param>
        /// <param name="destinationPin">Destination pin.</param>
        /// <returns>An indicator whether two pins are compatible with cross camera sequence or not.</returns>
        public static bool CrossCameraImageValidator(Pin sourcePin, Pin destinationPin)
        {
            // Pins whose parents do not both supply a device are always allowed.
            bool bRet = true;
            var cameraOne = sourcePin.Parent as IGetDevice;
            var cameraTwo = destinationPin.Parent as IGetDevice;

            if (null != cameraOne && null != cameraTwo)
            {
                var sourceCameraName = (string)cameraOne.GetDevice(sourcePin.Name);
                var destinationCameraName = (string)cameraTwo.GetDevice(destinationPin.Name);

                string sourceTriggerName = null;
                Sequence seq = null;
                // This cast throws if the parent is not an IBlock, yet it was already known to be
                // an IGetDevice.
                var parentBlock = (IBlock)destinationPin.Parent;

                if (null != parentBlock)
                {
                    seq = parentBlock.Parent as Sequence;
                }

                if (null != seq)
                {
                    //Get the front trigger link with the destination pin.
                    var triggerLink = seq.Links.FirstOrDefault(link => link.Destination is InSightToolBlock
                                                  && link.Destination == destinationPin.Parent
                                                  && link.DestinationPath != destinationPin.Name);

                    if (triggerLink != null)
                    {
                        var triggerSource = triggerLink.Source as IGetDevice;

                        if (triggerSource != null)
                        {
                            sourceTriggerName = (string)triggerSource.GetDevice(triggerLink.SourcePath);
                        }
                    }
                }

                // Same camera, including both names null, is always allowed.
                if (sourceCameraName == destinationCameraName)
                {
                    bRet = true;
                }
                else if (string.IsNullOrEmpty(sourceCameraName))
                {
                    // A differing destination with no source camera name is refused.
                    bRet = false;
                }
                //If sourceTriggerName not found
                else if (sourceTriggerName == null)
                {
                    // No trigger found means the link cannot be checked, so it is allowed.
                    bRet = true;
                }
                else
                {
                    // Cross camera images are allowed only when the block is triggered by the
                    // camera that supplies the image, e.g. image from A with trigger from A
                    // passes, trigger from B fails.
                    bRet = sourceTriggerName == sourceCameraName;
                }
            }
            return bRet;
        }
    }
}
