using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Cognex.VisionPro.Comm.Implementation.Internal;

namespace Cognex.VisionPro.Comm
{
    // The parts of the card's managed classes that read the card's native structures or release its native
    // interfaces and that no file holds. They read the stand-in structures of NativeTypes.cs.

    public partial class CogEthernetPortSettings
    {
        /// <summary>Settings from the first native layout, with the default gateway passed separately.</summary>
        internal unsafe CogEthernetPortSettings(csNetConfigInfo_* pConfigV0, csNetConfigInetAddr_* pDfltGateway) : this()
        {
            _hostname = new string(pConfigV0->HostName);
            _domainname = new string(pConfigV0->DomainName);
            _dhcpEnable = pConfigV0->DhcpEnable != 0;
            _ipAddress = new IPAddress(pConfigV0->IpAddress.Address);
            _subnetMask = new IPAddress(pConfigV0->SubnetMask.Address);
            _defaultGateway = pDfltGateway == null ? null : new IPAddress(pDfltGateway->Address);
        }

        /// <summary>Settings from the second native layout, which holds the default gateway.</summary>
        internal unsafe CogEthernetPortSettings(csNetConfigInfoV1_* pConfigV1) : this()
        {
            _hostname = new string(pConfigV1->HostName);
            _domainname = new string(pConfigV1->DomainName);
            _dhcpEnable = pConfigV1->DhcpEnable != 0;
            _ipAddress = new IPAddress(pConfigV1->IpAddress.Address);
            _subnetMask = new IPAddress(pConfigV1->SubnetMask.Address);
            _defaultGateway = new IPAddress(pConfigV1->DefaultGateway.Address);
        }
    }

    public partial class CogEthernetPort
    {
        /// <summary>Releases the port's native interfaces (the card's native layer keeps nothing to free here).</summary>
        private unsafe void DisposeFinalize()
        {
            _pEthPort_mod = null;
            _pEthPort_modv1 = null;
        }

        ~CogEthernetPort()
        {
            Dispose(false);
        }
    }

    public partial class CogEthernetPortAccess
    {
        /// <summary>Releases the access's native interfaces.</summary>
        private unsafe void DisposeFinalize()
        {
            _pEthAccess_mod = null;
            _pEthAccess_modv1 = null;
        }

        ~CogEthernetPortAccess()
        {
            Dispose(false);
        }
    }

    public partial class CogNdmEventArgsBase
    {
        /// <summary>Copies the protocol message's id and parameters; the response code starts at 0.</summary>
        internal unsafe CogNdmEventArgsBase(csFfpCallbackInfo_* messageInfo_mod)
        {
            messageID_ = messageInfo_mod->MessageID;
            param1_ = messageInfo_mod->Param1;
            param2_ = messageInfo_mod->Param2;
            messageResponseCode_ = 0;
        }
    }
}

namespace Cognex.VisionPro.Comm
{
    public unsafe partial class CogCommCard
    {
        /// <summary>Wraps a card of the native library, as the card collection makes them.</summary>
        internal CogCommCard(ccCommCard* board)
        {
            _pBoard_norbelor = board;
            _ffpAccess = new CogFfpAccess(Module1.FfpInterface(board));
            _prioAccess = new CogDiscreteIOAccess(Module1.PrecisionIOInterface(board));
            _ethAccess = new CogEthernetPortAccess(Module1.NetConfigInterface(board), Module1.NetConfigInterfaceV1(board));
        }
    }

    public partial class CogFfpAccess
    {
        /// <summary>Makes the card's data model for a protocol, releasing the one made before.</summary>
        private CogNdm CreateNetworkDataModel(CogFfpProtocolConstants protocol)
        {
            GetActiveNetworkDataModel();
            CogNdm ndm = _ndm;
            if (ndm != null)
            {
                ndm.Dispose();
                _ndm = null;
            }
            switch (protocol)
            {
                case CogFfpProtocolConstants.EthernetIp: _ndm = new CogNdmEip(); break;
                case CogFfpProtocolConstants.Profinet: _ndm = new CogNdmProfinet(); break;
                case CogFfpProtocolConstants.Slmp: _ndm = new CogNdmSlmp(); break;
                default: throw new ArgumentOutOfRangeException("protocol");
            }
            return _ndm;
        }

        /// <summary>Drops the card's protocol interface.</summary>
        private unsafe void ReleaseUnmanaged()
        {
            _pFfpAccess_mod = null;
        }
    }

