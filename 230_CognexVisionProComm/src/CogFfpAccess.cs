/*
 * Wraps a native board interface pointer and is the entry point for creating protocol-specific
 * network data models and reading back the active one. An integer card error, set by one of the
 * two constructors, gates the public members: bit 1 means incompatible firmware and bit 2 means
 * the hardware is in use by another process, and both are checked before the disposed flag.
 * Disposing from managed code also disposes the active model and clears its reference before the
 * unmanaged side is released.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;//RegEx
using Cognex.VisionPro;
using Cognex.VisionPro.Comm.Implementation;
using Cognex.VisionPro.Comm.Implementation.Internal;
using Cognex.VisionPro.Comm;

namespace Cognex.VisionPro.Comm
{
	public partial class CogFfpAccess : IDisposable
	{
		// Protected methods
		#region Protected methods
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)	] bool disposing)
		{
			// selectively handle disposing
			if (disposing)
			{
				// The finalizer path skips UnsafeCore, so the active model is disposed only when
				// Dispose is called with disposing true.
				UnsafeCore();
			}
			else
			{
				// Clean up unmanaged resources
				ReleaseUnmanaged();
			}
		}
		#endregion

		// Internal constructors
		#region Internal constructors
		internal CogFfpAccess (int cardError)
		{
			// With this constructor the native pointer stays null and _isDisposed stays false, so
			// the gated members throw according to the error bits instead of reaching the card.
			_cardError = cardError;
		}
		internal unsafe CogFfpAccess(ccIBoard_Ffp_v0* ffpAccess_mod)
		{
			// A card reached through a native pointer starts with no error bits, so the gated
			// members proceed to their work.
			_cardError = 0;
			_isDisposed = false;
			_enableTestProtocol = false;
			_pFfpAccess_mod = ffpAccess_mod;
		}
		#endregion

		// Public methods
		#region Public methods
		#region Dispose
		public void Dispose ()
		{
			Dispose (true);
			// Stops the finalizer from running Dispose(false) after the managed path has already
			// released everything.
			GC.SuppressFinalize (this);
		}
		#endregion
		#region CreateNetworkDataModelProfinet
		public virtual CogNdmProfinet CreateNetworkDataModelProfinet ()
		{
			// The as cast yields null instead of throwing if the created model is not of the
			// requested type; the same holds for the two methods below.
			return CreateNetworkDataModel(CogFfpProtocolConstants.Profinet) as CogNdmProfinet;
		}
		#endregion
		#region CreateNetworkDataModelEip
		public virtual CogNdmEip CreateNetworkDataModelEip ()
		{
			return CreateNetworkDataModel(CogFfpProtocolConstants.EthernetIp) as CogNdmEip;
		}
		#endregion
		#region CreateNetworkDataModelSlmp
		public virtual CogNdmSlmp CreateNetworkDataModelSlmp ()
		{
			return CreateNetworkDataModel(CogFfpProtocolConstants.Slmp) as CogNdmSlmp;
		}
		#endregion
		#region GetActiveNetworkDataModel
		public virtual CogNdm GetActiveNetworkDataModel ()
		{
			Int32 cardError = _cardError;
			// Bit 1 is tested first, so with an error value of 3 only the firmware exception is
			// thrown.
			if ((cardError & 1) > 0)
			{
				throw new Exceptions.CogIncompatibleFirmwareException("The version of the firmware on the Cognex Communication Card is incompatible with the version of the host library. Run %VPRO_ROOT%\\bin\\fwuphost.exe --pkg <package> to upgrade the firmware. See the topic About This Release in your VisionPro documentation for the name of the firmware package supplied in this release.");
			}
			else if ((cardError & 2) > 0)
			{
				throw new Exceptions.CogHardwareInUseException("The hardware is in use by another process.");
			}
			else if (_isDisposed)
			{
				throw new ObjectDisposedException("");
			}

			// Returns the stored model as it is, which can be null; the error and disposed checks
			// above run first.
			return _ndm;
		}
		#endregion
		#endregion

		// Public properties
		#region Public properties
		#region AvailableProtocols
		public CogFfpProtocolConstants[] AvailableProtocols
		{
			get
			{
				// Check for invalid hardware
				Int32 cardError = _cardError;
				if ((cardError & 1) > 0)
				{
					throw new Exceptions.CogIncompatibleFirmwareException("The version of the firmware on the Cognex Communication Card is incompatible with the version of the host library. Run %VPRO_ROOT%\\bin\\fwuphost.exe --pkg <package> to upgrade the firmware. See the topic About This Release in your VisionPro documentation for the name of the firmware package supplied in this release.");
				}
				else if ((cardError & 2) > 0)
				{
					throw new Exceptions.CogHardwareInUseException("The hardware is in use by another process.");
				}
				else if (_isDisposed)
				{
					throw new ObjectDisposedException("");
				}

				// The available protocols list
				CogFfpProtocolConstants[] protocols = new CogFfpProtocolConstants[] 
					{
						CogFfpProtocolConstants.EthernetIp,
						CogFfpProtocolConstants.Profinet,
						CogFfpProtocolConstants.Slmp
					};

				// A fresh array on every call, so a caller can change it without affecting later
				// results.
				return protocols;
			}
		}

		#endregion
		#endregion

		// Private methods
		#region Private methods
		[HandleProcessCorruptedStateExceptions]
		private void UnsafeCore()
		{
			// The flag makes the model disposal happen once, while ReleaseUnmanaged below still
			// runs on every call.
			if (!_isDisposed)
			{
				_isDisposed = true;

				// Dipose of the active configuration
				CogNdm ndm = _ndm;
				if (ndm != null)
				{
					ndm.Dispose();
					// Cleared so the same model is not disposed a second time and the reference is
					// dropped.
					_ndm = null;
				}
			}

			ReleaseUnmanaged();
		}
		#endregion

		// Backing fields
		#region Backing fields

		private int _cardError;
		private unsafe ccIBoard_Ffp_v0* _pFfpAccess_mod;
		private CogNdm _ndm;
		private bool _enableTestProtocol;

		#endregion
		// Private fields
		#region Private fields
		private bool _isDisposed;
		#endregion
	}
}
