namespace Cognex.InSight.Mocking
{
    /// <summary>
    /// Defines an object that can handle records being played back in a play back session.
    /// </summary>
    internal interface ICogSocketRecordHandler
    {
        /// <summary>
        /// initialize the handler for playback. Handler is being
        /// added to the recorder.
        /// </summary>
        void Initialize(CogSocketRecorder recorder);

        /// <summary>
        /// handle a command played back from the recorded file.
        /// </summary>
        /// <param name="record">the record played back.</param>
        void Handle(CogSocketRecord record);

        /// <summary>
        /// handle a request played back from the recorded file.
        /// </summary>
        /// <param name="record">the request played back.</param>
        void Handle(HttpRequestRecord record);

        /// <summary>
        /// handle an event played back from the recorded file.
        /// </summary>
        /// <param name="record">the event played back.</param>
        void Handle(CogSocketEventRecord record);
    }

    /// <summary>
    /// defines a handler called before the processing of a record.
    /// </summary>
    internal interface ICogSocketRecordPreviewHandler
    {

        /// <summary>
        /// called before a record about to be sent out.
        /// </summary>
        /// <param name="record">the record being sent.</param>
        void MarkOutgoing(CogSocketRecord record);

        /// <summary>
        /// called before a record about to be processed as
        /// an incoming.
        /// </summary>
        /// <param name="record">the record being received.</param>
        void MarkIncoming(CogSocketRecord record);

        /// <summary>
        /// called before a request is started.
        /// </summary>
        /// <param name="record">the request being started.</param>
        void MarkStarted(HttpRequestRecord record);

        /// <summary>
        /// called before a request is ended.
        /// </summary>
        /// <param name="record">the request completed.</param>
        void MarkEnded(HttpRequestRecord record);

        /// <summary>
        /// called before an event is processed.
        /// </summary>
        /// <param name="record">the event to come.</param>
        void MarkEvent(CogSocketEventRecord record);
    }
}
