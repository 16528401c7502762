/*
 * Holds the details of one completed acquisition: the requested ticket, the ticket actually
 * completed, the trigger sequence number and a timestamp. Each property is virtual and reads or
 * writes its own private field directly, with no checks, so the values are only as good as the
 * code that fills them in.
 */
namespace Cognex.VisionPro
{
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Provides information about a completed acquisition.")]
    public class CogAcqInfo : ICogAcqInfo
    {
        // Public Instance Constructors
        public CogAcqInfo()
        {
            // The requested ticket starts at -1 while the other three values start at zero, so a
            // new instance reports -1 until a ticket is assigned.
            requestedTicket_ = -1;
            ticket_ = (int) 0;
            triggerNumber_ = (int) 0;
            timeStamp_ = (long) 0;
        }

        // Public Instance Properties
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The ticket of an outstanding acquisition.")]
        public virtual int RequestedTicket
        {
            // Virtual, so a derived class can replace this plain field read with its own logic.
            get
            {
                return requestedTicket_;
            }

            set
            {
                requestedTicket_ = value;
            }
        }

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The actual ticket of the completed acquisition.")]
        public virtual int Ticket
        {
            get
            {
                return ticket_;
            }

            set
            {
                // Ticket and RequestedTicket are separate fields; nothing here makes them equal or
                // compares them.
                ticket_ = value;
            }
        }

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The trigger sequence number of the completed acquisition.")]
        public virtual int TriggerNumber
        {
            get
            {
                return triggerNumber_;
            }

            set
            {
                triggerNumber_ = value;
            }
        }

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The timestamp associated with the acquired image.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("In case of GigE camera the Timestamp is generated in the camera when an acquire occurs. " +
                "This is the most precise, but requires synchronization with the PC timer. " +
                "In case of 8500 the Timestamp is generated when the driver reads the PC timer. " +
                "Interrupt latencies may cause some minor errors in the timestamp. " +
                "On all other platforms the Timestamp is generated when the acquisition code reads the PC timer. " +
                "Windows latencies may cause significant errors in the timestamp.")]
        public virtual long TimeStamp
        {
            get
            {
                return timeStamp_;
            }

            set
            {
                // Stored as given; this class does no conversion or clock synchronization.
                timeStamp_ = value;
            }
        }

        // Private Instance Fields
        private int requestedTicket_;

        private int ticket_;

        private int triggerNumber_;

        private long timeStamp_;
    }
}
