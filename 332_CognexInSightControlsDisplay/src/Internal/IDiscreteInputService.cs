/*
 * Takes edits to single discrete input lines, each addressed by an int index: name, signal type,
 * edge type and force state.
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal interface IDiscreteInputService
    {
        void SetName(int index, string name);
        void SetSignalType(int index, DiscreteInputType type);
        void SetEdgeType(int index, SolmetorInputSignal type);

        void SetForce(int index, DiscreteIOForce force);
    }
}
