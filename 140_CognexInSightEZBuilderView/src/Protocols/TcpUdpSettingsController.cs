using System.Globalization;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    /// <summary>
    /// Shows a TCP or UDP protocol's settings in its view, gives the device error the sensor reports
    /// for them, and writes the view's values back into the protocol on commit.
    /// </summary>
    internal class TcpUdpSettingsController
    {
        private readonly ITcpUdpSettingsView mView;
        private EasyBuilderSystem mEasyBuilderSystem;
        private ITcpUdpProtocol mProtocol;

        public TcpUdpSettingsController(ITcpUdpSettingsView view)
        {
            mView = view;
        }

        public EasyBuilderSystem EasyBuilderSystem
        {
            get { return mEasyBuilderSystem; }
            set
            {
                mEasyBuilderSystem = value;
                UpdateView();
            }
        }

        public ITcpUdpProtocol Protocol
        {
            get { return mProtocol; }
            set
            {
                mProtocol = value;
                UpdateView();
            }
        }

        public TcpUdpMode Mode
        {
            get { return mProtocol != null ? mProtocol.Mode : TcpUdpMode.TCP; }
        }

        public DeviceErrorCode ErrorCode
        {
            get { return mProtocol != null ? (DeviceErrorCode)mProtocol.DeviceErrorCode : DeviceErrorCode.None; }
        }

        /// <summary>The text of the protocol's device error; empty when there is none.</summary>
        public string ErrorMessage
        {
            get
            {
                DeviceErrorCode code = ErrorCode;
                switch (code)
                {
                    case DeviceErrorCode.None: return string.Empty;
                    case DeviceErrorCode.IncompatibleInputArguments: return Resources.EZBuilderView.DeviceError_IncompatibleInputArguments;
                    case DeviceErrorCode.HostUnreachable: return Resources.EZBuilderView.DeviceError_HostUnreachable;
                    case DeviceErrorCode.PortUnreacheable: return Resources.EZBuilderView.DeviceError_PortUnreachable;
                    case DeviceErrorCode.MessageExceedsLimit: return Resources.EZBuilderView.DeviceError_MessageExceedsLimit;
                    case DeviceErrorCode.Timeout: return Resources.EZBuilderView.DeviceError_Timeout;
                    case DeviceErrorCode.PortNumberInUse: return Resources.EZBuilderView.DeviceError_PortNumberInUse;
                    default: return string.Format(CultureInfo.CurrentCulture, Resources.EZBuilderView.DeviceError_Other, (int)code);
                }
            }
        }

        private bool Offline
        {
            get
            {
                return mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null &&
                    mEasyBuilderSystem.InSight.State == SolmetorInSightState.Offline;
            }
        }

        /// <summary>The UDP mode chosen in the view goes to the protocol, which enables its string pages for it.</summary>
        public void OnUdpModeChanged()
        {
            if (mProtocol != null && mProtocol.Mode == TcpUdpMode.UDP)
                mProtocol.UdpMode = mView.UdpServerClientMode;
        }

        /// <summary>Writes the view's values into the protocol and the protocol into its cells.</summary>
        public void OnCommit()
        {
            if (mProtocol == null)
                return;
            mProtocol.HostName = mView.HostName;
            mProtocol.PortNumber = mView.PortNumber;
            if (mProtocol.TimeoutEnabled)
                mProtocol.Timeout = mView.Timeout;
            if (mProtocol.Mode == TcpUdpMode.TCP)
                mProtocol.PacketType = mView.TcpPacketType;
            else
                mProtocol.UdpMode = mView.UdpServerClientMode;
            mProtocol.Commit();
        }

        private void UpdateView()
        {
            if (mProtocol == null || mEasyBuilderSystem == null)
                return;
            mView.MinTimeout = mProtocol.MinTimeout;
            mView.MaxTimeout = mProtocol.MaxTimeout;
            mView.HostName = mProtocol.HostName;
            mView.PortNumber = mProtocol.PortNumber;
            mView.Timeout = mProtocol.Timeout;
            if (mProtocol.Mode == TcpUdpMode.TCP)
                mView.TcpPacketType = mProtocol.PacketType;
            else
                mView.UdpServerClientMode = mProtocol.UdpMode;
            mView.UpdateView();
            mView.UpdateEnables(Offline);
        }
    }
}
