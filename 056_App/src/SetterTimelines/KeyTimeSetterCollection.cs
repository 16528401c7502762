using System.Runtime.CompilerServices;
using System.Windows.Media.Animation;
using SetterTimelineGroups;


namespace SetterTimelines
{

    /// <summary>
    /// Setters sharing one KeyTime apply together; ObservableCollection raises change notifications
    /// when setters are added or removed.
    /// </summary>
    internal class KeyTimeSetterCollection : System.Collections.ObjectModel.ObservableCollection<System.Windows.Setter>
    {
        /// <summary>
        /// Moment of the timeline at which the setters apply
        /// </summary>
        public KeyTime KeyTime { get; set; }
    }

}
