/*
 * Loaded handler for the Black theme's calendar templates. It gives a Calendar or a
 * CalendarDayButton its own config object on first load. A sender of any other type is left
 * unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Xceed.Wpf.Toolkit.Themes.Office2007.Black
{
  partial class MultiCalendar : ResourceDictionary
  {
    public void OnCalendarLoaded( object sender, RoutedEventArgs e )
    {
      Calendar calendar = sender as Calendar;
      if( ( calendar != null )
        && ( calendar.GetValue( CalendarConfig.ConfigObjectProperty ) == null ) )
      {
        calendar.SetValue( CalendarConfig.ConfigObjectProperty, new CalendarConfig() );
      }

      // This is tested apart from the Calendar case. The null check keeps an existing config when
      // Loaded fires again.
      var calendarDayButton = sender as CalendarDayButton;
      if( ( calendarDayButton != null )
        && ( calendarDayButton.GetValue( CalendarDayButtonConfig.ConfigObjectProperty ) == null ) )
      {
        calendarDayButton.SetValue( CalendarDayButtonConfig.ConfigObjectProperty, new CalendarDayButtonConfig() );
      }
    }
  }
}
