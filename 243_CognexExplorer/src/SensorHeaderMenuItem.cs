/*
 * A menu header showing the device's name, marked as a dynamic sensor menu item and themed as a
 * standard header item.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Cognex.InSight;

namespace Cognex.Explorer
{
    class SensorHeaderMenuItem : RadMenuHeaderItem, IDynamicSensorMenuItem
    {
        public SensorHeaderMenuItem( Cognex.Explorer.ISolmetorDevice device ) : base( device.Name ) {}

        protected override Type ThemeEffectiveType
        {
            get
            {
                return typeof(RadMenuHeaderItem);
            }
        }
    }
}
