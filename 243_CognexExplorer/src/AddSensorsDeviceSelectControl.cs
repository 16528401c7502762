/*
 * Shows found devices as rows in a selection list with MAC and IP columns and a 16x16 icon.
 * AddDevice builds a row from a device's Ethernet settings. RemoveDevice finds a row by the same
 * system object and removes it. Disposing the control clears every row.
 */
#pragma warning disable 1591

namespace Cognex.Explorer 
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.Geometry;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.Imaging;
    using Cognex.Telvaren.Net.Implementation;
    using Cognex.InSight.Controls;
    using Cognex.InSight.Explorer.Resources;

    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    internal class AddSensorsDeviceSelectControl : SensorSelectControl
    {
        private System.ComponentModel.IContainer components;
     
        public AddSensorsDeviceSelectControl()
        {
            // Resources are applied first, then the two extra columns are added, then the rows are
            // cleared so the control starts empty.
            InitializeComponent();
            InitializeView();
            Clear();
        }

        #region Methods

        private void InitializeView()
        {
            AddColumn("MAC", Explorer.Resources.Explorer.MACColumn, 100, true); 
            AddColumn("IP", Explorer.Resources.Explorer.IPColumn, 100, true);
        }

        public void AddDevice(ITelvarenSystemInformation system)
        {
            // The cast throws InvalidCastException for a device whose connection settings are not
            // Ethernet settings.
            TelvarenEthernetSettings settings = (TelvarenEthernetSettings)system.ConnectionSettings;

            Add(new SensorSelectItem
            {
                Image = CreateImage(system),
                IP = settings.IpAddress,
                MAC = MacAddressToString(settings.MacId),
                Name = settings.HostName,
                System = system,
                Type =  system.Model
            });
        }

        public void RemoveDevice(ITelvarenSystemInformation system)
        {
            // Matching is by reference to the system object, so a different object describing the
            // same device is not found. When nothing matches, the call does nothing.
            SensorSelectItem item = Items.FirstOrDefault(s => s.System == system);
            if (null != item)
            {
                Remove(item);
            }
        }

        public void RemoveAllDevices()
        {
            Clear();
        }

        private static System.Drawing.Image CreateImage(ITelvarenSystemInformation system)
        {
            // The bitmap is returned even when the device gives no icon; it then stays fully
            // transparent, since a new Bitmap starts with all pixels zero.
            Bitmap bmp = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                ITelvarenImage iconImage = system.TypeInformation.GetSystemIcon(new TelvarenVector2F(16, 16), TelvarenPixelFormat.Pixel32bppArgb);
                if (null != iconImage)
                {
                    using (var surface = TelvarenDrawing.CreateSurface(g))
                    {
                        if (iconImage.Buffer.PixelFormat == TelvarenPixelFormat.Pixel32bppArgb)
                        {
                            surface.DrawImage(iconImage, new TelvarenRectangleF(0, 0, 16, 16), iconImage.Bounds);
                        }
                        else
                        {
                            // An icon without an alpha channel gets its top-left pixel colour used
                            // as the transparent key, so its background is not drawn.
                            surface.DrawImageTransparent(iconImage, new TelvarenRectangleF(0, 0, 16, 16), iconImage.Bounds, iconImage.GetPixel(new TelvarenVector2F(0, 0)));
                        }
                    }
                }
            }
            return bmp;
        }

        /// <summary>
        /// Builds the string from the low byte up, inserting each byte at the front, and uses only
        /// the low 48 bits. For example, 0x0050C2123456 gives "56", then "34-56", and ends as
        /// "00-50-c2-12-34-56", always in lowercase hex.
        /// </summary>
        private static string MacAddressToString(long mac)
        {
            StringBuilder sb = new StringBuilder(32);
            for (int i = 0; i < 6; ++i)
            {
                if (i > 0)
                {
                    sb.Insert(0, "-");
                }
                sb.Insert(0, String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:x2}", mac & 0xff));
                mac >>= 8;
            }
            return sb.ToString();
        }

        private void Cleanup()
        {
            RemoveAllDevices();
        }
        
        #endregion

        #region Methods: IDisposable Members

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="AddSensorsDeviceSelectControl"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Rows are removed only on an explicit Dispose and not during finalization, when other
            // managed objects may already be gone.
            if (disposing)
            {
                Cleanup();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddSensorsDeviceSelectControl));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AddSensorsDeviceSelectControl";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
#pragma warning restore 1591
