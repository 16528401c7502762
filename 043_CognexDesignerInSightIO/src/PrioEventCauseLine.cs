/*
 * Describes one input line that can cause a prioritized event: its bank, its line number and the
 * transition that triggers it. Each settable property raises Changed through OnChanged only when
 * the new value differs from the stored one. Validation is fixed, so the line always reports valid
 * with no messages.
 */
namespace Cognex.Designer.InSight.IO
{
    using System.Runtime.Serialization;
    using Cognex.Designer.Core;
    using Cognex.Designer.Devices.IO;
    using Cognex.Designer.Devices.IO.Helpers;

    [TypeName("PrioEventCauseLine"), DataContract(Name = "PrioEventCauseLine")]
    public class PrioEventCauseLine : ICauseLine
    {
        public event System.EventHandler<Cognex.Designer.Devices.IO.Helpers.LineChangedEventArgs> Changed;

        public bool Valid => true;
        public string[] ValidationErrorMsg => new string[] { };

        /// <summary>
        /// Each read returns a new wrapper holding Any, and reading it does not set LineTransition,
        /// which stays null until assigned.
        /// </summary>
        public EnumWrapper DefaultLineTransition
        {
            get { return new EnumWrapper(LineTransitionConstants.Any); }
        }

        public EnumWrapper DefaultBankSelection
        {
            get { return new EnumWrapper(PrioBankConstants.InputBank0); }
        }

        private EnumWrapper lineTransition;
        [DataMember]
        public EnumWrapper LineTransition
        {
            get { return lineTransition; }
            set
            {
                // The == check skips the event when the same value is assigned again. For
                // EnumWrapper this compares references unless the type overloads the operator.
                if (this.lineTransition == value)
                {
                    return;
                }
                this.lineTransition = value;
                // Every property raises LineEnum.CauseLine, so handlers cannot tell from the
                // arguments which property changed.
                this.OnChanged(new LineChangedEventArgs(LineEnum.CauseLine));
            }
        }

        private EnumWrapper lineBank;
        [DataMember]
        public EnumWrapper LineBank
        {
            get { return lineBank; }
            set
            {
                if (this.lineBank == value)
                {
                    return;
                }

                this.lineBank = value;

                this.OnChanged(new LineChangedEventArgs(LineEnum.CauseLine));
            }
        }

        /// <summary>
        /// Defaults to 0 until set, and the setter does no range checking.
        /// </summary>
        private int lineNumber;
        [DataMember]
        public int LineNumber
        {
            get { return this.lineNumber; }
            set
            {
                if (this.lineNumber == value)
                {
                    return;
                }
                this.lineNumber = value;
                this.OnChanged(new LineChangedEventArgs(LineEnum.CauseLine));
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

        public PrioEventCauseLine()
        {
        }
    }
}
