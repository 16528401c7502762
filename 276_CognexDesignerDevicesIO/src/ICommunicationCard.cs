/*
 * Contract for a communication card that combines event, simulation, component, referencing, DIO
 * and NDM roles with identity data and prioritized-output access.
 */
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using System;

namespace Cognex.Designer.Devices.IO
{
    public interface ICommunicationCard : IPrecisionIOEventProvider, ISimulatorHandler, IApplicationComponent, IPrecisionIOItemCreatorStategy, IReferencingComponent, IDIOProvider, INDMProvider
    {
        string CardName { get; }

        Version FirmwareVersion { get; }

        Version ProductIdentity { get; }

        string SerialNumber { get; }

        void SetPrioOutput(EnumWrapper bankType, int index, EnumWrapper valueToSet);

        /// <summary>
        /// The state comes back as object, so callers must cast it themselves.
        /// </summary>
        object ReadPrioState();
    }
}
