/*
 * Dialog that, once its designer controls exist, hands the Modbus settings and the bypass view
 * model to the embedded control, which binds them; it adds nothing else.
 */
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display.Network;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal partial class ModbusTcpSettingsDialog : Dialog
    {
        public ModbusTcpSettingsDialog(ModbusTcpSettingsViewModel settings, UserDataCacheBypassViewModel userBypass)
        {
            InitializeComponent();

            modbusTcpSettingsControl.Settings = settings;
            modbusTcpSettingsControl.UserBypass = userBypass;
        }
    }
}