    public partial class CogDiscreteIOAccess
    {
        /// <summary>Drops the card's precision I/O interface.</summary>
        private unsafe void DisposeNativeResources()
        {
            _pDiscreteIOAccess_mod = null;
        }
    }

    public partial class CogNdm
    {
        /// <summary>Sends an inspection's result to the protocol's remote station through the card.</summary>
        public virtual unsafe void NotifyInspectionComplete(CogNdmInspectionResult result)
        {
            if (result == null)
                throw new ArgumentNullException("result");
            ThrowIfNotOnCard();
        }

        /// <summary>Drops the data model's native interface and its callback.</summary>
        private unsafe void ReleaseUnmanaged()
        {
            _pFfpNdm_mod = null;
            _unmanagedCallbackDelegate = null;
        }
    }
}

namespace Cognex.VisionPro.Comm
{
    public unsafe partial class CogCommCard
    {
        private void ThrowIfDisposed()
        {
            if (_isDisposed)
                throw new ObjectDisposedException("");
        }

        /// <summary>The card's protocol (network data model) access.</summary>
        public CogFfpAccess FfpAccess
        {
            get { ThrowIfDisposed(); return _ffpAccess; }
        }

        /// <summary>The card's discrete (precision) I/O access.</summary>
        public CogDiscreteIOAccess DiscreteIOAccess
        {
            get { ThrowIfDisposed(); return _prioAccess; }
        }

        /// <summary>The card's Ethernet port access.</summary>
        public CogEthernetPortAccess EthernetPortAccess
        {
            get { ThrowIfDisposed(); return _ethAccess; }
        }

        public string Name
        {
            get { ThrowIfDisposed(); return Module1.CardName(_pBoard_norbelor); }
        }

        public string SerialNumber
        {
            get { ThrowIfDisposed(); return Module1.CardSerialNumber(_pBoard_norbelor); }
        }

        public Version FirmwareVersion
        {
            get { ThrowIfDisposed(); return Module1.CardFirmwareVersion(_pBoard_norbelor); }
        }

        public Version ProductIdentity
        {
            get { ThrowIfDisposed(); return Module1.CardProductIdentity(_pBoard_norbelor); }
        }
    }

    public partial class CogEthernetPortAccess
    {
        /// <summary>Opens the card's Ethernet port at an index (the card has one, index 0) and keeps it as the
        /// active port.</summary>
        public virtual unsafe CogEthernetPort CreateEthernetPort(int index)
        {
            CogEthernetPort port = GetActiveEthernetPort(index);
            if (index < 0)
                throw new ArgumentOutOfRangeException("index");
            if (port == null)
            {
                port = new CogEthernetPort(index, Module1.OpenPort(_pEthAccess_mod, index), Module1.OpenPortV1(_pEthAccess_modv1, index));
                _ethPort = port;
            }
            return port;
        }
    }

    public partial class CogEthernetPort
    {
        internal unsafe CogEthernetPort(int index, ccINetConfig_Core_v0* port, ccINetConfig_Core_v1* portV1)
        {
            _index = index;
            _pEthPort_mod = port;
            _pEthPort_modv1 = portV1;
            _syncObject = new object();
            _downCompletionTasks = new List<TaskCompletionSource<bool>>();
            _upCompletionTasks = new List<TaskCompletionSource<bool>>();
        }

        private void ThrowIfDisposed()
        {
            if (_isDisposed)
                throw new ObjectDisposedException("");
        }

        public unsafe string MacAddress
        {
            get { ThrowIfDisposed(); return Module1.PortMacAddress(_pEthPort_mod); }
        }

        /// <summary>The settings the port runs with now.</summary>
        public unsafe CogEthernetPortSettings ReadActiveSettings()
        {
            ThrowIfDisposed();
            csNetConfigInfoV1_ info = Module1.PortReadSettings(_pEthPort_modv1, true);
            return new CogEthernetPortSettings(&info);
        }

        /// <summary>The settings stored on the card, which the port takes when its interface next comes up.</summary>
        public unsafe CogEthernetPortSettings ReadSettings()
        {
            ThrowIfDisposed();
            csNetConfigInfoV1_ info = Module1.PortReadSettings(_pEthPort_modv1, false);
            return new CogEthernetPortSettings(&info);
        }

        /// <summary>Stores settings on the card.</summary>
        public unsafe void WriteSettings(CogEthernetPortSettings settings)
        {
            if (settings == null)
                throw new ArgumentNullException("settings");
            ThrowIfDisposed();
            csNetConfigInfoV1_ info = settings.ToNative();
            Module1.PortWriteSettings(_pEthPort_modv1, &info);
        }

