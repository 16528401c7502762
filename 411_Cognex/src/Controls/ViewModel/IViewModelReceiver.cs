namespace Cognex.Controls.ViewModel
{
    /// <summary>
    /// Clients of ViewModel subscribe to ViewModelBroadcasters by calling add and passing a ViewModelReceiver.
    /// Clients should generally require only an IViewModelReceiver interface
    /// rather than a ViewModelReceiver instance, since many clients (e.g., ListPanel) implement IViewModelReceiver on themselves
    /// rather than creating instances of the reference-only ViewModelReceiver class.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Think of an IViewModelReceiver as a universal functional listener.  Where the DynamicStringView could listen
    /// to both SOS and DOS messages for updates, a ViewModelReceiver simply listens for (possibly multiple) messages by
    /// being added as a receiver of a ViewModelBroadcaster.  ViewModelReceivers may implement unrelated functionality.
    /// However, for similar "feature groups" like "Database" and "Filesystem" operations, it may be useful to have
    /// multiple receivers.  Firstly, think of how the application plays into communication scenarios.
    /// </para>
    /// <para>
    /// Consider a hardware vendor's "Search Disk" action; it might require ViewModel exchanges for identifying the disk, letting
    /// the hardware wait a few microseconds for I/Os to complete before doing a disk hand-off to the software control (like telling
    /// it that disk INSP00001.IDB is available, but just needs around 10 msec for the disk controllers to finish the write before 
    /// the backup tool runs - or something similar).  The hardware supplier/software developer could decide to have one big ViewModel
    /// with multiple behaviors in one ViewModelReceiver (for both the high/low-level disk handling and the high/low-level backup
    /// servicing, or the hw/sw developer could decide to split the tasks into two features that communicate with each other using ViewModel.
    /// If the hw/sw developer went with a layered approach, there could be two ViewModelReceivers for "Disk Management" and 
    /// "Backup Management," talking back and forth using ViewModel and DOS/SOS/PSOS (remember - even embedded software must use
    /// multiple threads to be reactive to inputs from ListPanel or hardware interrupts).
    /// </para>
    /// </remarks>
    public interface IViewModelReceiver
    {
        /// <summary>
        /// Receives information from a ViewModelBroadcaster.  Some broadcasters will provide
        /// knowledge of the boadcaster that collected this message, but that may not always be
        /// provided, so ViewModelReivers should not try to resolve any issues by combining the 
        /// ViewModel message with the sender.  After all, if the ViewModelReceiver were interested
        /// in the sender, it would have likely referenced the sender directly as an IController.
        /// </summary>
        bool Receive(BaseViewModel viewModel);
    }
}
