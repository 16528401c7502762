/*
 * Takes edits to single discrete output lines, each addressed by an int index. The job result is
 * passed as a string, and EditDetails opens editing of that line's details.
 */
using Cognex.Common;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal interface IDiscreteOutputService
    {
        void SetName(int index, string name);
        void SetSignalType(int index, SolmetorOutputType type);
        void SetJobResult(int index, string result);
        void SetForce(int index, DiscreteIOForce force);

        void EditDetails(int index);
    }
}
