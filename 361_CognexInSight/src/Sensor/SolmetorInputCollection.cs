/*
 * Sealed collection of input lines; all lookup, enumeration and adding behavior comes from the
 * generic line collection base.
 */
namespace Cognex.InSight.Sensor
{
    using System;
    using System.Runtime.InteropServices;

    [Serializable, Guid("EEBF77A8-995E-4a24-B662-B873997F7B60")]
    public sealed class SolmetorInputCollection : SolmetorDiscreteLineCollection<ISolmetorDiscreteInputLine>
    {
        public SolmetorInputCollection()
        {
        }
    }
}
