/*
 * Declares a contract for refreshing visual state, with or without transitions.
 */
namespace KeyboardFocusSupport
{
  internal interface ISupportsKeyboardFocus
  {
    void UpdateVisualState(bool useTransitions);
  }
}
