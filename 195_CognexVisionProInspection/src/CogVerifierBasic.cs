#pragma warning disable CS0649 // 使用預設值初始化場域
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Threading;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ToolBlock;
using Cognex.VisionPro.Inspection;

namespace Cognex.VisionPro.Inspection
{
    /// <summary>
    /// <para><tag>cs-verification</tag></para>
    /// <para><tag>Prod_Advanced</tag></para>
    /// <para>Specialization of <see cref="ICogVerifier"/> for   
    /// performing verification running on data taken from a   
    /// <see cref="CogVerificationDatabase"/>. <see cref="CogVerifierBasic"/>   
    /// expects the vision tool to be a <see cref="CogToolBlock"/> and for   
    /// the input database records to correspond directly
    /// the tool block's inputs.</para>
    /// </summary>
    [Serializable]
    public class CogVerifierBasic : CogSerializableChangedEventBase, ICogVerifier
    {
        #region Private data members

        /// <summary>
        /// Source of the records to run; CheckInputs requires it non-null, connected and holding at
        /// least one key before any run starts.
        /// </summary>
        private CogVerificationDatabase mInputDatabase;
        /// <summary>
        /// Receives one record per processed input plus the final statistics; it is emptied at the
        /// start of every run.
        /// </summary>
        private CogVerificationDatabase mOutputDatabase;
        private ICogTool mVisionTool;
        /// <summary>
        /// Optional list of input keys to run; when null every key in the input database is used,
        /// in the order GetKeys returns them.
        /// </summary>
        private string[] mInputDatabaseSubset;
        private CogVerificationUnknownResultBehaviorConstants mUnknownResultBehavior;
        // NON SERIALIZABLE TYPES MUST BE SPECIFIED NON SERIALIZABLE
        [NonSerialized] private Thread mWorkerThread;
        [NonSerialized] private volatile bool mIsBusy;
        [NonSerialized] private volatile bool mCancelRequested;
        /// <summary>
        /// Keys actually iterated in the current run, built from the subset or from the full key
        /// list by SetupInputDatabaseWorkingSet.
        /// </summary>
        [NonSerialized] private string[] mInputDatabaseWorkingSet;
        /// <summary>
        /// Position in the working set; -1 means before the first key, so the first
        /// MoveToNextInpuData call lands on index 0.
        /// </summary>
        [NonSerialized] private int mCurrentDataIndex = -1;
        /// <summary>
        /// Holds the exception caught in the run loop so the synchronous Run can rethrow it after
        /// completion events have fired.
        /// </summary>
        [NonSerialized] private System.Exception mLastException;

        // defines the ability to pause running if the user decides to 
        [NonSerialized] private ManualResetEvent mPauseEvent = new ManualResetEvent(true);
        /// <summary>
        /// Tracks that RunPaused was raised, so RunResumed fires once per pause and not after every
        /// record.
        /// </summary>
        [NonSerialized] private bool mWasPaused = false;
        /// <summary>
        /// Serialized along with the settings, so statistics from the last run survive a save and
        /// reload.
        /// </summary>
        private CogVerificationStatistics mVerificationStatistics = new CogVerificationStatistics();
        private CogVerificationOutputDatabaseEnableConstants mOutputDatabaseEnable = CogVerificationOutputDatabaseEnableConstants.StoreLastRunRecord;
        #endregion

        #region Invariant regions

        /// <summary>
        /// Change-flag bits passed to OnChanged, one per property; derived classes start their own
        /// flags at SfNextSf so bits never overlap.
        /// </summary>
        private const long Sf0 = 1L;
        public const long SfInputDatabase = Sf0 << 0;
        public const long SfOutputDatabase = Sf0 << 1;
        public const long SfVisionTool = Sf0 << 2;
        public const long SfInputDatabaseSubset = Sf0 << 3;
        public const long SfUnknownResultBehavior = Sf0 << 4;
        public const long SfOutputDatabaseEnable = Sf0 << 5;
        /// <summary>
        /// First free bit for subclasses, 1 &lt;&lt; 6 = 64.
        /// </summary>
        protected const long SfNextSf = Sf0 << 6;
        #endregion

        #region Constructors

        /// <summary>
        /// The default constructor for the ICogVerifier.
        /// </summary>
        public CogVerifierBasic()
        {
        }

        /// <summary>
        /// A secondary constructor that allows immediate initialization of the major members.
        /// </summary>
        /// <param name="visionTool">The tool to be verified</param>
        /// <param name="inputDatabase">A valid CogVerificationDatabase that contains the input data</param>
        /// <param name="outputDatabase">A valid CogVerificationDatabase that contains the output result</param>
        public CogVerifierBasic(ICogTool visionTool, CogVerificationDatabase inputDatabase, CogVerificationDatabase outputDatabase)
        {
            // No validation here; null or a non-CogToolBlock tool is only rejected when a run
            // starts.
            mVisionTool = visionTool;
            mInputDatabase = inputDatabase;
            mOutputDatabase = outputDatabase;
        }

        #endregion

        #region Serialization infrastructure

