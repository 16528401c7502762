/*
 * Holds the values shown for one device in a sensor selection list: display image, name, type,
 * current and new version, MAC and IP text, system information, status, and the device object
 * itself. Every member is an independent auto-property with no validation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using System.Drawing.Design;
using Telerik.WinControls;
using Cognex.InSight.Sensor;
using Cognex.Explorer;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.InSight.Controls
{
    // encapsulates a sensor selection item
    public class SensorSelectItem
    {
        public Image Image
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string Type
        {
            get;
            set;
        }

        /// <summary>
        /// Setting Device updates none of the text properties; callers fill each one separately.
        /// </summary>
        public ISolmetorDevice Device
        {
            get;
            set;
        }

        public string CurrentVersion
        {
            get;
            set;
        }

        public string NewVersion
        {
            get;
            set;
        }

        public string MAC
        {
            get;
            set;
        }

        public string IP
        {
            get;
            set;
        }

        public ITelvarenSystemInformation System
        {
            get;
            set;
        }

        public string Status
        {
            get;
            set;
        }
    }
}
