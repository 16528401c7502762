// Stands in for the per-control state objects of the commercial edition's themed calendars (the Office 2007
// MultiCalendar themes of part 321 attach one to each Calendar and CalendarDayButton when it loads): an attached
// property ConfigObject that holds the control's object.
using System.Windows;

namespace Xceed.Wpf.Toolkit.Themes
{
    public class CalendarConfig
    {
        public static readonly DependencyProperty ConfigObjectProperty = DependencyProperty.RegisterAttached(
            "ConfigObject", typeof(CalendarConfig), typeof(CalendarConfig), new PropertyMetadata(null));
    }

    public class CalendarDayButtonConfig
    {
        public static readonly DependencyProperty ConfigObjectProperty = DependencyProperty.RegisterAttached(
            "ConfigObject", typeof(CalendarDayButtonConfig), typeof(CalendarDayButtonConfig), new PropertyMetadata(null));
    }
}
