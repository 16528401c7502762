/*
 * Declares one lookup that returns a device string for a pin name.
 */
namespace Cognex.Designer.InSight
{
    public interface IGetDevice
    {
        string GetDevice(string pinName);
    }
}
