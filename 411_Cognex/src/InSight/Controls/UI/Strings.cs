/*
 * Each accessor forwards a fixed resource key to the one-argument StringResources.GetString, so
 * the text comes from the lazily created shared ResourceManager and follows the current thread's
 * UI culture. NL returns its argument unchanged, and StringResources uses it when building the
 * resource base name. Nothing is cached here, so each call repeats the lookup.
 */
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Contains helper text string methods.
    /// </summary>
    internal sealed class Strings
    {
        /// <summary>
        /// The private constructor blocks instances, since every member is static.
        /// </summary>
        private Strings() { }

        /// <summary>
        /// Marks a literal string that is not localized; returns it unchanged.
        /// </summary>
        public static string NL(string s) => s;

        /// <summary>
        /// Global constant text, looked up by string resource identifier.
        /// </summary>
        public static string Cancel() => StringResources.GetString("Cancel");
        /// <summary>
        /// ResourceManager.GetString returns null when a key is missing, so a misspelled key here
        /// yields null rather than an exception.
        /// </summary>
        public static string Close() => StringResources.GetString("Close");
        public static string DockAutoHide() => StringResources.GetString("DockAutoHide");
        public static string DockClose() => StringResources.GetString("DockClose");
        public static string DockCloseWindow() => StringResources.GetString("DockCloseWindow");
        public static string DockDockable() => StringResources.GetString("DockDockable");
        public static string DockDocked() => StringResources.GetString("DockDocked");
        public static string DockFloating() => StringResources.GetString("DockFloating");
        public static string DockHide() => StringResources.GetString("DockHide");
        public static string DockWindowState() => StringResources.GetString("DockWindowState");
        /// <summary>
        /// These calls resolve to the one-argument overload, not the params one, so no
        /// string.Format runs and any placeholders in the text come back unformatted.
        /// </summary>
        public static string IpAddressFieldParameterException() => StringResources.GetString("IpAddressFieldParameterException");
        public static string IpAddressMaxRangeException() => StringResources.GetString("IpAddressMaxRangeException");
        public static string IpAddressMinGreaterThanMaxException() => StringResources.GetString("IpAddressMinGreaterThanMaxException");
        public static string IpAddressMinRangeException() => StringResources.GetString("IpAddressMinRangeException");
        public static string None() => StringResources.GetString("None");
        public static string TabAddRemoveButtons() => StringResources.GetString("TabAddRemoveButtons");
        public static string TabAvailablePages() => StringResources.GetString("TabAvailablePages");
        public static string TabClosePage() => StringResources.GetString("TabClosePage");
        public static string TabCloseSelectedPage() => StringResources.GetString("TabCloseSelectedPage");
        public static string TabScrollStripLeft() => StringResources.GetString("TabScrollStripLeft");
        public static string TabScrollStripRight() => StringResources.GetString("TabScrollStripRight");

        /// <summary>
        /// Even this path is read from the localized resources, so each culture's resources can
        /// give a different value.
        /// </summary>
        public static string DocumentationHelpPath() => StringResources.GetString("DocumentationHelpPath");
        public static string GridNoFilter() => StringResources.GetString("GridNoFilter");
    }
}
