/*
 * Carries a pair of system states, the one held before a change and the one being entered, for
 * handlers of a connected-system state change; both are set once in the constructor and only read
 * afterward.
 */
using Cognex.Telvaren.Net.Implementation.Attributes;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// Event when a TelvarenConnectedSystem changes state.
    /// </summary>
    public class TelvarenConnectedSystemStateChangedEventArgs
    {
        private TelvarenSystemState _currentState;
        private TelvarenSystemState _newState;

        public TelvarenConnectedSystemStateChangedEventArgs(TelvarenSystemState currentState, TelvarenSystemState newState)
        {
            _currentState = currentState;
            _newState = newState;
        }

        public TelvarenSystemState CurrentState
        {
            get { return _currentState; }
        }
        public TelvarenSystemState NewState
        {
            get { return _newState; }
        }

    }
}
