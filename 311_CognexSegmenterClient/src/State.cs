/*
 * Wraps the segmenter app's state service. It exposes per-tool states as the States enum, forwards
 * state changes through a Subject, and sends navigation actions by camelCase name.
 */
using Cognex.WebToolEditControl.Core;
using Cognex.WebCommunicationBridge.Wpf;

using System;
using System.Reactive.Subjects;
using System.Reactive.Linq;

namespace Cognex.Segmenter.Client
{
    public class State
    {
        public static State Instance { get; } = new State();

        private IDisposable stateChangedSubscription;
        private State()
        {
            // Field initializers run before this body, so stateChanged already exists. The Subject
            // is hot, so read the current value with GetState.
            stateChangedSubscription = StateService.ApplicationState.StateChanged.Subscribe(s =>
            {
                // Converts between enums by name. Enum.Parse throws if the service reports a name
                // that States does not define.
                stateChanged.OnNext(new StateChangedArgs(s.ToolId, System.Enum.Parse(typeof(States), s.State.ToString())));
            });
        }

        private IStateService StateService
        {
            get
            {
                // Looked up again on every access.
                return ComponentManager.Instance.GetStateService(SegmenterClient.ApplicationDirectory);
            }
        }

        public States? GetState(string toolId)
        {
            var result = this.StateService.ApplicationState.GetState(toolId);
            return result != null ? (States?)Enum.Parse(typeof(States), result.ToString()) : null;
        }

        private Subject<StateChangedArgs> stateChanged = new Subject<StateChangedArgs>();
        public IObservable<StateChangedArgs> StateChanged => stateChanged;
      

        public void ExecuteNavigationAction(string toolId, NavigationAction action, string parameter = null)
        {
            // A null parameter sends no argument array; otherwise it is wrapped as a one-element
            // array. The call is not awaited.
            StateService.ExecuteNavigationAction(toolId, this.ConvertNavigationAction(action), parameter != null ? new object[]{ parameter } : null).Forget();
        }

        private string ConvertNavigationAction(NavigationAction action) 
        {
            string result = action.ToString();
            // A member named Foo would be sent as "foo".
            return $"{char.ToLower(result[0])}{result.Substring(1)}";   // lowercase the first character
        }
    }
}
