namespace Cognex.Designer.InSight.IO
{
    using System.Runtime.Serialization;
    using Cognex.Designer.Core;
    using Cognex.Designer.Devices.IO;
    using Cognex.Designer.Devices.IO.Helpers;
    using Cognex.Designer.InSight.IO.Constants;

    /// <summary>
    /// A priority-event response that drives an output line, the counterpart of PrioEventCauseLine;
    /// any change is reported through Changed as ResponseLine.
    /// </summary>
    [TypeName("PrioEventResponseLine"), DataContract(Name = "PrioEventResponseLine")]
    public class PrioEventResponseLine : IResponseLine
    {
        private double pulseDuration;
        private EnumWrapper delayType;
        private double delayValue;
        private EnumWrapper outputLineValue;
        private EnumWrapper outputLineBank;
        private int outputLineNumber;

        public event System.EventHandler<LineChangedEventArgs> Changed;

        public bool Valid => true;
        public string[] ValidationErrorMsg => new string[] { };

        public EnumWrapper DefaultBank => new EnumWrapper(PrioBankConstants.OutputBank0);

        public EnumWrapper DefaultOutputLineValue => new EnumWrapper(OutputLineValueConstants.SetHigh);

        [DataMember]
        public double PulseDuration { get { return pulseDuration; } set { if (pulseDuration != value) { pulseDuration = value; OnChanged(); } } }

        [DataMember]
        public EnumWrapper DelayType { get { return delayType; } set { if (delayType != value) { delayType = value; OnChanged(); } } }

        [DataMember]
        public double DelayValue { get { return delayValue; } set { if (delayValue != value) { delayValue = value; OnChanged(); } } }

        [DataMember]
        public EnumWrapper OutputLineValue { get { return outputLineValue; } set { if (outputLineValue != value) { outputLineValue = value; OnChanged(); } } }

        [DataMember]
        public EnumWrapper OutputLineBank { get { return outputLineBank; } set { if (outputLineBank != value) { outputLineBank = value; OnChanged(); } } }

        [DataMember]
        public int OutputLineNumber { get { return outputLineNumber; } set { if (outputLineNumber != value) { outputLineNumber = value; OnChanged(); } } }

        /// <summary>
        /// The device's precision I/O offers no output lines (its line reads and writes do
        /// nothing), so no bank has a line to choose.
        /// </summary>
        public int[] GetValidLineNumbers(EnumWrapper value)
        {
            return new int[0];
        }

        /// <summary>
        /// The first valid line of the bank, or 0 when the bank has none.
        /// </summary>
        public int GetFallbackLineNumber(EnumWrapper value)
        {
            int[] lines = GetValidLineNumbers(value);
            return lines.Length > 0 ? lines[0] : 0;
        }

        protected virtual void OnChanged()
        {
            Changed?.Invoke(this, new LineChangedEventArgs(LineEnum.ResponseLine));
        }
    }
}
