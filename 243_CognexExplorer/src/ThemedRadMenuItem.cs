/*
 * Base class for the custom menu items here; reporting RadMenuItem as the theme type styles
 * subclasses like standard items.
 */
using System;
using Telerik.WinControls.UI;

namespace Cognex.Explorer
{
    abstract class ThemedRadMenuItem : RadMenuItem
    {
        public ThemedRadMenuItem() : base() { }

        public ThemedRadMenuItem(string text) : base(text) { }

        protected override Type ThemeEffectiveType
        {
            get
            {
                return typeof(RadMenuItem);
            }
        }
    }
}
