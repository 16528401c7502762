/*
 * Runs a generic finite state machine configured through a fluent API. WithTransition and
 * OnEnteringState register rules, Start enters the initial state, and ProcessAction moves between
 * states. Each state entry stores the new state, publishes it on the State observable, and then
 * runs every enter action registered for that state, in registration order. An action that matches
 * no rule for the current state is ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;

namespace Iceberg.Model
{
    public class StateMachine<TState, TAction>
    {
        private TState _currentState;

        public IObservable<TState> State { get; }

        private List<StateTransition> _transitions = new List<StateTransition>();
        private List<StateEnterTrigger> _stateEnterTriggers = new List<StateEnterTrigger>();

        private Subject<TState> _stateSubject = new Subject<TState>();

        public StateMachine()
        {
            // Subscribers see only the states entered after they subscribe, because a plain
            // Subject does not replay its last value.
            State = this._stateSubject;
        }

        public StateMachine<TState, TAction> WithTransition(TState currentState, TAction action, TState nextState, Func<bool> condition = null)
        {
            _transitions.Add(new StateTransition(currentState, action, nextState, condition));
            return this;
        }

        public StateMachine<TState, TAction> OnEnteringState(TState state, Action action)
        {
            _stateEnterTriggers.Add(new StateEnterTrigger(state, action));
            return this;
        }

        public void Start(TState initialState)
        {
            EnterState(initialState);
        }

        public void ProcessAction(TAction action)
        {
            // Rules are checked in registration order, so when two rules share a state and action,
            // the first whose condition is true wins, and later conditions are not evaluated.
            var transition = _transitions.FirstOrDefault(x => x.CurrentState.Equals(_currentState) && x.Action.Equals(action) && x.Condition());
            if (transition != null)
                EnterState(transition.NextState);
        }

        private void EnterState(TState newState)
        {
            _currentState = newState;
            _stateSubject.OnNext(newState);
            var enterStateActions = _stateEnterTriggers.Where(x => x.State.Equals(newState));

            foreach (var enterStateAction in enterStateActions)
            {
                enterStateAction.Action?.Invoke();
            }
        }

        public class StateEnterTrigger
        {
            public TState State { get; }
            public Action Action { get; }

            public StateEnterTrigger(TState state, Action action)
            {
                State = state;
                Action = action;
            }
        }

        public class StateTransition
        {
            public TState CurrentState { get; }
            public TAction Action { get; }
            public TState NextState { get; }
            public Func<bool> Condition { get; }

            public StateTransition(TState currentState, TAction action, TState nextState, Func<bool> condition = null)
            {
                CurrentState = currentState;
                Action = action;
                NextState = nextState;
                // A null condition becomes always-true, so ProcessAction can call Condition
                // without a null check.
                Condition = condition ?? (() => true);
            }
        }
    }
}