        // Serialization
        protected CogVerifierBasic(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // reset 
            // notifications are delivered to a non-autonomous client at serialization time
            // notification delegate lists may not be serialized
            // we serialize the initial/reset state that these notifications produce
            mWorkerThread = null;
            // Transient run state is not serialized, so a deserialized verifier always starts idle
            // with a signaled pause event, as a new one would.
            mIsBusy = false;
            mCancelRequested = false;
            mCurrentDataIndex = -1;
            mInputDatabaseWorkingSet = null;
            // Created signaled so a fresh run is not paused.
            mPauseEvent = new ManualResetEvent(true);
            mLastException = null;
            mWasPaused = false;
        }
        #endregion

        #region Public properties
        // properties available to the Interactive designer

        /// <summary>
        /// <para>Gets and sets the inputs for the vision tool run.  After the verification is
        /// run, the inputs in this data will match the actual inputs of the run.</para>
        /// </summary>
        public CogVerificationDatabase InputDatabase
        {
            get
            {
                return mInputDatabase as CogVerificationDatabase;
            }
            set
            {
                // All setters refuse changes while a run is in progress, because the worker reads
                // these fields without locking.
                if (mIsBusy)
                    throw new InvalidOperationException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkVerifier_CannotModify"));
                // Reference comparison only; assigning an equal but distinct database still raises
                // the change notification.
                if (mInputDatabase != value)
                {
                    mInputDatabase = value;
                    OnChanged(SfInputDatabase);
                }
            }
        }


        public string[] InputDatabaseSubset
        {
            get
            {
                return mInputDatabaseSubset;
            }
            set
            {
                if (mIsBusy)
                    throw new InvalidOperationException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkVerifier_CannotModify"));
                // Reference comparison on the array; changing elements of the same array raises no
                // change notification.
                if (mInputDatabaseSubset != value)
                {
                    mInputDatabaseSubset = value;
                    OnChanged(SfInputDatabaseSubset);
                }
            }
        }

        /// <summary>
        /// <para>Gets and sets the output for the verification results.  After the verification is
        /// run, the outputs in this data will match the actual outputs of the run, as well as
        /// the grading results for each run result and the overall verification results.</para>
        /// </summary>
        public CogVerificationDatabase OutputDatabase
        {
            get
            {
                return mOutputDatabase as CogVerificationDatabase;
            }
            set
            {
                if (mIsBusy)
                    throw new InvalidOperationException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkVerifier_CannotModify"));
                if (mOutputDatabase != value)
                {
                    mOutputDatabase = value;
                    OnChanged(SfOutputDatabase);
                }
            }
        }

        /// <summary>
        /// <para>Gets and sets the tool to be verified.  
        /// <see cref="CogVerifierBasic"/> expects a <see cref="CogToolBlock"/>.</para>
        /// </summary>
        public ICogTool VisionTool
        {
            get
            {
                return mVisionTool;
            }
            set
            {
                if (mIsBusy)
                    throw new InvalidOperationException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkVerifier_CannotModify"));
                if ((mVisionTool != value))
                {
                    mVisionTool = value;
                    OnChanged(SfVisionTool);
                }
            }
        }
        /// <summary>
        /// <para>Gets and sets a choice of behaviors if the run result is 'Unknown' or 'TimedOut'</para>
        /// </summary>
        public CogVerificationUnknownResultBehaviorConstants UnknownResultBehavior
        {
            get
            {
                return mUnknownResultBehavior;
            }
            set
            {
                if (mIsBusy)
                    throw new InvalidOperationException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkVerifier_CannotModify"));
                if (mUnknownResultBehavior != value)
                {
                    mUnknownResultBehavior = value;
                    OnChanged(SfUnknownResultBehavior);
                }
            }
        }

        /// <summary>
        /// Indicates if the worker thread is still running. 
        /// </summary>
        public bool IsBusy
        {
            get { return mIsBusy; }
        }

        /// <summary>
        /// <para>Gets the verification statistics from the most recent run.</para>
        /// </summary>
        public CogVerificationStatistics Statistics
        {
            get
            {
                return mVerificationStatistics;
            }
        }

        /// <summary>
        /// <para>Gets and sets the runtime behavior of the output database</para>
        /// </summary>
        public CogVerificationOutputDatabaseEnableConstants OutputDatabaseEnable
        {
            get
            {
                return mOutputDatabaseEnable;
            }
            set
            {
                if (mIsBusy)
                    throw new InvalidOperationException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkVerifier_CannotModify"));
                if (mOutputDatabaseEnable != value)
                {
                    mOutputDatabaseEnable = value;
                    OnChanged(SfOutputDatabaseEnable);
                }
            }
        }
        #endregion

        #region Public operater methods

        /// <summary>
        /// <para>Performs the Verification synchronously.</para>
        /// </summary>
        public void Run()
        {
            // Checked before RunCommon so a second run cannot reset the statistics and output
            // database of one already in progress.
            if (mIsBusy)
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkVerifier_AlreadyRunning"));
            RunCommon();
            // Runs on the calling thread; completion events are raised before any exception is
            // rethrown.
            RunVerification();
            // The loop catches its exceptions so statistics and RunCompleted are always produced;
            // the failure surfaces here afterwards.
            if (mLastException != null)
                throw mLastException;
        }

        /// <summary>
        /// <para>Performs the verification asynchronously, using a worker thread.</para>
        /// </summary>
        public void RunAsync()
        {
            if (mIsBusy)
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkVerifier_AlreadyRunning"));
            // RunCommon sets mIsBusy on the caller's thread, so IsBusy is true as soon as RunAsync
            // returns, before the worker starts.
            RunCommon();
            CreateWorkerThread();
            // Cleared again after RunCommon so a cancel left over from an earlier run cannot end
            // the new one immediately.
            mCancelRequested = false;
            mWorkerThread.Start();
        }

