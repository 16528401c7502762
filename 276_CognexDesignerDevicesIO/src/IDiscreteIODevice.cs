using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO.Helpers;

namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// Discrete interface to support IO blocks pointing at devices
    /// that provide Prioritized IO extensions.
    /// </summary>
    public interface IDiscreteIODevice : IDIOProvider
    {
        /// <summary>
        /// Set the priority output to the specified state
        /// </summary>
        void SetPrioOutput(EnumWrapper bankType, int index, EnumWrapper valueToSet);

        /// <summary>
        /// Reads the prio input state.
        /// </summary>
        /// <returns>True when a prio input interrupt has occurred, false otherwise.</returns>
        object ReadPrioState();
    }
}
