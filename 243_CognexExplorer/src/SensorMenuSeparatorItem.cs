/*
 * A separator marked as a dynamic sensor menu item, themed like any standard separator.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Cognex.Explorer
{
    class SensorMenuSeparatorItem : RadMenuSeparatorItem, IDynamicSensorMenuItem
    {
        protected override Type ThemeEffectiveType
        {
            get
            {
                return typeof( RadMenuSeparatorItem );
            }
        }
    }
}