        /// <summary>
        /// <para>Cancels an asynchronous verification.</para>
        /// </summary>
        public void RunAsyncCancel()
        {
            // Has no busy check, so calling it while idle only leaves the flag set until the next
            // run clears it.
            mCancelRequested = true;
            // just in case the Cancel is called while paused
            mPauseEvent.Set();
        }


        public void RunAsyncPause()
        {
            if (mIsBusy == false)
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkVerifier_IsIdle"));
            // Takes effect between records: the worker finishes the current sample, then blocks on
            // the event.
            mPauseEvent.Reset();
        }

        public void RunAsyncResume()
        {
            if (mIsBusy == false)
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkVerifier_IsIdle"));
            mPauseEvent.Set();
        }

        /// <summary>
        /// <para>Takes records from the inputs of a verification database and sets the values of 
        /// the proper inputs of the verification tool using that data.  Also optionally updates 
        /// the contents of the outputs of the verification database to record the other verification 
        /// inputs (that is, those that are not inputs to the vision tool.</para>
        /// <para>This function is called by a <see cref="CogVerifierBasic"/> while doing   
        /// verification. Users who subclass <see cref="CogVerifierBasic"/> and want    
        /// to override the way that a record is used to modify the inputs of a    
        /// verification tool may do so here.  This will be called once per    
        /// input in the verification database.</para>
        /// </summary>
        /// <param name="verificationData">The inputs of the verification being performed.
        /// This cannot be <c>null</c>.</param>
        /// <param name="outputData">The output of the verification being performed. The
        /// contents of this data will stay matching the other verification inputs
        /// if non-<c>null</c>.
        /// This can be <c>null</c>.</param>
        public void SetupVisionToolInputs(CogVerificationData verificationData, CogVerificationData outputData)
        {
            // Assumes the tool is a CogToolBlock; any other tool makes toolBlock null and the loop
            // below throws.
            if (mVisionTool == null)
                throw new ArgumentNullException("VisionTool");
            if (verificationData == null)
                throw new ArgumentNullException("verificationData");
            CogToolBlock toolBlock = mVisionTool as CogToolBlock;
            ICogRecords inputData = verificationData.Params.Inputs.Record.SubRecords;
            ICogRecords outputDataRecords = null;
            if (outputData != null)
            {
                outputDataRecords = outputData.Params.Inputs.Record.SubRecords;
            }
            foreach (CogToolBlockTerminal inputTerm in toolBlock.Inputs)
            {
                if (inputData.ContainsKey(inputTerm.Name))
                {
                    ICogRecord inputRecord = inputData[inputTerm.Name];
                    // A value is copied only when its type matches the terminal exactly or one
                    // side is an interface the other implements; anything else leaves the terminal
                    // unchanged.
                    if (inputTerm.ValueType == inputRecord.ContentType ||
                        (inputTerm.ValueType.IsInterface &&
                        inputTerm.ValueType.IsAssignableFrom(inputRecord.ContentType)) ||
                        (inputRecord.ContentType.IsInterface &&
                        inputRecord.ContentType.IsAssignableFrom(inputTerm.ValueType)))
                    {
                        inputTerm.Value = inputRecord.Content;
                        if (outputDataRecords != null)
                        {
                            // Replaces any earlier record with the same key so the output keeps a
                            // single copy of each applied input.
                            if (outputDataRecords.ContainsKey(inputRecord.RecordKey))
                            {
                                outputDataRecords.Remove(inputRecord.RecordKey);
                            }
                            outputDataRecords.Add(inputRecord);
                        }
                    }
                }
            }
        }
        #endregion


        #region Events/Delegate and overrides
        /// <summary>
        /// Occurs when the Verification has begun
        /// </summary>
        public event EventHandler RunStarted;

        /// <summary>
        /// Occurs when the verification makes progress
        /// </summary>
        public event CogVerifierRunProgressChangedEventHandler RunProgressChanged;

        /// <summary>
        /// Occurs when the verification has completed
        /// </summary>
		public event CogVerifierRunCompletedEventHandler RunCompleted;

        /// <summary>
        /// Occurs when the verification has paused
        /// </summary>
		public event EventHandler RunPaused;
        /// <summary>
        /// Occurs when the verification has resumed after being paused
        /// </summary>
		public event EventHandler RunResumed;

        /// <summary>
		/// Raises the RunStarted event.
		/// </summary>
        protected virtual void OnRunStarted()
        {
            // Copied to a local so a handler unsubscribing from another thread cannot null the
            // event between check and call.
            EventHandler handler = RunStarted;
            if (handler != null)
                handler(this,new EventArgs());
        }

        /// <summary>
        /// Raises the RunCompleted event.
        /// </summary>
        protected virtual void OnRunCompleted(Exception error,bool cancelled, object userState)
        {
            CogVerifierRunCompletedEventHandler handler = RunCompleted;
            if (handler != null)
                handler(this,new CogVerifierRunCompletedEventArgs(error,cancelled,userState));
        }

