/*
 * Keeps an observable, change-notifying list of setters tagged with one key time.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media.Animation;

namespace Styling
{
	internal class SetterCollection : ObservableCollection<Setter>
	{
		public KeyTime KeyTime { get; set; }
	}
}
