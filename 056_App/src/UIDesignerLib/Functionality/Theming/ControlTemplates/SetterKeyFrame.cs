/*
 * Groups an observable list of Setter objects with one KeyTime value that callers can read and
 * replace.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media.Animation;

namespace UIDesignerLib.Functionality.Theming.ControlTemplates
{
    internal partial class SetterKeyFrame :
        ObservableCollection<Setter>
    {
        private KeyTime keyTime;

        /// <summary>
        /// The setter stores any value as given and raises no change notification, unlike edits to
        /// the setter list itself.
        /// </summary>
        public KeyTime KeyTime {
            get {
                return keyTime;
            }
            set {
                keyTime = value;
            }
        }

        public SetterKeyFrame() {
            EnsureRuntimeInitialized();
            InitializeBase(this);
        }

        internal static void EnsureRuntimeInitialized() {
            dvw5txASDw6MsNDaYD.ojWa1nmKlllXfaB19U.cgrwCWhzGgWZ5();
        }
    }
}