        /// <summary>
        /// Raises the RunProgressChanged event.
        /// </summary>
        protected virtual void OnRunProgress(int progressPercentage,CogVerificationData outputData, object userState)
        {
            CogVerifierRunProgressChangedEventHandler handler = RunProgressChanged;
            if (handler != null)
                handler(this,new CogVerifierRunProgressChangedEventArgs(progressPercentage,outputData,userState)); 
        }

        /// <summary>
        /// Raises the RunPaused event
        /// </summary>
        protected virtual void OnRunPaused()
        {
            EventHandler handler = RunPaused;
            if (handler != null)
                handler(this,new EventArgs());
        }

        /// <summary>
        /// Raises the RunResumed event
        /// </summary>
        protected virtual void OnRunResumed()
        {
            EventHandler handler = RunResumed;
            if (handler != null)
                handler(this,new EventArgs());
        }
        #endregion


        #region Private methods
        /// <summary>
        /// Step order matters: inputs are validated before mIsBusy is set, so a failed check leaves
        /// the verifier idle and its data untouched.
        /// </summary>
        private void RunCommon()
        {
            CheckInputs();
            // set up state
            mIsBusy = true;
            try
            {
                mLastException = null;
                // A pause left over from an earlier run must not block the new one.
                mPauseEvent.Set();
                mWasPaused = false;
                // Raised on the caller's thread before the output database is cleared and the working
                // set built.
                OnRunStarted();
                ClearOutputDatabase();
                mVerificationStatistics.Reset();
                SetupInputDatabaseWorkingSet();
            }
            catch
            {
                mIsBusy = false;
                throw;
            }
            mCancelRequested = false;
            // Cleared so CreateWorkerThread always builds a new thread; a Thread object cannot be
            // started twice.
            mWorkerThread = null;
        }

        private void CreateWorkerThread()
        {
            mWorkerThread = new Thread(new ThreadStart(RunVerification));
            mWorkerThread.Name = "Verification Thread";
            // Foreground thread, so the process does not exit while a verification is still
            // running.
            mWorkerThread.IsBackground = false;
        }

        /// <summary>
        /// Runs either on the caller or on the worker; every exception is caught so statistics,
        /// mIsBusy and RunCompleted are always updated.
        /// </summary>
        private void RunVerification()
        {
            mVerificationStatistics.StartTime = DateTime.Now;
            CogToolBlock toolBlock = mVisionTool as CogToolBlock;
            bool done = false;
            Exception loopError = null;
            try
            {
                // The outer loop runs at most once: done is set after the inner loop, and cancel
                // exits through break.
                while (!mCancelRequested && !done)
                {
                    //While there are more data, process the data
                    while (MoveToNextInpuData())
                    {
                        // get the input data
                        CogVerificationData inputData = CurrentInputData();
                        // check it
                        inputData.CheckStructure();
                        // create the output record
                        CogVerificationData outputData = new CogVerificationData(inputData.Record.RecordKey);
                        // Attributes and expected run status are copied first; CreateResults then
                        // adds the Results record the later grading writes into.
                        CopyAttributes(inputData, outputData);
                        CopyRunStatus(inputData, outputData);
                        CreateResults(outputData);
                        // setup vision tool inputs
                        // just in case, set any outputs we do not have explicitly specified
                        // to a safe initial value that we are positive will not pass
                        SetupVisionToolInputs(inputData, outputData);
                        // Pre-fills every output so a value the run does not set cannot keep a
                        // value from the previous sample and pass by accident.
                        if (toolBlock != null)
                        {
                            foreach (CogToolBlockTerminal outputTerm in toolBlock.Outputs)
                            {
                                // only handle primitive types
                                if (outputTerm.ValueType.IsPrimitive)
                                {
                                    // always threshold primitive types
                                    if ((outputTerm.ValueType == typeof(int)) ||
                                        (outputTerm.ValueType == typeof(short)) ||
                                        (outputTerm.ValueType == typeof(System.Int32)) ||
                                        (outputTerm.ValueType == typeof(long)))
                                    {
                                        // Boxed as short even for int and long terminals; -32768
                                        // is the smallest short.
                                        outputTerm.Value = (short)-32768;
                                    }
                                    else if ((outputTerm.ValueType == typeof(double)) || (outputTerm.ValueType == typeof(float)))
                                        outputTerm.Value = double.MinValue;
                                }
                                else
                                {
                                    // initialize all other values to null
                                    outputTerm.Value = null;
                                }
                            }
                        }
                        // run the tool
                        mVisionTool.Run();
                        // Counted after a run that returned; a run that throws ends the loop
                        // without being counted.
                        mVerificationStatistics.TotalCount++;
                        StoreLastRunRecord(outputData);
                        // compare result of run with expected result

                        int errorCount = 0;
                        // The run status is graded only when the input record has an expected
                        // simple result.
                        if (inputData.Params.ExpectedRunStatus.ContainsSimpleResult())
                        {
                            errorCount += CompareSimpleResult(
                                                inputData.Params.ExpectedRunStatus.SimpleResult.Value,
                                                toolBlock.RunStatus.Result,
                                                outputData);
                        }
                        // if we succeeded, then do another check of outputs.
                        if (toolBlock.RunStatus.Result != CogToolResultConstants.Unknown && toolBlock.RunStatus.Result != CogToolResultConstants.Error)
                        {
                            errorCount += CompareExpectedToActual(inputData, toolBlock, outputData);
                        }

                        // Store the overall verification result
                        if (errorCount == 0)
                        {
                            outputData.Results.OverallVerificationResult.Value = true;
                            mVerificationStatistics.MatchesCount++;
                        }
                        else
                        {
                            outputData.Results.OverallVerificationResult.Value = false;
                            mVerificationStatistics.MismatchesCount++;
                        }
                        // store the result in the output database
                        mOutputDatabase.Add(outputData);

                        // Updated each record so progress handlers see elapsed time so far.
                        mVerificationStatistics.TotalTime = DateTime.Now - mVerificationStatistics.StartTime;
                        // progress
                        int percentage = (int)((double)(mCurrentDataIndex + 1) / (double)mInputDatabaseWorkingSet.Length * 100.0);
                        OnRunProgress(percentage, outputData, null);
                        // if cancelled,break out
                        if (mCancelRequested)
                            break;
                        // This event will return a value immediately indicating if Run is still running
                        if (!mPauseEvent.WaitOne(0, false))
                        {
                            mWasPaused = true;
                            OnRunPaused();
                        }
                        // If Set return immediately, if Not Set block here
                        mPauseEvent.WaitOne();
                        // Call this again to have a return value for comparison, it will return Signaled since it is non blocking
                        if (mPauseEvent.WaitOne(0, false) && mWasPaused)
                        {
                            OnRunResumed();
                            mWasPaused = false;
                        }
                        // If somebody chose 'Pause' and then 'Cancel' instead 
                        if (mCancelRequested)
                            break;
                        // This is an encouragement to the GC to collect at this point
                        // which seems to make the overall execution faster
                        System.GC.Collect();
                    } // move to next data
                    // indicate completed
                    done = true;
                } // end while (!done)
            }
            catch (Exception eLoop)
            {
                // If something blows, record the exception so that RunVerification (synchronous) 
                // can throw the exception.  And we need to keep going to update the 
                // statistics, though.
                loopError = eLoop;
                // Saved for Run to rethrow and also passed to RunCompleted.
                mLastException = eLoop;
            }
            // produce output statistics:
            mVerificationStatistics.StopTime = DateTime.Now;
            mVerificationStatistics.TotalTime = mVerificationStatistics.StopTime - mVerificationStatistics.StartTime;
            // Written even after an exception or cancel, so the output database always holds the
            // statistics of what was processed.
            mOutputDatabase.SetStatistics(mVerificationStatistics); // send off the statistics information

            // indicate the worker thread is not running anymore
            mIsBusy = false;
            // send final event
            OnRunCompleted(loopError, mCancelRequested, null);
        }



