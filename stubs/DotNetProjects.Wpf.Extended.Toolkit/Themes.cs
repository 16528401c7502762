// Stands in for the theme base of the commercial edition of the Extended WPF Toolkit (namespace Xceed.Wpf.Themes):
// a resource dictionary that a theme fills from its implicit or explicit styles file, refilled when the style usage
// changes, and the licence holder of the Office 2007 themes.
using System.Windows;

namespace Xceed.Wpf.Themes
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

        /// <summary>The licence key the theme is given; a theme may keep it elsewhere.</summary>
        public virtual string LicenseKey { get; set; }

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

namespace Xceed.Wpf.Themes.Office2007
{
    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }
}
