using Cognex.Telvaren.ComponentModel;
using Newtonsoft.Json;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Wraps the "/testRun" child resource and exchanges JSON-encoded values with it.
    /// </summary>
    internal class SolmetorTestRun
    {
        private const string TestRunResource = "/testRun";

        private const string State = "state";
        private const string StateChange = "stateChange";

        private const string ClientDriven = "executeClientDriven";
        private const int StartClientDriven = 1;
        private const int StopClientDriven = 0;

        private const string AbortTestRun = "abort";

        private readonly ITelvarenResource mResource;

        public SolmetorTestRun(ITelvarenResource systemResource)
        {
            mResource = systemResource.Child(TestRunResource);
        }

        /// <summary>
        /// Gets the current TestRun state.
        /// </summary>
        /// <returns>The test run State.</returns>
        public SolmetorTestRunState GetState()
        {
            // A reply that does not deserialize to a test run state is rethrown as a network
            // exception.
            string stateString = mResource.Get(State).ToString();

            try
            {
                return JsonConvert.DeserializeObject<SolmetorTestRunState>(stateString);
            }
            catch (JsonSerializationException e)
            {
                throw new SolmetorNetworkException(e);
            }
        }

        /// <summary>
        /// Puts state to test run.
        /// </summary>
        /// <param name="state">The test run state to put.</param>
        public void PutState(SolmetorTestRunState state)
        {
            string stateString = JsonConvert.SerializeObject(state);

            mResource.Put(State, stateString);
        }

        /// <summary>
        /// Adds a test run state change handler.
        /// </summary>
        /// <param name="handler">The handler to call in the event of a state change.</param>
        public void AddStateHandler(TelvarenResourceEventHandler handler)
        {
            mResource.AddEventHandler(StateChange, handler);
        }

        /// <summary>
        /// Removes a test run state change handler.
        /// </summary>
        /// <param name="handler">Handler to remove.</param>
        public void RemoveStateHandler(TelvarenResourceEventHandler handler)
        {
            mResource.RemoveEventHandler(StateChange, handler);
        }

        /// <summary>
        /// Starts client driven test run.
        /// </summary>
        /// <returns>The TestRun command error result.</returns>
        public SolmetorTestRunCommandError Start()
        {
            // Posting 1 to executeClientDriven starts the run; Stop posts 0 to the same key.
            string error = mResource.Post(ClientDriven, StartClientDriven).ToString();

            try
            {
                return JsonConvert.DeserializeObject<SolmetorTestRunCommandError>(error);
            }
            catch (JsonSerializationException e)
            {
                throw new SolmetorNetworkException(e);
            }
        }

        /// <summary>
        /// Stops client driven test run.
        /// </summary>
        /// <returns>The TestRun command error result.</returns>
        public SolmetorTestRunCommandError Stop()
        {
            string error = mResource.Post(ClientDriven, StopClientDriven).ToString();

            try
            {
                return JsonConvert.DeserializeObject<SolmetorTestRunCommandError>(error);
            }
            catch (JsonSerializationException e)
            {
                throw new SolmetorNetworkException(e);
            }
        }

        /// <summary>
        /// Abort test run.
        /// </summary>
        /// <returns>TestRun state after abort.</returns>
        public SolmetorTestRunState Abort()
        {
            // The initiator is sent as JSON so the sensor records the abort as coming from an ISP
            // command.
            string stateString = mResource.Post(AbortTestRun, JsonConvert.SerializeObject(SolmetorTestRunInitiator.IspCommand)).ToString();

            try
            {
                return JsonConvert.DeserializeObject<SolmetorTestRunState>(stateString);
            }
            catch (JsonSerializationException e)
            {
                throw new SolmetorNetworkException(e);
            }
        }
    }
}