        /// <summary>
        /// Copy needed attributes
        /// </summary>
        /// <remarks>
        /// The VerificationTimestamp is already initialized at creation time.
        /// </remarks>
        /// <param name="inputData"></param>
        /// <param name="outputData"></param>
        private void CopyAttributes(CogVerificationData inputData,
                                    CogVerificationData outputData)
        {
            // VerificationTimestamp is not copied; CreateResults sets it to the time of
            // verification.
            outputData.Attributes.CreationTimestamp.Value = inputData.Attributes.CreationTimestamp.Value;
            outputData.Attributes.Description.Value = inputData.Attributes.Description.Value;
            outputData.Attributes.Name.Value = inputData.Attributes.Name.Value;
            outputData.Attributes.Version.Value = inputData.Attributes.Version.Value;
        }
        private void CopyRunStatus(CogVerificationData inputData,
                                    CogVerificationData outputData)
        {
            // The expected run status record is placed under the output's parameters, replacing a
            // record with the same key.
            ICogRecords recs = outputData.Params.Record.SubRecords;
            ICogRecord runStatusRec = inputData.Params.ExpectedRunStatus.Record;
            // remove the previous result record if present
            if (recs.ContainsKey(runStatusRec.RecordKey))
            {
                recs.Remove(runStatusRec.RecordKey);
            }
            recs.Add(runStatusRec);
        }

