/*
 * Extends the module selection view with connection and device details. It has a connect-to list
 * of names, masters and icons, IP addresses to connect to and to assign, and firmware version,
 * serial number and current address, each with a visibility flag. Enable flags cover firmware
 * update and network setting, and ShowWaitCursor is read-write.
 */
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal interface IIoModuleConfigureView : IIoModuleView
    {
        bool ConnectToVisible
        {
            get; set;
        }

        /// <summary>
        /// Names, masters and icons arrive as three separate arrays, and ConnectToSelectedItemIndex
        /// picks one entry as an int.
        /// </summary>
        void SetConnectToItems(string[] itemNames, string[] itemMasters, Bitmap[] icons);

        int ConnectToSelectedItemIndex
        {
            get; set;
        }

        bool ConnectToIpAddressVisible
        {
            get; set;
        }

        /// <summary>
        /// These addresses are System.Net.IPAddress values, while CurrentIPAddress below is a plain
        /// string.
        /// </summary>
        IPAddress ConnectToIpAddress
        {
            get; set;
        }

        bool IpAddressVisible
        {
            get; set;
        }

        IPAddress IpAddress
        {
            get; set;
        }

        bool FirmwareUpdateEnabled
        {
            get; set;
        }

        bool SetNetworkEnabled
        {
            get; set;
        }

        string FirmwareVersion
        {
            get; set;
        }

        bool FirmwareVersionVisible
        {
            get; set;
        }

        string SerialNumber
        {
            get; set;
        }

        bool SerialNumberVisible
        {
            get; set;
        }

        string CurrentIPAddress
        {
            get; set;
        }

        bool CurrentIPAddressVisible
        {
            get; set;
        }

        /// <summary>
        /// ConnectByIPAddress is a read-write bool next to the connect-to list and address fields.
        /// </summary>
        bool ConnectByIPAddress
        {
            get; set;
        }

        /// <summary>
        /// SelectedDeviceError is read-write error text for the chosen device.
        /// </summary>
        string SelectedDeviceError
        {
            get; set;
        }

        bool ShowWaitCursor
        {
            get;
            set;
        }
    }
}
