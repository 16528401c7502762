using System;
using System.Net;
using System.Runtime.CompilerServices;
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
            if (_isDisposed)
                throw new ObjectDisposedException("");
            if (_pFfpNdm_mod == null)
                throw new Exceptions.CogFfpInvalidOperationException("The network data model is not on a communication card.");
        }

        /// <summary>Drops the data model's native interface and its callback.</summary>
        private unsafe void ReleaseUnmanaged()
        {
            _pFfpNdm_mod = null;
            _unmanagedCallbackDelegate = null;
        }
    }
}
