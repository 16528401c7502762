using System;
using System.Net;

using Cognex.Explorer;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.Resources;

namespace Cognex.InSight.Controls.Edit.Internal
{
	/// <summary>
	/// Controller class for the Add/Edit Host Dialog View.
	/// </summary>
	public class AddEditHostController
	{
		/// <summary>
		/// Unlike the other messages this one is not readonly, and nothing in this class reads it.
		/// </summary>
		private static string HostIPAddressRangeError = EditControls.HostIPAddressRangeErrorString;
		private static readonly string HostIPAddressDuplicateError = EditControls.HostIPAddressDuplicateErrorString;
		private static readonly string HostNameError = EditControls.SensorNameErrorString;
		private static readonly string HostNameDuplicateError = EditControls.HostNameDuplicateErrorString;

		private SolmetorHostTableEntry mHostTableEntry;
		private SolmetorHostTableCollection mHostTable;
		private bool mAddMode;
		private bool mAllControlDataValid = false;
		private bool mAllControlDataValidInitialized = false;
		private readonly IAddEditHostView mView;

		/// <summary>
		/// Constructor for controller.
		/// </summary>
		public AddEditHostController(IAddEditHostView iControl)
		{
			mView = iControl;
		}

		#region API

		public SolmetorHostTableEntry Subject
		{
			set
			{
				mHostTableEntry = value;
				if (mHostTableEntry != null)
				{
					mView.HostName = mHostTableEntry.Name;
					mView.IPAddress = mHostTableEntry.IPAddress;
					mView.AutoResolve = mHostTableEntry.AutoResolve;
					mView.IconType = mHostTableEntry.IconType;
					// Runs the same checks as user edits so that the error text and the OK state
					// match the loaded entry right away.
					this.OnHostNameChanged(mHostTableEntry.Name);
					this.OnIPAddressChanged(mHostTableEntry.IPAddress);
					this.OnIconTypeChanged();
				}
			}
			get
			{
				return mHostTableEntry;
			}
		}

		public SolmetorHostTableCollection HostTable
		{
			set { mHostTable = value; }
			get { return mHostTable; }
		}

		public bool AddMode
		{
			set { mAddMode = value; }
			get { return mAddMode; }
		}

		/// <summary>
		/// Failures from SetName or SetIPAddress are swallowed, so the entry keeps its old value
		/// for that field while AutoResolve and IconType are still applied.
		/// </summary>
		public void OnOK()
		{
			if (mHostTableEntry != null)
			{
				try
				{
					mHostTableEntry.SetName(mView.HostName);
				}
				catch
				{ }
				try
				{
					//This is assigning the entered ip address.
					mHostTableEntry.SetIPAddress(mView.IPAddress);
				}
				catch
				{ }
				mHostTableEntry.AutoResolve = mView.AutoResolve;
				mHostTableEntry.IconType = mView.IconType;
			}
		}

		public void OnHostNameChanged(string hostName)
		{
			if (SolmetorHost.IsValidSensorName(hostName, false))
			{
				if (VerifyUniqueHostName(hostName))
				{
					mView.HostNameErrorInfo = "";
					mValidHostName = true;
					UpdateAllControlDataValid();
				}
				else
				{
					mView.HostNameErrorInfo = HostNameDuplicateError;
					mValidHostName = false;
					UpdateAllControlDataValid();
				}
			}
			else
			{
				// An empty name clears the message but still counts as invalid, so OK stays
				// disabled without an error being shown.
				mView.HostNameErrorInfo = (hostName.Equals(""))
					? ""
					: HostNameError;
				mValidHostName = false;
				UpdateAllControlDataValid();
			}
		}

