/*
 * Wraps a device as a grid row. The constructor copies the device's image, name and "Type"
 * attribute into property bag fields, and the Type is empty when the attribute is missing or not a
 * string. Rows start allowed, unselected and with the SD card off. ToItem turns the current SD
 * card choice into a BackupRestoreItem for that device.
 */
using System.Drawing;

using Cognex.Controls.ViewModel;

namespace Cognex.Explorer
{
    internal sealed class BackupRestoreViewModel : BasePropertyBag
    {
        private ISolmetorDevice mDevice;

        public BackupRestoreViewModel(ISolmetorDevice device)
        {
            this.mDevice = device;
            this.IsAllowed = true;
            this.IsSelected = false;
            this.Image = device.GetImage(false, false);
            this.Name = device.Name;
            this.Type = device.GetAttributes()["Type"] as string ?? string.Empty;
            // Read-only is cleared before UseSDCard is assigned, because the UseSDCard setter
            // ignores writes while read-only is set.
            this.IsUseSDCardReadOnly = false;
            this.UseSDCard = false;
        }

        public ISolmetorDevice Device
        {
            get { return this.mDevice; }
        }

        public bool IsAllowed
        {
            get { return this.GetField<bool>("IsAllowed", true); }
            set { this.SetField(value, true); }
        }

        public bool IsSelected
        {
            get { return this.GetField<bool>("IsSelected", true); }
            set { this.SetField(value, true); }
        }

        public Image Image
        {
            get { return this.GetField<Image>("Image", true); }
            private set { this.SetField(value, true); }
        }

        public string Name
        {
            get { return this.GetField<string>("Name", true); }
            private set { this.SetField(value, true); }
        }

        public string Type
        {
            get { return this.GetField<string>("Type", true); }
            private set { this.SetField(value, true); }
        }

        public bool IsUseSDCardReadOnly
        {
            get { return this.GetField<bool>("IsUseSDCardReadOnly", true); }
            set { this.SetField(value, true); }
        }

        public bool UseSDCard
        {
            get { return this.GetField<bool>("UseSDCard", true); }
            // Writes are ignored while read-only. A true value is stored only when the device
            // reports local storage support as true; for example, setting true on a device whose
            // support is null or false stores false.
            set
            {
                if (this.IsUseSDCardReadOnly)
                {
                    return;
                }

                bool supported = value && this.mDevice.IsLocalStorageSupported == true;
                this.SetField(supported, true);
            }
        }

        public BackupRestoreItem ToItem()
        {
            var options = new BackupRestoreOptions {UseSDCard = this.UseSDCard};
            return new BackupRestoreItem {Device = this.mDevice, Options = options};
        }
    }
}
