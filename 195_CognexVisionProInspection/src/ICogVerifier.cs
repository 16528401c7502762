using System;
using Cognex.VisionPro.ToolGroup;
namespace Cognex.VisionPro.Inspection
{
    /// <summary>
    /// A constants enum type defining the behavior of verifiers if a vision tool reports
    /// an IN_PROGRESS status due to segmentation fault. Current values are:
    /// 
    /// AlwaysMismatch: Always report ExpectedRunStatus field of CogVerificationData record as
    ///                mismatch (false reject or false accept) if vision tool reports IN_PROGRESS due
    ///                to segmentation fault.
    /// 
    /// AlwaysMatch:    Always report ExpectedRunStatus field of CogVerificationData record as
    ///                match (true reject or true accept) if vision tool reports IN_PROGRESS due
    ///                to segmentation fault.
    /// </summary>
    public enum CogVerificationUnknownResultBehaviorConstants
    {
        /// <summary>
        /// The order sets the underlying values, AlwaysMismatch as 0 and AlwaysMatch as 1, so a
        /// default instance of this enum is AlwaysMismatch; reordering changes the default and any
        /// stored integer value.
        /// </summary>
        AlwaysMismatch,
        AlwaysMatch
    }

    /// <summary>
    /// A flag constants enum type used to configure verifiers to store the LastRunRecord subrecord of the current
    /// sample into the OutputDatabase when verification is being performed. Current values are:
    ///
    /// None    : No per sample LastRunRecord generation enabled by default.
    ///
    /// StoreLastRunRecord : Per sample LastRunRecord output generation enabled by default.
    ///
    /// All     : Per sample LastRunRecord output generation enabled by default.  
    /// </summary>
    [Flags]
    public enum CogVerificationOutputDatabaseEnableConstants : int
    {
        /// <summary>
        /// None is zero, so testing for it with HasFlag is always true; compare it with == instead.
        /// </summary>
        None = 0x0,
        StoreLastRunRecord = 0x01,
        /// <summary>
        /// All is -1, which sets every bit, so All.HasFlag(StoreLastRunRecord) is true and any flag
        /// added later is included without changing All.
        /// </summary>
        All = -1
    }

    /// <summary>
    /// An enumerated type defining all possible results of running a sample through the system to be verified.
    /// 
    /// TrueAccept     : The Grade of the CogVerificationData is Accept, and the
    ///                  verifier has determined that accept is correct.
    /// 
    /// TrueReject     : The Grade of the CogVerificationData is Reject, and the
    ///                  verifier has determined that the reject is correct.
    /// 
    /// FalseAccept    : The Grade of the CogVerificationData is Accept, 
    ///                  but the verifier determined that the reject was appropriate.
    /// 
    /// FalseReject    : The Grade of the CogVerificationData is Reject,
    ///                  but the verifier determined that the accept was correct.
    /// 
    /// UnknownAlwaysMatch: The Grade of the CogVerificationData is Unknown because
    ///                     the expected result was Accept; however, the VisionTool
    ///                     status is IN_PROGRESS due to segmentation fault and the
    ///                     UnknownResultBehavior is set to CogVerificationUnknownResultBehaviorConstants.AlwaysMatch.
    /// 
    /// UnknownAlwaysMismatch: The Grade of the CogVerificationData is Unknown because
    ///                        the expected result was Reject; however, the VisionTool
    ///                        status is IN_PROGRESS due to segmentation fault and the
    ///                        UnknownResultBehavior is set to CogVerificationUnknownResultBehaviorConstants.AlwaysMismatch.
    /// 
    /// Undefined      : The verifier was unable to complete grading operation (e.g. Vision tool
    ///                  status is IN_PROGRESS but due to user error and not a segmentation fault).
    /// </summary>
    public enum CogVerificationResultTypeConstants
    {
        /// <summary>
        /// Values run from 0 to 6 in the order listed; records or statistics that keep the integer
        /// depend on this order, so new members belong at the end before Undefined is reconsidered
        /// with care.
        /// </summary>
        TrueAccept,
        TrueReject,
        FalseAccept,
        FalseReject,
        UnknownAlwaysMatch,
        UnknownAlwaysMismatch,
        /// <summary>
        /// Undefined is the last value, 6, and is not the default; a zero-initialised field reads
        /// as TrueAccept.
        /// </summary>
        Undefined
    }