		/// <summary>
		/// Both flags start true, so the first validation decides the OK state on its own.
		/// </summary>
		bool mValidIPAddress = true;
		bool mValidHostName = true;
		public void OnIPAddressChanged(IPAddress ipAddr)
		{
			// An empty string is OK
			string candidateIPAddr = "";

			if (ipAddr != null)
			{
				candidateIPAddr = ipAddr.ToString();
			}

			string errorString;
			// A null address skips the format check and is then accepted by VerifyUniqueIPAddress
			// through the empty-string rule.
			if (ipAddr == null || SolmetorHost.IsValidHostIPAddress(ipAddr, null, out errorString))
			{
				if (this.VerifyUniqueIPAddress(candidateIPAddr))
				{
					mView.HostIPAddressErrorInfo = "";
					mValidIPAddress = true;
					UpdateAllControlDataValid();
				}
				else
				{
					mView.HostIPAddressErrorInfo = HostIPAddressDuplicateError;
					mValidIPAddress = false;
					UpdateAllControlDataValid();
				}
			}
			else
			{
				mView.HostIPAddressErrorInfo = errorString;
				mValidIPAddress = false;
				UpdateAllControlDataValid();
			}
		}

		public void OnIconTypeChanged()
		{
			// Preview failures are ignored; the previous preview stays in place.
			try
			{
				SolmetorSensorIconType iconType = mView.IconType;
				ExplorerIcons icon = ExplorerIconProvider.GetIcon(iconType, false);
				System.Drawing.Bitmap iconPreview = ExplorerImageList.GetIcon(icon, false, true);
				mView.IconPreview = iconPreview;
			}
			catch
			{ }
		}
		#region privates

		private bool VerifyUniqueIPAddress(string candidateIPAddr)
		{
			// An empty value is always okay
			if (this.HostTable == null || candidateIPAddr.Equals(""))
			{
				return true;
			}

			// All of the addresses in the host collection must be unique
			bool duplicateFound = false;
			for (int i = 0; i < this.HostTable.Count; i++)
			{
				SolmetorHost host = this.HostTable[i];
				// Host table entries can have a null IP address
				if (host.IPAddress == null)
				{
					continue;
				}

				// Matches by the address's string form; names, in contrast, are compared ignoring
				// case.
				if (host.IPAddress.ToString().Equals(candidateIPAddr))
				{
					// We are editing, make sure it's not the same host that
					// already has the candidate IP address
					if (!object.Equals(host, this.Subject) || this.AddMode)
					{
						duplicateFound = true;
						break;
					}
				}
			}

			return !duplicateFound;
		}

		private bool VerifyUniqueHostName(string candidateName)
		{
			if (this.HostTable == null)
			{
				return true;
			}

			// All of the names in the host collection must be unique
			bool duplicateFound = false;
			for (int i = 0; i < this.HostTable.Count; i++)
			{
				SolmetorHost host = this.HostTable[i];
				if (string.Equals(host.Name, candidateName, StringComparison.InvariantCultureIgnoreCase))
				{
					// We are editing, make sure it's not the same host that
					// already has the candidate name
					if (!object.Equals(host, this.Subject) || this.AddMode)
					{
						duplicateFound = true;
						break;
					}
				}
			}

			return !duplicateFound;
		}
		#endregion

		/// <summary>
		/// Set when both the host name and the IP address are
		/// simultaneously valid.  Only then is the OK button on the
		/// dialog enabled.
		/// </summary>
		private bool AllControlDataValid
		{
			set
			{
				// The first assignment always pushes to the view; after that, only changes are
				// pushed, which avoids redundant OKEnabled updates.
				if (!mAllControlDataValidInitialized)
				{
					mAllControlDataValidInitialized = true;
					mAllControlDataValid = value;
					mView.OKEnabled = value;
				}
				else
					if (mAllControlDataValid != value)
					{
						mAllControlDataValid = value;
						mView.OKEnabled = value;
					}
			}
		}


		private void UpdateAllControlDataValid()
		{
			this.AllControlDataValid = (mValidIPAddress && mValidHostName);
		}

		#endregion
	}
}
