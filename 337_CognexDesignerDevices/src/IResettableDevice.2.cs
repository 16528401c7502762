/*
 * Adds a single Reset operation on top of the IDevice contract.
 */
using Cognex.Designer.Core;
namespace Cognex.Designer.Devices
{
    public interface IResettableDevice : IDevice, IApplicationComponent
    {
        void Reset();
    }
}
