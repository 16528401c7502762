/*
 * Runs sensor tuning on a background thread and feeds each step's result back to the GUI
 * controller. The UI thread queues TuneOperation objects with Tune. ThreadProcedure moves them
 * into its own list, runs each one, and queues whatever operation it returns, so Start leads to
 * Continue, which repeats until Pause. After each result is handed on, the worker waits up to two
 * seconds for the controller to report that the UI has caught up. Results and errors reach the
 * controller through the error2, response2 and accept2 fields, which start_notify reads when
 * start_invoker signals. Dispose stops the loop, wakes the worker, waits briefly for it, and then
 * releases the event and the native connection.
 */
namespace Cognex.Telvaren.WaferID.UI
{
    using EnumValues = Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues;
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    using Cognex.InSight;
    using Cognex.InSight.Controls;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.WaferID;
    using Cognex.InSight.WaferID.WaferIDControl;
    using Cognex.InSight.WaferID.WaferIDControl.UI;
    using Cognex.InSight.WaferID.WaferIDControl.Communication;
    using Cognex.InSight.WaferID.WaferIDControl.Resources;

    using Cognex.Telvaren.Controls;
    using Cognex.Telvaren.ComponentModel.Implementation;

    ///<summary>TelvarenWaferGUIController</summary>
    public partial class TelvarenWaferGUIController : IDisposable
    {

        #region nested
        /// <summary>
        /// Column positions of the operation data grid, used as cell indices.
        /// </summary>
        private enum DataGridCol
        {
            Graphic = 0,
            OpName = 1,
            OpParams = 2,
            NumParams = 3,
            Param1Str = 4,
            Param1Val = 5,
            Param2Str = 6,
            Param2Val = 7
        }

        private enum ParamType { Text, CBox};
        /// <summary>
        /// Positions of the fields that describe one operation; the trailing comments give each
        /// field's value type.
        /// </summary>
        private enum OpDef 
        {
            Name,
            Type,           // ParamType
            Param1Start,    // int
            Param1End,      // int
            Param1Def,      // CBox default index or text
            Param2Start,
            Param2End,
            Param2Def,
            AdjustParams    // bool
        }
        #endregion

        #region enums, consts (static)
        public delegate void UpdateConnectMessageDelegate(string message, Color color);
        public delegate void ConnectToSensorDelegate(string hostname, string username, string password, bool force);
        /// <summary>
        /// Carries whether tuning is on, for TuneStateChangedEventHandler subscribers.
        /// </summary>
        public class TuneStateEventArgs : EventArgs
        {
            bool tuning;
            internal TuneStateEventArgs(bool tuning)
            {
                this.tuning = tuning;
            }
            public bool Tuning
            {
                get
                {
                    return tuning;
                }
            }
        }
        public delegate void TuneStateChangedEventHandler(object sender, TuneStateEventArgs e);

        public enum ConnectionInfoId { NULL, FileSaved, JobLoaded, ImageLoaded }
        #endregion

        public sealed partial class TuneThread : IDisposable
        {
            #region methods, IDisposable
            private delegate void HandleErrorOnThread(System.Exception exception);
        private delegate void HandleUpdateGui(NativeModeTuneConfigResponse response, bool accept);
            /// <summary>
            /// A pending exception for start_notify, which clears it before forwarding it to the
            /// controller.
            /// </summary>
            private Exception error2;
        public void Dispose()
            {
                // The queue is cleared before the event is set, so the woken worker finds nothing
                // to run, and waitForUItoUpdate is cleared so it leaves any wait for the UI.
                KILL_TuneThread = true;
                lock (nextOperations)
                {
                    nextOperations.Clear();
                }
                waitForUItoUpdate = false;
                autoResetEvent.Set();
                try                           // will get Thread state exception if thread is aborted by command
                {
                    // Waits at most 250 ms; the exception from a thread that has already been
                    // aborted is swallowed.
                    Tunning_Thread.Join(250);           // wait for thread to run (max .25 sec)
                }
                catch
                {
                }

                autoResetEvent.Dispose();
                autoResetEvent = null;

                nativeMode.Dispose();
                Tunning_Thread.Abort();
            }
            #endregion

