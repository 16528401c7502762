/*
 * Keeps WPF Setter objects in an observable collection, so adding or removing one raises change
 * notifications, and stores a KeyTime value alongside them in Timing.
 */
namespace Styling {
    using Cognex.Designer.UI.Utils;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    internal class SetterCollection : System.Collections.ObjectModel.ObservableCollection<System.Windows.Setter> {
        public System.Windows.Media.Animation.KeyTime Timing { get; set; }
        public SetterCollection() {
        }
    }
}
