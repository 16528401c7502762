/*
 * Holds a system status snapshot: inspecting, internal-trigger and digital-selection flags,
 * trigger period, CPU load as a byte (0 to 255), clock and flash available.
 */
namespace Cognex.Telvaren.Intellect.Internal
{
    using System;

    [CLSCompliant(false), Serializable]
    internal struct TelvarenIntellectSystemStatus
    {
        public bool Inspecting;
        public bool InternalTrigger;
        public bool DigitalSelection;
        public int TriggerPeriod;
        public byte CpuLoad;
        public uint Clock;
        public int FlashAvailable;
    }
}