        /// <summary>
        /// This function creates the output data record for a verification run.
        /// </summary>
        /// <remarks>
        /// The output record is structured like this:
        /// 
        /// - Results : Record (The output record)
        /// --- OverallVerificationResult : bool scalar (whether the verification passed)
        /// --- VerifiedOutputs : Record : (grading results for expected outputs)
        /// ------ &lt;name&gt; : bool scalar : (grading result for the named output)
        /// --------- ExpectedResult : &lt;type&gt; (may be scalar  or record or something else)
        /// --------- ActualResult : &lt;type&gt; (may be scalar or record or something else)
        /// --------- Range : object : tolerance band for numeric outputs, if specified
        /// --- VerificationTimestamp : DateTime (time of verification)
        /// --- VerifiedRunStatus : Record (contains data for grading run status)
        /// --- LastRunRecord : Record (last run record of the vision tool)
        /// </remarks>
        /// <param name="outputData">The output record to fill.</param>
        private void CreateResults(CogVerificationData outputData)
        {
            ICogRecord rec = outputData.Record;
            // Every field is created up front; StoreLastRunRecord may later remove LastRunRecord,
            // and the graders fill VerifiedOutputs and VerifiedRunStatus.
            CogRecord results = new CogRecord(CogFieldNameConstants.Results, null, CogRecordUsageConstants.Result, true, null, CogFieldNameConstants.Results);
            CogRecord overallResult = new CogRecord(
                CogFieldNameConstants.OverallVerificationResult,
                typeof(bool),
                CogRecordUsageConstants.Result,
                true, false, CogFieldNameConstants.OverallVerificationResult);
            CogRecord vtsRecord = new CogRecord(
                CogFieldNameConstants.VerificationTimestamp,
                typeof(DateTime),
                CogRecordUsageConstants.Result,
                true, DateTime.Now, CogFieldNameConstants.VerificationTimestamp);
            CogRecord outputsRecord = new CogRecord(
                CogFieldNameConstants.VerifiedOutputs,
                null,
                CogRecordUsageConstants.Result,
                true, null, CogFieldNameConstants.VerifiedOutputs);
            CogRecord runStatusRecord = new CogRecord(
                CogFieldNameConstants.VerifiedRunStatus,
                null,
                CogRecordUsageConstants.Result,
                true, null, CogFieldNameConstants.VerifiedRunStatus);
            CogRecord lastRunRecord = new CogRecord(
                CogFieldNameConstants.LastRunRecord,
                null,
                CogRecordUsageConstants.Result,
                true, null, CogFieldNameConstants.LastRunRecord);

            results.SubRecords.Add(overallResult);
            results.SubRecords.Add(outputsRecord);
            results.SubRecords.Add(vtsRecord);
            results.SubRecords.Add(runStatusRecord);
            results.SubRecords.Add(lastRunRecord);

            rec.SubRecords.Add(results);
        }

        /// <summary>
        /// Function to copy the last run record from the verifier vision tool
        /// to the output data.
        /// </summary>
        /// <param name="outputData">Output data.</param>
        private void StoreLastRunRecord(CogVerificationData outputData)
        {
            // Bit test, so StoreLastRunRecord counts as set even when combined with other enable
            // flags.
            if ((this.OutputDatabaseEnable & CogVerificationOutputDatabaseEnableConstants.StoreLastRunRecord) != 0)
            {
                // only if the run status is defined do we store
                if (mVisionTool.RunStatus.Result != CogToolResultConstants.Unknown)
                {
                    ICogRecord lastRunRecord = mVisionTool.CreateLastRunRecord();
                    outputData.Results.LastRunRecord.Value = lastRunRecord;
                }
                else
                {
                    // otherwise we blank it
                    outputData.Results.Record.SubRecords.Remove(CogFieldNameConstants.LastRunRecord);
                }
            }
            else
            {
                // if NOT storing the last run record, blank it 
                outputData.Results.Record.SubRecords.Remove(CogFieldNameConstants.LastRunRecord);
            }
        }


