/*
 * Observable collection of setters that share one key time. The timeline gives every setter in the
 * group a frame at that time.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media.Animation;

namespace StoryboardSetters
{
    partial class SetterGroup : ObservableCollection<Setter>
    {
        public KeyTime GetKeyTime()
        {
            return keyTime;
        }
        public void SetKeyTime(KeyTime value)
        {
            keyTime = value;
        }
        private KeyTime keyTime;
        public SetterGroup()
        {
            InitializeBase(this);
        }
    }
}
