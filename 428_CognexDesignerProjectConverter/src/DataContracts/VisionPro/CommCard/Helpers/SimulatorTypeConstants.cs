/*
 * Two simulator kinds; VisionController is 0 and PC is 1.
 */
using NLog;

namespace Cognex.Designer.ProjectConverter.DataContracts.VisionPro.CommCard.Helpers
{
    public enum SimulatorTypeConstants
    {
        VisionController,
        PC
    }

}
