/*
 * Forms the base view for choosing an I/O module and editing Ethernet I/O settings. The module
 * list is set from strings and chosen by index, with write-only visibility and enable flags for
 * the combo box. The address and update rate each have an error-text property.
 */
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IIoModuleView
    {
        void SetIOModules(string[] modules);
        int ModuleIndex
        {
            get;
            set;
        }
        bool ModuleComboBoxVisible
        {
            set;
        }
        bool ModuleComboBoxEnabled
        {
            set;
        }
        void BuildModuleComboBoxList();

        bool EthernetIOSettingsVisible
        {
            get;
            set;
        }
        bool EthernetIOSettingsEnabled
        {
            get;
            set;
        }
        string EthernetIOAddress
        {
            get;
            set;
        }
        string EthernetIOAddressError
        {
            get;
            set;
        }
        /// <summary>
        /// EthernetIOUpdateRate is an int while EthernetIOAddress is a string, so the address
        /// format is not enforced by its type.
        /// </summary>
        int EthernetIOUpdateRate
        {
            get;
            set;
        }
        string EthernetIOUpdateRateError
        {
            get;
            set;
        }
    }
}
