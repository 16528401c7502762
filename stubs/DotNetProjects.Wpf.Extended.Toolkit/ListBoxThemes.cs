// Stands in for the theme base of the commercial WPF list box library (namespace Xceed.Wpf.ListBox) that the list box
// themes of parts 286, 293 and 380 derive from: a resource dictionary that a theme refills when the style usage changes.
using System.Windows;

namespace Xceed.Wpf.ListBox
{
    /// <summary>Whether a theme's styles apply by type (implicit) or only where named by key (explicit).</summary>
    public enum StyleUsageMode
    {
        Implicit,
        Explicit,
    }

    public abstract class ThemeResourceDictionary : ResourceDictionary
    {
        private StyleUsageMode _styleUsageMode;

        public StyleUsageMode StyleUsageMode
        {
            get { return _styleUsageMode; }
            set
            {
                if (_styleUsageMode == value)
                    return;
                _styleUsageMode = value;
                UpdateResources();
            }
        }

        /// <summary>Refills the dictionary after a change of the style usage.</summary>
        protected virtual void UpdateResources()
        {
        }
    }
}
