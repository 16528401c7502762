/*
 * Holds one system state transition as two values fixed at construction, the current state and the
 * new state; unlike the argument classes beside it, it does not derive from EventArgs.
 */
namespace Cognex.Telvaren.ComponentModel
{
   public class TelvarenConnectedSystemStateChangedEventArgs
   {
      readonly TelvarenSystemState _currentState;
      readonly TelvarenSystemState _newState;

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
