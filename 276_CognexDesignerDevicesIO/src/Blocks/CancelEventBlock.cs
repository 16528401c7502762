using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Devices.IO.Blocks
{
    using Resources = Cognex.Designer.Devices.IO.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Block that cancels the scheduled precision I/O event marked by the token a ScheduleEventBlock gave
    /// (written for the type map of Initialization and the IDE's CancelEventBlockViewModel, which name it).
    /// </summary>
    [TypeName("CancelEventBlock")]
    [Category(typeof(Resources), "CommunicationEventHandling", "Communication")]
    [DisplayName(typeof(Resources), "CancelEvent")]
    [Description(typeof(Resources), "CancelsTheScheduledEventMarkedByTheGiven")]
    [FixedPinConfiguration]
    [Published("PrioEventScheduling")]
    public class CancelEventBlock : PrecisionIOCardBlock
    {
        public CancelEventBlock(IRegister register)
            : base(register)
        {
            Inputs.Add("Event Token", new Pin { Name = "Event Token", Type = TypeProvider.EvenTokenType, Index = 0, IsInput = true, Parent = this });
        }

        /// <summary>The token of the event to cancel, usually connected to a ScheduleEventBlock's output.</summary>
        public object EventToken
        {
            get { return Inputs["Event Token"].Value; }
            set
            {
                if (Inputs["Event Token"].Value != value)
                {
                    Inputs["Event Token"].Value = value;
                    OnPropertyChanged(() => this.EventToken);
                }
            }
        }

        protected override void ExecuteBlock(IConfigurablePrecisionIODevice device)
        {
            if (EventToken == null)
                throw new InvalidOperationException(Resources.PleaseProvideAnEventTokenToIdentifyThePrecisionIO);
            device.CancelEvent(EventToken);
        }
    }
}