        /// <summary>
        /// Grades each output terminal that has an expected value of the same name; outputs without
        /// one are neither counted nor recorded.
        /// </summary>
        private int CompareExpectedToActual(CogVerificationData verificationData, CogToolBlock toolBlock,
                                             CogVerificationData outputData)
        {
            int errorCount = 0;
            ICogRecords inputData = verificationData.Params.ExpectedOutputs.Record.SubRecords;
            foreach (CogToolBlockTerminal outputTerm in toolBlock.Outputs)
            {
                // Expected values are matched to terminals by name; expected entries with no
                // matching terminal are ignored.
                if (inputData.ContainsKey(outputTerm.Name))
                {
                    ICogRecord inputRecord = inputData[outputTerm.Name];
                    ICogRecord rangeRecord = null;
                    if (inputRecord.SubRecords.ContainsKey(CogFieldNameConstants.Range))
                    {
                        rangeRecord = inputRecord.SubRecords[CogFieldNameConstants.Range];
                    }

                    bool isOutputValid = false;
                    try
                    {
                        // if both values are null then we should assume that the inputs
                        // match, however if only one of them is null, then they don't
                        if (inputRecord.Content == null && outputTerm.Value == null)
                        {
                            isOutputValid = true;
                        }
                        else if (inputRecord.Content != null && outputTerm.Value == null)
                        {
                            isOutputValid = false;
                        }
                        else if (outputTerm.Value != null && inputRecord.Content == null)
                        {
                            isOutputValid = false;
                        }
                        // as long as the input and output values can be compared safely, compare them
                        //  float or double
                        else if ((inputRecord.Content.GetType() == typeof(double) || inputRecord.Content.GetType() == typeof(float)))
                        {
                            double inputValue = System.Convert.ToDouble(inputRecord.Content);
                            double outputValue = System.Convert.ToDouble(outputTerm.Value);
                            if (rangeRecord != null)
                            {
                                double rv = (double)rangeRecord.Content;
                                // Tolerance is inclusive: expected 10.0, actual 10.4, range 0.5
                                // gives |10.0 - 10.4| = 0.4 <= 0.5, a match.
                                isOutputValid = Math.Abs(inputValue - outputValue) <= rv;
                            }
                            else
                            {
                                // With no range this is effectively exact equality, since
                                // double.Epsilon is the smallest positive double.
                                isOutputValid = Math.Abs(inputValue - outputValue) <= double.Epsilon;
                            }
                        }
                        // integer
                        else if ((inputRecord.Content.GetType() == typeof(System.Int32) ||
                                 inputRecord.Content.GetType() == typeof(short) ||
                                 inputRecord.Content.GetType() == typeof(int) ||
                                 inputRecord.Content.GetType() == typeof(long)))
                        {
                            long inputValue = System.Convert.ToInt64(inputRecord.Content);
                            long outputValue = System.Convert.ToInt64(outputTerm.Value);
                            if (rangeRecord != null)
                            {
                                // The range must be stored as a double; any other type makes this
                                // cast throw and the output is graded as a mismatch.
                                double rv = (double)rangeRecord.Content;
                                isOutputValid = Math.Abs(inputValue - outputValue) <= rv;
                            }
                            else
                            {
                                // Without a range, integers must be equal: expected 5, actual 6
                                // fails.
                                isOutputValid = inputValue == outputValue;
                            }
                        }
                        // mixed float and string/object
                        else if (outputTerm.ValueType == typeof(double) || outputTerm.ValueType == typeof(float))
                        {
                            double outputValue = System.Convert.ToDouble(outputTerm.Value);
                            double inputValue = 0;
                            // Covers an expected value stored as text or another type against a
                            // floating-point terminal; text that does not parse is compared as
                            // strings.
                            if (Double.TryParse(inputRecord.Content.ToString(), out inputValue))
                            {
                                if (rangeRecord != null)
                                {
                                    double rv = (double)rangeRecord.Content;
                                    isOutputValid = Math.Abs(inputValue - outputValue) <= rv;
                                }
                                else
                                {
                                    isOutputValid = Math.Abs(inputValue - outputValue) <= double.Epsilon;
                                }
                            }
                            else
                            {
                                // String fallback: the expected content must equal the actual
                                // value's ToString exactly.
                                isOutputValid = inputRecord.Content.Equals(outputTerm.Value.ToString());
                            }
                        }
                        // mixed integers strings and objects
                        else if (outputTerm.ValueType == typeof(System.Int32) ||
                                 outputTerm.ValueType == typeof(short) ||
                                 outputTerm.ValueType == typeof(int) ||
                                 outputTerm.ValueType == typeof(long))
                        {
                            long outputValue = System.Convert.ToInt64(outputTerm.Value);
                            long inputValue = 0;

                            if (long.TryParse(inputRecord.Content.ToString(), out inputValue))
                            {
                                if (rangeRecord != null)
                                {
                                    double rv = (double)rangeRecord.Content;
                                    isOutputValid = Math.Abs(inputValue - outputValue) <= rv;
                                }
                                else
                                {
                                    isOutputValid = (inputValue == outputValue);
                                }
                            }
                            else
                            {
                                isOutputValid = inputRecord.Content.Equals(outputTerm.Value.ToString());
                            }
                        } // end int
                        else
                        {
                            // probably incomparable types, check for equality
                            isOutputValid = inputRecord.Content.Equals(outputTerm.Value);
                        }
                    }
                    catch (Exception ex)
                    {
                        // catch any exception eg a failure from a mixed type comparison
                        isOutputValid = false;
                        String passError = ex.Message;
                    }
                    if (!isOutputValid)
                    {
                        errorCount++;
                    }
                    // create the result record
                    CogRecord resultRecord = new CogRecord(outputTerm.Name, typeof(bool), CogRecordUsageConstants.Result,
                        true, isOutputValid, outputTerm.Name);
                    CogRecord inputValueRecord = new CogRecord(CogFieldNameConstants.ExpectedResult,
                        inputRecord.ContentType, CogRecordUsageConstants.Result, true,
                        inputRecord.Content, CogFieldNameConstants.ExpectedResult);
                    CogRecord outputValueRecord = new CogRecord(CogFieldNameConstants.ActualResult,
                        outputTerm.ValueType, CogRecordUsageConstants.Result, true,
                        outputTerm.Value, CogFieldNameConstants.ActualResult);
                    resultRecord.SubRecords.Add(inputValueRecord);
                    resultRecord.SubRecords.Add(outputValueRecord);
                    if (rangeRecord != null)
                    {
                        resultRecord.SubRecords.Add(rangeRecord);
                    }
                    outputData.Results.VerifiedOutputs.Record.SubRecords.Add(resultRecord);
                } // end if(inputData.ContainsKey(outputTerm.Name))
            } // end foreach
            return errorCount;
        }


