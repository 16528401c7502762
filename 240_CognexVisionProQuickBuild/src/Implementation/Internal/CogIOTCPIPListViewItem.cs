/*
 * Shows one TCP/IP device as a list row whose subitem texts are read from the device's shared
 * CogIOTCPIPWraper. Each subitem's Name selects a wrapper property, which the indexer reads or
 * writes through reflection. Edits from the list editor go through the indexer's setter, and any
 * Changed event from the wrapper refreshes the row. CogIOTCPIPListViewSubItem creates such
 * subitems with empty text and the given name.
 */
using System;

using Cognex.VisionPro.QuickBuild.IO;
using Cognex.VisionPro.QuickBuild.Controls;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    internal class CogIOTCPIPListViewItem : CogIOListViewItem, IEditableItem
    {
        CogIOTCPIPWraper wraper;
        
        public CogIOTCPIPListViewItem()
            : base("", null) // Name, ViewControl
        {
        }

        public CogIOTCPIPListViewItem(CogIOTCPIP device, CogJobManager manager)
            : base("", null) // Name, ViewControl
        {
            Device = device;
            wraper.Manager = manager;
        }

        public CogIOTCPIP Device
        {
            get
            {
                return wraper.Device;
            }
            set
            {
                // Detaches from the previous wrapper before binding a new one. Because Create
                // returns the same wrapper for the same device, clearing Manager here affects
                // every holder of that wrapper.
                if (wraper != null)
                {
                    wraper.Changed -= new CogChangedEventHandler(OnDeviceChanged);
                    wraper.Manager = null;
                    wraper = null;
                }

                if (value == null) return;

                wraper = CogIOTCPIPWraper.Create(value);
                wraper.Changed += new CogChangedEventHandler(OnDeviceChanged);

                UpdateData(false);
            }
        }

        private void OnDeviceChanged(object sender, CogChangedEventArgs e)
        {
            UpdateData(false);
        }

        public void UpdateData(bool isSaving)
        {
            if (!isSaving)
            {
                foreach (ListViewItem.ListViewSubItem subItem in SubItems)
                {
                    // Status and Enabled are skipped because the wrapper has no Status property
                    // and its Enabled has only a setter, so reading them by reflection would fail.
                    if (subItem.Name != "Status" && subItem.Name != "Enabled")
                        subItem.Text = this[subItem.Name];
                }
            }
        }

        public string this[string index]
        {
            get
            {
                if (index.Trim().Equals(""))
                {
                    return "";
                }

                // The subitem name must match a public string property of the wrapper, such as
                // HostName, IPAddress or PortNumber.
                return (string)wraper.GetType().GetProperty(index).GetValue(wraper, null);
            }

            set
            {
                if (SubItems[index].Text != value)
                {
                    SubItems[index].Text = value;
                    // The subitem text is set before the property, and the property setter may
                    // then change it again: HostName, for example, stores a resolved name, and
                    // UpdateData rewrites every row text from the wrapper.
                    wraper.GetType().GetProperty(index).SetValue(wraper, value, null);
                    UpdateData(false);
                }
            }
        }

        public CogIOTCPIPWraper Wraper
        {
            get
            {
                return wraper;
            }
        }
    }

    class CogIOTCPIPListViewSubItem : CogIOListViewSubItem
    {
        public CogIOTCPIPListViewSubItem(ListViewItem item, string name, Control control)
            : base(item, "", control)
        {
            this.Name = name;
        }
    }
}
