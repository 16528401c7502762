/*
 * Defines four alarm states with implicit values zero through three.
 */
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Alarms
{
    public enum AlarmState
    {
        /// <summary>
        /// Value zero, so default(AlarmState) is Inactive.
        /// </summary>
        Inactive,
        UnAcknowledged,
        Acknowledged,
        Restored
    }
}