        /// <summary>
        /// Grades the run status against the expected simple result, updating one statistics
        /// counter per call and returning 1 for a mismatch or 0 for a match.
        /// </summary>
        private int CompareSimpleResult(CogVerificationSimpleResultConstants expectedResult,
                                          CogToolResultConstants runStatusResult,
                                          CogVerificationData outputData)
        {
            int errorCount = 0;
            CogVerificationResultTypeConstants resultType = CogVerificationResultTypeConstants.Undefined;
            bool verificationResult = false;
            // Just do a String compare
            if (expectedResult == CogVerificationSimpleResultConstants.Accept &&
                runStatusResult == CogToolResultConstants.Accept)
            {
                verificationResult = true;
                resultType = CogVerificationResultTypeConstants.TrueAccept;
                mVerificationStatistics.TrueAcceptCount++;
            }
            else if (expectedResult == CogVerificationSimpleResultConstants.Reject &&
                runStatusResult == CogToolResultConstants.Reject)
            {
                verificationResult = true;
                resultType = CogVerificationResultTypeConstants.TrueReject;
                mVerificationStatistics.TrueRejectCount++;
            }
            else if (expectedResult == CogVerificationSimpleResultConstants.Reject &&
                    runStatusResult == CogToolResultConstants.Accept)
            {
                verificationResult = false; // failed
                errorCount++;
                resultType = CogVerificationResultTypeConstants.FalseAccept;
                mVerificationStatistics.FalseAcceptCount++;
            }
            else if (expectedResult == CogVerificationSimpleResultConstants.Accept &&
                    runStatusResult == CogToolResultConstants.Reject)
            {
                verificationResult = false; // failed 
                errorCount++;
                resultType = CogVerificationResultTypeConstants.FalseReject;
                mVerificationStatistics.FalseRejectCount++;
            }
            else if (expectedResult == CogVerificationSimpleResultConstants.Unknown)
            {
                if (mUnknownResultBehavior == CogVerificationUnknownResultBehaviorConstants.AlwaysMismatch)
                {
                    verificationResult = false;
                    errorCount++;
                    resultType = CogVerificationResultTypeConstants.UnknownAlwaysMismatch;
                    mVerificationStatistics.UnknownCount++;
                }
                else
                {
                    verificationResult = true;
                    resultType = CogVerificationResultTypeConstants.UnknownAlwaysMatch;
                    mVerificationStatistics.UnknownCount++;
                }
            }
            else
            {
                verificationResult = false;
                errorCount++;
                resultType = CogVerificationResultTypeConstants.Undefined;
                mVerificationStatistics.UndefinedCount++;
            }
            CogRecord vrsRecord = new CogRecord(CogFieldNameConstants.SimpleResult, null, CogRecordUsageConstants.Result,
                true, null, CogFieldNameConstants.SimpleResult);
            CogRecord resultRecord = new CogRecord(CogFieldNameConstants.VerificationResult, typeof(bool),
                CogRecordUsageConstants.Result, true, verificationResult, CogFieldNameConstants.VerificationResult);
            CogRecord simpleResultRecord = new CogRecord(CogFieldNameConstants.ActualResult,
                runStatusResult.GetType(), CogRecordUsageConstants.Result, true, runStatusResult, CogFieldNameConstants.ActualResult);
            CogRecord resultTypeRecord = new CogRecord(CogFieldNameConstants.ResultType,
                resultType.GetType(), CogRecordUsageConstants.Result, true, resultType, CogFieldNameConstants.ResultType);
            vrsRecord.SubRecords.Add(resultRecord);
            vrsRecord.SubRecords.Add(simpleResultRecord);
            vrsRecord.SubRecords.Add(resultTypeRecord);
            outputData.Results.VerifiedRunStatus.Record.SubRecords.Add(vrsRecord);
            return errorCount;
        }


        /// <summary>
        /// Advances before testing, so after the last key the index stays one past the end.
        /// </summary>
        private bool MoveToNextInpuData()
        {
            // move the iterator
            mCurrentDataIndex++;
            // if running off the end, return false
            if (mCurrentDataIndex >= mInputDatabaseWorkingSet.Length)
                return false;
            return true;
        }

        private void ResetIndex()
        {
            mCurrentDataIndex = -1;
        }

        private CogVerificationData CurrentInputData()
        {
            // Guards against a call before MoveToNextInpuData or after the working set is
            // exhausted.
            if (mCurrentDataIndex < 0)
                throw new InvalidOperationException("Internal error: current data index less than zero"); // don't localize
            if (mCurrentDataIndex >= mInputDatabaseWorkingSet.Length)
                throw new InvalidOperationException("Internal error: current data index out of range");  // don't localize
            // fetch the record and return it
            CogVerificationData data = mInputDatabase.Fetch(mInputDatabaseWorkingSet[mCurrentDataIndex]);
            return data;
        }

        private void SetupInputDatabaseWorkingSet()
        {
            if (mInputDatabaseSubset == null)
            {
                // Keys are read again here, after CheckInputs has already confirmed the database
                // is not empty.
                mInputDatabaseWorkingSet = mInputDatabase.Database.GetKeys();
            }
            else
            {
                // The caller's array is used as is; a subset is not checked for emptiness or
                // against the database.
                mInputDatabaseWorkingSet = mInputDatabaseSubset;
            }
            ResetIndex();
        }

        private void CheckInputs()
        {
            if (mInputDatabase == null)
                throw new ArgumentNullException("InputDatabase");
            if (mOutputDatabase == null)
                throw new ArgumentNullException("OutputDatabase");
            if (mVisionTool == null)
                throw new ArgumentNullException("VisionTool");
            // Exact type test, so classes derived from CogToolBlock are rejected here.
            if (mVisionTool.GetType() != typeof(CogToolBlock))
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkVerifier_VisionToolNotValid"));
            if (mInputDatabase.Database.Connected == false)
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkVerifier_InputDatabaseDisconnected"));
            if (mOutputDatabase.Database.Connected == false)
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkVerifier_OutputDatabaseDisconnected"));
            // Checks the whole database even when a subset is set; an empty subset still passes
            // and runs no records.
            if (mInputDatabase.Database.GetKeys().Length == 0)
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkVerifier_InputDatabaseEmpty"));

        }

        private void ClearOutputDatabase()
        {
            // Keys are read once before removal so the loop does not enumerate a collection while
            // changing it.
            string[] outputKeys = mOutputDatabase.Database.GetKeys();
            foreach (string key in outputKeys)
            {
                mOutputDatabase.Database.Remove(key);
            }
        }
        #endregion

    }
}