            #region methods, TuneThread
            /// <summary>
            /// Called on the UI thread. Starts the worker thread that
            /// will do the tuning of the sensor.
            /// </summary>
            public void StartThread()
            {
                // sets thread to run and thread itself
                KILL_TuneThread = false;
                Tunning_Thread = new Thread(new ThreadStart(ThreadProcedure));
                Tunning_Thread.IsBackground = true;       // When the all non-bg threads have terminated, the CLR will call Abort() on any bg thread
                Tunning_Thread.Start();
            }
            /// <summary>
            /// Called on the UI thread. Schedules another operation for the
            /// worker thread.
            /// </summary>
            /// <param name="operation">the next tune operation</param>
            /// <returns>true if the operation was scheduled</returns>
            public bool Tune(TuneOperation operation)
            {
                // nextOperations is shared with the worker, which reads it under the same lock in
                // GrabNextOperations.
                lock (nextOperations)
                {
                    nextOperations.Add(operation);
                }
                // Wakes the worker if it is blocked in WaitOne and returns the result of Set.
                return autoResetEvent.Set();
            }
            /// <summary>
            /// Infinite loop for tuning thread.
            /// </summary>
            private void ThreadProcedure()
            {
                while (!KILL_TuneThread)
                {
                    GrabNextOperations();

                    while (currentOperations.Count > 0 && !KILL_TuneThread)
                    {
                        TuneOperation operation = (TuneOperation)currentOperations[0];
                        currentOperations.RemoveAt(0);

                        TuneOperation switchOperation = null;

                        // skip if canSkip flag is set and there are further operations available
                        if (!operation.CanBeSkipped || currentOperations.Count == 0)
                        {
                            try
                            {
                                switchOperation = operation.Run(this);
                            }
                            catch (Exception)
                            {
                            }
                        }

                        GrabNextOperations();

                        // A follow-up operation is kept only when no new operations have arrived;
                        // otherwise the UI's new requests replace it.
                        if (currentOperations.Count == 0)
                        {
                            // Wait timeout if UI has not requested any operations
                            DateTime timeoutAt = DateTime.Now.AddSeconds(2);
                            // Polls every 50 ms. The loop ends when the controller reports
                            // UiUpdated, when tuning has stopped, after two seconds, or when the
                            // thread is being killed. On the first pass waitForUItoUpdate is
                            // false, so the loop is skipped.
                            while (waitForUItoUpdate)
                            {
                                // UI asks for new operations, exit loop
                                // 2 second timeout, exit loop
                                // kill == true, exit loop
                                if (controller.UiUpdated || (!controller.tuning) || (DateTime.Now > timeoutAt) || KILL_TuneThread)
                                {
                                    controller.UiUpdated = false; //acknowledge that UI has updated
                                    waitForUItoUpdate = false;
                                }
                                Thread.Sleep(50);
                            }

                                waitForUItoUpdate = true; //we have sent an update and will wait until controller sets UiUpated = true
 
                            if (switchOperation != null)
                            {
                                currentOperations.Add(switchOperation);
                            }
                        }
                    }

                    // Blocks until Tune or Dispose sets the event, once no operations are left.
                    if (!KILL_TuneThread)
                    {
                        autoResetEvent.WaitOne();
                    }
                    
                    // we have received acknowledgement of update from UI, so assume it has been updated
                    waitForUItoUpdate = false;


                }
            }
            /// <summary>
            /// Get next operations form "nextOperations" to "currentOperations"
            /// </summary>
            private void GrabNextOperations()
            {
                lock (nextOperations)
                {
                    currentOperations.AddRange(nextOperations);
                    nextOperations.Clear();
                }
            }
            /// <summary>
            /// Start tune
            /// </summary>
            /// <param name="operation"></param>
            /// <returns></returns>
            public TuneOperation StartTune(StartTuneOperation operation)
            {
                // A failed connection returns null, so no follow-up operation is queued.
                if (!nativeMode.Connected)
                {
                    ConnectInfo connectInfo = operation.ConnectInfo;
                    if (!nativeMode.Connect(connectInfo.Address, connectInfo.UserName, connectInfo.Password))
                    {
                        return null;
                    }
                }

                TuneConfigData configData = operation.ConfigData;
                NativeModeTuneConfigResponse response = nativeMode.TuneConfig(configData, EnumValues.TuneFlag.StartTuning);
                if (response == null)
                {
                    return null;
                }

                UpdateGuiStep(response);

                // Tuning then continues with the same configuration data.
                return new ContinueTuneOperation(operation.ConfigData);
            }
            /// <summary>
            /// Continue Tune
            /// </summary>
            /// <param name="operation"></param>
            /// <returns></returns>
            public TuneOperation ContinueTune(ConfigDataTuneOperation operation)
            {
              TuneConfigData configData = operation.ConfigData;
             NativeModeTuneConfigResponse response = nativeMode.TuneConfig(configData,EnumValues.TuneFlag.ContinueTuning);
                if (response == null)
                {
                    return null;
                }

                UpdateGuiStep(response);

                // Keeps repeating ContinueTune until the step's Percent reaches
                // DEFAULT_ZOOM_VALUE, and then switches to a pause.
                if ((response != null) &&
                    (response.TuneStep != null) &&
                    (response.TuneStep.Percent >= DEFAULT_ZOOM_VALUE))
                {
                    return new PauseTuneOperation();
                }

                    return operation;          // Repeat this operation

            }
            /// <summary>
            /// Accept tune
            /// </summary>
            /// <param name="operation"></param>
            public void AcceptTune(ConfigDataTuneOperation operation)
            {


                TuneConfigData configData = operation.ConfigData;

                // The response goes to the GUI with accept set to true, unchecked, even when it is
                // null.
                NativeModeTuneConfigResponse response = nativeMode.TuneConfig(configData, EnumValues.TuneFlag.AcceptCurrentParameters);

                UpdateGuiAccept(response);
 
            }
            /// <summary>
            /// Disconnect
            /// </summary>
            public void Disconnect()
            {
                nativeMode.Disconnect();
            }
            private void UpdateGuiStep(NativeModeTuneConfigResponse response)
            {
                UpdateGui(response, false);
            }
            private void UpdateGuiAccept(NativeModeTuneConfigResponse response)
            {
                UpdateGui(response, true);
            }
            /// <summary>
            /// Packs the response and the accept flag as the two arguments that Invoke expects.
            /// </summary>
            private void UpdateGui(NativeModeTuneConfigResponse response, bool accept)
            {
                HandleUpdateGui handle = new HandleUpdateGui(controller.UpdateFromThread);
                object[] args = new object[] { response, accept };
                Invoke(handle, args);
            }
            #endregion

