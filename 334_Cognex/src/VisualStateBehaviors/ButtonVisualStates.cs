using System.Windows;
using System.Windows.Controls;

namespace ButtonStateTargets
{
    /// <summary>
    /// A control that lays out its own visual states; the button-state behavior asks it to refresh them.
    /// </summary>
    internal interface VisualStateControl
    {
        void UpdateVisualState(bool useTransitions);
    }
}

namespace VisualStateServices
{
    /// <summary>
    /// Moves a control to the first of the named visual states that its template defines.
    /// </summary>
    internal static class VisualStateService
    {
        public static void GoToStates(Control control, bool useTransitions, params string[] stateNames)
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
