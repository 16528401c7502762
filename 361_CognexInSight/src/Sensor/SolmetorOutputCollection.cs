namespace Cognex.InSight.Sensor
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The discrete output lines of a sensor, as SolmetorInputCollection holds its input lines.
    /// </summary>
    [Serializable]
    public sealed class SolmetorOutputCollection : SolmetorDiscreteLineCollection<ISolmetorDiscreteOutputLine>
    {
        public SolmetorOutputCollection()
        {
        }
    }
}