            /// <summary>
            /// Raises start_invoker's notification, whose handling ends in start_notify.
            /// </summary>
            private void Invoke2(EventArgs a)
            {
                start_invoker.OnNotify(a, false);
            }
            #region event handler calls accept and error on UI thread NEW

            /// <summary>
            /// Sends the exception to the controller, then sends a further notification that
            /// start_notify handles according to whatever error2 and response2 hold at that moment.
            /// </summary>
            private void nativeMode_Error(object sender, ExceptionEventArgs e)
            {
                
                HandleErrorOnThread handle = new HandleErrorOnThread(controller.ErrorOnThread);
                object[] arg = new object[] { e.Exception };
                Invoke(handle, arg);

                EventArgs a = new EventArgs();
                Invoke2(a);

                // Disconnect because the sensor might have crashed.
                nativeMode.Disconnect();

                // Clear operations to stop the thread.
                GrabNextOperations();
                // Dropping both queues leaves the worker with nothing to run, so it falls back to
                // waiting on the event.
                currentOperations.Clear();
            }

            //Invokes functipn on UI thread
            private void Invoke(System.Delegate method, object[] arguments)
            {
                try
                {

                    Exception error = arguments[0] as Exception;
                    if (error != null)
                    {
                        error2 = error;
                        response2 = null;
                    }
                    else
                    {
                        response2 = (NativeModeTuneConfigResponse)arguments[0];
                        accept2 = (bool)arguments[1];
                    }

                    EventArgs a = new EventArgs();

                    Invoke2(a);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
            #endregion

      
            #region command callbacks

            // callback class 
            private void start_notify(object sender, EventArgs e)
            {
                // An error is forwarded once and takes priority over a stored response. With
                // neither stored, the notification counts as the UI's acknowledgement that the
                // worker's wait loop is polling for.
                if (error2 != null)
                {
                    Exception error = error2;
                    error2 = null;
                    controller.ErrorOnThread(error);
                }
                else if (response2 != null)
                  controller.UpdateFromThread(response2, accept2);
                else
                    controller.UiUpdated = true;
         }
            #endregion
        }

        #region nested

        /// <summary>
        /// Holds an unchangeable text and colour pair.
        /// </summary>
        private class ConnectionInfo
        {
            #region fields
            private readonly string text;
            private readonly Color color;
            #endregion

            #region constructors
            public ConnectionInfo(string text, Color color)
            {
                this.text = text;
                this.color = color;
            }
            #endregion

            #region properties
            public string Text
            {
                get
                {
                    return text;
                }
            }

            public Color Color
            {
                get
                {
                    return color;
                }
            }
            #endregion
        }



        public delegate void LightRowCheckedChanged(object sender, LightRowEventArgs e);

        #endregion


    }
}