    /// <summary>
    /// Simple result, used to specify the overall pass/fail status of grading.
    /// </summary>
    public enum CogVerificationSimpleResultConstants
    {
        /// <summary>
        /// Accept is 0, so an unset field of this type reads as Accept rather than Unknown.
        /// </summary>
        Accept,
        Reject,
        Unknown
    }

    /// <summary>
    /// Verifier object interface.
    /// </summary>
    public interface ICogVerifier
    {
        CogVerificationDatabase InputDatabase
        {
            get;
            set;
        }

        /// <summary>
        /// A subset of the input database to run on; with no implementation shown, how null or an
        /// empty array is treated is left to the verifier.
        /// </summary>
        string[] InputDatabaseSubset
        {
            get;
            set;
        }

        CogVerificationDatabase OutputDatabase
        {
            get;
            set;
        }

        ICogTool VisionTool
        {
            get;
            set;
        }

        CogVerificationUnknownResultBehaviorConstants UnknownResultBehavior
        {
            get;
            set;
        }

        /// <summary>
        /// True while an asynchronous run is active; the resource keys include messages for
        /// starting a run when one is already running and for calling a run-only method while idle.
        /// </summary>
        bool IsBusy
        {
            get;
        }

        CogVerificationStatistics Statistics
        {
            get;
        }

        /// <summary>
        /// Holds a flag combination, so check bits with &amp; or HasFlag rather than equality,
        /// since All is not equal to StoreLastRunRecord.
        /// </summary>
        CogVerificationOutputDatabaseEnableConstants OutputDatabaseEnable
        {
            get;
            set;
        }

        /// <summary>
        /// Synchronously apply the verifier to each sample in the input database, generating an output database.
        /// </summary>
        void Run();

        /// <summary>
        /// Asynchronously apply the verifier to each sample in the input database, generating an output database.
        /// You can determine when the process is complete by listening for the RunCompleted event, or
        /// monitor progress by handling the RunProgressChanged event.
        /// </summary>
        void RunAsync();

        /// <summary>
        /// Aborts the asynchronous operation, if it is running. Time should be allowed for the operation to terminate.
        /// </summary>
        void RunAsyncCancel();

        /// <summary>
        /// Pauses the asynchronous operation, if it is running.
        /// </summary>
        void RunAsyncPause();

        /// <summary>
        /// Resumes a paused asynchronous operation.
        /// </summary>
        void RunAsyncResume();

        /// <summary>
        /// Sets the inputs to the inspection tool to match the data indicated by the record referenced
        /// by the inputs field name. This method is meant to be used for debugging and grading tool
        /// configuration parameter settings, but is also useful for extracting the results of the last returned results.
        /// </summary>
        void SetupVisionToolInputs(CogVerificationData verificationData, CogVerificationData outputData);

        /// <summary>
        /// Fires when the RunAsync process has begun
        /// </summary>
        event EventHandler RunStarted;

        /// <summary>
        /// Fires throughout the RunAsync process to indicate progress completed.
        /// </summary>
        event CogVerifierRunProgressChangedEventHandler RunProgressChanged;

        /// <summary>
        /// Fires when the RunAsync process has completed normally or raised an error.
        /// </summary>
        event CogVerifierRunCompletedEventHandler RunCompleted;

        /// <summary>
        /// Fires when the RunAsync process is paused.
        /// </summary>
        event EventHandler RunPaused;

        /// <summary>
        /// Fires when the RunAsync process is resumed.
        /// </summary>
        event EventHandler RunResumed;
    }
}
