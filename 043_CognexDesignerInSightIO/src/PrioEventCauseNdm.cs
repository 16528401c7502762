/*
 * Describes one NDM signal that can cause a prioritized event: which signal, its index and whether
 * it fires on the rising edge. Setters raise Changed with LineEnum.CauseNdm only when the value
 * actually changes, so reassigning a value notifies no one. Validation always reports valid with
 * no messages.
 */
namespace Cognex.Designer.InSight.IO
{
    using System.Runtime.Serialization;
    using Cognex.Designer.Core;
    using Cognex.Designer.Devices.IO;
    using Cognex.Designer.Devices.IO.Helpers;
    using Cognex.Designer.InSight.IO.Constants;

    [DataContract(Name = "PrioEventCauseNdm"), TypeName("PrioEventCauseNdm")]
    public class PrioEventCauseNdm : ICauseNdm
    {
        public event System.EventHandler<Cognex.Designer.Devices.IO.Helpers.LineChangedEventArgs> Changed;

        public bool Valid => true;
        public string[] ValidationErrorMsg => new string[] { };

        private EnumWrapper signal;
        [DataMember]
        public EnumWrapper Signal
        {
            get { return this.signal; }
            set
            {
                // With ==, EnumWrapper values compare by reference unless the type overloads the
                // operator, so an equal but distinct wrapper still raises Changed.
                if (this.signal == value)
                {
                    return;
                }

                this.signal = value;

                this.OnChanged(new LineChangedEventArgs(LineEnum.CauseNdm));
            }
        }

        /// <summary>
        /// Each read builds a new wrapper holding TriggerAcquisition, and reading it leaves Signal
        /// unset.
        /// </summary>
        public EnumWrapper DefaultSignalValue => new EnumWrapper(NdmSignalConstants.TriggerAcquisition);

        private int signalIndex;
        [DataMember]
        public int SignalIndex
        {
            get { return this.signalIndex; }
            set
            {
                if (this.signalIndex == value)
                {
                    return;
                }
                this.signalIndex = value;
                this.OnChanged(new LineChangedEventArgs(LineEnum.CauseNdm));
            }
        }

        /// <summary>
        /// Defaults to false, so a new instance does not select the rising edge until it is set.
        /// </summary>
        private bool risingEdge;
        [DataMember]
        public bool RisingEdge
        {
            get { return this.risingEdge; }
            set
            {
                if (this.risingEdge == value)
                {
                    return;
                }
                this.risingEdge = value;
                this.OnChanged(new LineChangedEventArgs(LineEnum.CauseNdm));
            }
        }

        /// <summary>
        /// Copying the delegate to a local first means that a handler removed on another thread
        /// between the null check and the call cannot cause a NullReferenceException.
        /// </summary>
        protected virtual void OnChanged(LineChangedEventArgs e)
        {
            var handler = this.Changed;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Fields keep their type defaults: Signal is null, SignalIndex is 0 and RisingEdge is
        /// false.
        /// </summary>
        public PrioEventCauseNdm()
        {
        }
    }
}
