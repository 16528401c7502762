/*
 * Holds one snapshot of inspection state: the seven fields of TelvarenIntellectSystemStatus, with
 * the same names and types, plus Initialized, CcdType and InspectionProduct.
 */
namespace Cognex.Telvaren.Intellect.Internal
{
    internal struct TelvarenIntellectInspectionState
    {
        public bool Initialized;
        public bool Inspecting;
        public bool InternalTrigger;
        public bool DigitalSelection;
        public int TriggerPeriod;
        public byte CpuLoad;
        public uint Clock;
        public int FlashAvailable;
        public short CcdType;
        public short InspectionProduct;
    }
}
