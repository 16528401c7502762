/*
 * Helpers for WPF visual states: moving a control to the first candidate state it accepts, and
 * finding a named VisualStateGroup on an element's single visual child. FindVisualStateGroup
 * returns null when that element has zero or several children.
 */
namespace VisualStates
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;

    internal static class VisualStateHelper
    {
        public static void GoToStates(System.Windows.Controls.Control d, bool useTransitions, params string[] stateNames)
        {
            foreach (string stateName in stateNames)
            {
                // GoToState returns false for a state name it cannot find, so later names act as
                // fallbacks in the order given.
                if (VisualStateManager.GoToState(d, stateName, useTransitions))
                {
                    return;
                }
            }
        }

        public static FrameworkElement GetOnlyChild(DependencyObject d)
        {
            return 1 == VisualTreeHelper.GetChildrenCount(d) ?
                VisualTreeHelper.GetChild(d, 0) as FrameworkElement :
                null;
        }

        public static VisualStateGroup FindVisualStateGroup(DependencyObject d, string groupName)
        {
            var dElement = GetOnlyChild(d);

            return null == dElement ?
                null :
                VisualStateManager.GetVisualStateGroups(dElement)
                    .OfType<VisualStateGroup>()
                    .Where(group => groupName == group.Name)
                    .FirstOrDefault();
        }
    }
}