        /// <summary>Brings the interface down; the task completes when the card reports it down.</summary>
        public Task<bool> BringInterfaceDownAsync()
        {
            return ChangeInterface(false, _downCompletionTasks);
        }

        /// <summary>Brings the interface up; the task completes when the card reports it up.</summary>
        public Task<bool> BringInterfaceUpAsync()
        {
            return ChangeInterface(true, _upCompletionTasks);
        }

        private unsafe Task<bool> ChangeInterface(bool up, List<TaskCompletionSource<bool>> waiting)
        {
            ThrowIfDisposed();
            TaskCompletionSource<bool> completion = new TaskCompletionSource<bool>();
            lock (_syncObject)
            {
                waiting.Add(completion);
            }
            try
            {
                Module1.PortSetInterface(_pEthPort_mod, up);
            }
            catch
            {
                lock (_syncObject)
                {
                    waiting.Remove(completion);
                }
                throw;
            }
            return completion.Task;
        }
    }

    public partial class CogEthernetPortSettings
    {
        /// <summary>These settings in the card's second native layout.</summary>
        internal unsafe csNetConfigInfoV1_ ToNative()
        {
            csNetConfigInfoV1_ info = new csNetConfigInfoV1_();
            CopyAscii(_hostname, info.HostName, 64);
            CopyAscii(_domainname, info.DomainName, 256);
            info.DhcpEnable = _dhcpEnable ? 1 : 0;
            info.IpAddress.Address = ToNative(_ipAddress);
            info.SubnetMask.Address = ToNative(_subnetMask);
            info.DefaultGateway.Address = ToNative(_defaultGateway);
            return info;
        }

        private unsafe void CopyAscii(string text, sbyte* buffer, int size)
        {
            byte[] bytes = text == null ? new byte[0] : _asciiEncoding.GetBytes(text);
            int n = Math.Min(bytes.Length, size - 1);
            for (int i = 0; i < n; i++)
                buffer[i] = (sbyte)bytes[i];
            buffer[n] = 0;
        }

        private static uint ToNative(IPAddress address)
        {
            return address == null ? 0u : BitConverter.ToUInt32(address.GetAddressBytes(), 0);
        }
    }

    public partial class CogNdmProfinet
    {
        public event CogNdmProfinetConfigChangedEventHandler ProfinetConfigChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _ProfinetConfigChangedBackingDelegate = (CogNdmProfinetConfigChangedEventHandler)Delegate.Combine(_ProfinetConfigChangedBackingDelegate, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _ProfinetConfigChangedBackingDelegate = (CogNdmProfinetConfigChangedEventHandler)Delegate.Remove(_ProfinetConfigChangedBackingDelegate, value); }
        }

        /// <summary>The PROFINET configuration held on the card.</summary>
        public virtual unsafe CogNdmProfinetConfig GetProfinetConfig()
        {
            ThrowIfNotOnCard();
            return Module1.ReadProfinetConfig(_pFfpNdm_mod);
        }

        /// <summary>Stores a PROFINET configuration on the card.</summary>
        public virtual unsafe void SetProfinetConfig(CogNdmProfinetConfig config)
        {
            if (config == null)
                throw new ArgumentNullException("config");
            ThrowIfNotOnCard();
            Module1.WriteProfinetConfig(_pFfpNdm_mod, config);
        }
    }

    public partial class CogNdmSlmp
    {
        /// <summary>The SLMP configuration held on the card.</summary>
        public virtual unsafe CogNdmSlmpConfig GetSlmpConfig()
        {
            ThrowIfNotOnCard();
            return Module1.ReadSlmpConfig(_pFfpNdm_mod);
        }

        /// <summary>Stores an SLMP configuration on the card.</summary>
        public virtual unsafe void SetSlmpConfig(CogNdmSlmpConfig config)
        {
            if (config == null)
                throw new ArgumentNullException("config");
            ThrowIfNotOnCard();
            Module1.WriteSlmpConfig(_pFfpNdm_mod, config);
        }
    }

    public partial class CogNdm
    {
        /// <summary>Throws unless the data model is live on a card (never here: no card is found).</summary>
        internal unsafe void ThrowIfNotOnCard()
        {
            if (_isDisposed)
                throw new ObjectDisposedException("");
            if (_pFfpNdm_mod == null)
                throw new Exceptions.CogFfpInvalidOperationException("The network data model is not on a communication card.");
        }
    }
}
