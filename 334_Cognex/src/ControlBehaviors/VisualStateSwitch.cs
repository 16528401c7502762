using System.Windows;

namespace ControlBehaviors
{
    /// <summary>
    /// Moves a control to the first of the named visual states that its template defines (names it lacks are skipped).
    /// </summary>
    internal static class StateGroupManager
    {
        public static void GoToStates(FrameworkElement control, bool useTransitions, params string[] stateNames)
        {
            if (control == null || stateNames == null)
                return;
            foreach (string name in stateNames)
            {
                if (name != null && VisualStateManager.GoToState(control, name, useTransitions))
                    return;
            }
        }
    }
}

namespace InteractionBehaviors
{
    /// <summary>
    /// Moves a control to the first of the named visual states that its template defines (names it lacks are skipped).
    /// </summary>
    internal static class VisualStateManagerHelper
    {
        public static void GoToStates(FrameworkElement control, bool useTransitions, params string[] stateNames)
        {
            ControlBehaviors.StateGroupManager.GoToStates(control, useTransitions, stateNames);
        }
    }
}

namespace VisualStateBridge
{
    /// <summary>
    /// Moves a control to the first of the named visual states that its template defines (names it lacks are skipped).
    /// </summary>
    internal static class VisualStateSwitcher
    {
        public static void GoToStates(FrameworkElement control, bool useTransitions, params string[] stateNames)
        {
            ControlBehaviors.StateGroupManager.GoToStates(control, useTransitions, stateNames);
        }
    }
}
