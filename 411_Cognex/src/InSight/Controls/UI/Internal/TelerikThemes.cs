/*
 * Loads embedded Telerik theme packages when a theme object is created. Each subclass supplies a
 * package file name, and the shared base constructor turns it into a resource path and passes it
 * to ThemeResolutionService.LoadPackageResource unless the path is already recorded in a static
 * dictionary shared by all subclasses. Overrides must return constants, because the base
 * constructor reads them before any subclass constructor runs.
 */
using System.Collections.Concurrent;
using Telerik.WinControls;

namespace Cognex.InSight.Controls.UI.Internal
{
    internal abstract class TelerikTheme
    {
        /// <summary>
        /// Only the keys matter; a key being present means a load of that path was started.
        /// </summary>
        private static readonly ConcurrentDictionary<string, bool> sLoadedThemes = new ConcurrentDictionary<string, bool>();

        public abstract string ThemeName { get; }
        public abstract string ResourceName { get; }

        public TelerikTheme()
        {
            // For example, Office2010BlackTheme yields
            // "Cognex.InSight.Controls.UI.Theme.Office2010Black.tssp".
            string resourcePath = "Cognex.InSight.Controls.UI.Theme." + ResourceName;
            if (!sLoadedThemes.ContainsKey(resourcePath))
            {
                // The path is recorded before loading, so if LoadPackageResource throws, later
                // instances will not try that path again.
                sLoadedThemes.TryAdd(resourcePath, true);
                ThemeResolutionService.LoadPackageResource(resourcePath);
            }
        }
    }

    internal class Office2007BlueTheme : TelerikTheme
    {
        /// <summary>
        /// ThemeName is a different string from this class's name; callers get "ControlDefault".
        /// </summary>
        public override string ThemeName
        {
            get
            {
                return "ControlDefault";
            }
        }

        public override string ResourceName
        {
            get
            {
                return "ControlDefault.tssp";
            }
        }

        public Office2007BlueTheme()
            : base()
        {   
        }
    }

    internal class Office2010BlackTheme : TelerikTheme
    {
        public override string ThemeName
        {
            get
            {
                return "Office2010Black";
            }
        }

        public override string ResourceName
        {
            get
            {
                return "Office2010Black.tssp";
            }
        }

        public Office2010BlackTheme()
            : base()
        {
        }
    }

    internal class Office2010BlueTheme : TelerikTheme
    {
        public override string ThemeName
        {
            get
            {
                return "Office2010Blue";
            }
        }

        public override string ResourceName
        {
            get
            {
                return "Office2010Blue.tssp";
            }
        }

        public Office2010BlueTheme()
            : base()
        {
        }
    }

    internal class Office2010SilverTheme : TelerikTheme
    {
        public override string ThemeName
        {
            get
            {
                return "Office2010Silver";
            }
        }

        public override string ResourceName
        {
            get
            {
                return "Office2010Silver.tssp";
            }
        }

        public Office2010SilverTheme()
            : base()
        {
        }
    }
}
