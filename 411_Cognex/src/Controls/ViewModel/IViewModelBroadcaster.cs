namespace Cognex.Controls.ViewModel
{
    /// <summary>
    /// Base interface for ViewModel broadcasters.  ViewModel broadcasters accept
    /// ViewModelReceivers for registration, allowing them to grab information from
    /// anywhere and rain it down on all registered receivers.
    /// </summary>
    /// <remarks>
    /// <para>
    /// There are two primary clients for ViewModel message broadcasters: manager clients, and 
    /// "child" clients.  The suggested approach for using ViewModelBroadcaster is to register a "generic"
    /// ViewModelReceiver - the base "ViewModelReceiver" interface.  Just handle the basic receive method and
    /// act accordingly for all ViewModel message requests.  Then, for use with a view model factory, register
    /// the generic receiver.  Classes that need to only get specific ViewModel message responses, such as
    /// messages from a "ListPanel," should also subscribe directly to the ViewModelBroadcaster as a
    /// receiver.  This promotes both the universality of global messages and avoids filling up the 
    /// global components (most applications are tuned to handle no more than 5+/-1 messages at a time
    /// in the event of a priority 0 crisis).
    /// </para>
    /// <para>
    /// The IViewModelBroadcaster is pretty basic; it allows clients to treat the broadcaster as a collection of
    /// ViewModelReceiver objects that support the standard modifiers "Add," "Remove," and "Contains."  ViewModel
    /// broadcasters typically support the IEnumerable interface, such that enumerating the broadcaster allows
    /// a client to retrieve the collection of registered ViewModelReceiver objects. Clients that register to
    /// a broadcaster must implement the ViewModelReceiver interface.  Here's a sample of a simple ViewModel
    /// interaction scenario, where an SOS (IController) generates a "Dirty" flag on a working document.
    /// </para>
    /// <para>
    /// Since implementation of a ViewModelBroadcaster could vary in merit - for example - a reason to remove a
    /// specific ViewModelReceiver from a ViewManager could be analyzed and handled by each ViewModelBroadcaster
    /// implementation.  For example, a hardware-specific broadcaster might allow removal of a ViewModelReceiver
    /// only if the builder of a ViewModel message has accept the veracity of the message; a ViewModelBuilder
    /// may not remove a view from its receivers if, for example, it has a write-lock on the underlying changed
    /// object in another thread.  This is all implementation-specific, so the interface methods are kept to
    /// the bare minimum.
    /// </para>
    /// <para>
    /// Design-time thinking: Note that sometimes a ViewModelReceiver acts like a ViewBuilder (allowing writes
    /// to the model - not just receiving a bunch of messages).  In that event, allow some sort of "HandlePost"
    /// method to be provided through the ViewModelReceiver.  Storing those in another list, and treating the
    /// implementing ViewModelReceivers as ViewModelControllers would work well.  If desired, "Post Message"
    /// methods could be added to this interface, although supporting them would be largely implementation/semantic
    /// dependent (for example, avoid passing the post message on back to the sender, etc).
    /// </para>
    /// </remarks>
    /// <example>
    /// Here's a scenario where a user wants to Save a document, and the IController that was defined for the
    /// SaveDocument command decides whether the document is dirty, and what might happen next.
    /// 
    /// (1) A button on the main user interface wants to save the document (and already is aware of how
    ///     the save document functionality works in its parent ListPanel).  
    /// (2) It uses a ViewModelBroadcaster and provides a SaveDocumentRequestViewModel - and adds the
    ///     reference to the current document owner in its ViewModel.
    /// (3) The ViewModelBroadcaster accepts the message, and asks each viewModelReceiver to
    ///     Receive the viewModel.  ViewModelReceivers don't have to implement the receive functionality,
    ///     if they don't want/need a message of that type.
    /// (4) The receiver interprets the SaveDocumentRequestViewModel (supported by the Document implementation by the
    ///     "Can Save" and "Do Save" methods through its IController member extracted using GetController on the ViewModel).
    /// 
    /// An alternative to this messaging/receiving approach would be to have the client know the document author (already
    /// done) and query the IController directly to find out if it can save.  But this scenario allows for new behaviors to be
    /// added easily.  For example, if a "Document List" implementation wanted to "find out" whether a selected document could save,
    /// it could use the ViewModelBroadcaster to enumerate through all registered ViewModelReceivers to find the SaveDocumentRequestViewModel,
    /// determining the validity of the selected document in a more generic/efficient way - or detecting that a document was removed
    /// from a list perhaps wasn't required to save [a canceled dirty document, for example].
    /// </example>
    public interface IViewModelBroadcaster
    {
        /// <summary>
        /// Register a ViewModelReceiver for registration with this broadcaster.
        /// </summary>
        void Add(IViewModelReceiver receiver);

        /// <summary>
        /// Remove a registered ViewModelReceiver from this broadcaster.
        /// </summary>
        bool Remove(IViewModelReceiver receiver);

        /// <summary>
        /// You make a ViewModel (it could contain a response, a query, a synchronization event, or
        /// can be used for something else that I haven't thought of - who knows?).  You send it to
        /// myself, all the built-in ViewModelReceivers that have functionality based on something similar
        /// to whatever the ViewModel represents.  Bam!
        /// </summary>
        bool Send(BaseViewModel viewModel);
    }
}
