using System;
using System.Linq.Expressions;
using System.Text.RegularExpressions;

namespace Cognex.Explorer.ViewModels.Settings
{
	/// <summary>
	/// View model for the manage remote subnet window.
	/// </summary>
	internal class ManageRemoteSubnetViewModel : ViewModelBase, IManageRemoteSubnetViewModel
	{
		#region Public Constructors
		/// <summary>
		/// Creates a new instance of <see cref="ManageRemoteSubnetViewModel"/>.
		/// </summary>
		public ManageRemoteSubnetViewModel()
		{
		}
		#endregion

		#region IManageRemoteSubnetViewModel Properties
		/// <summary>
		/// Gets or sets the address.
		/// </summary>
		/// <value>
		/// The address.
		/// </value>
		public string Address
		{
			get
			{
				return this._address;
			}
			set
			{
				this.RaiseAndSetIfChanged(ref this._address, value, "Address");
				// Validation runs after the value is stored.
				this.ValidateAddress();
			}
		}

		/// <summary>
		/// Gets or sets the subnet details.
		/// </summary>
		/// <value>
		/// The subnet details.
		/// </value>
		public string Details
		{
			get
			{
				return this._details;
			}
			set
			{
				this.RaiseAndSetIfChanged(ref this._details, value, "Details");
			}
		}

		/// <summary>
		/// Gets or sets whether or not the subnet is active.
		/// </summary>
		/// <value>
		/// Whether or not the subnet is active.
		/// <see langword="true" /> if it is active, otherwise <see langword="false" />.
		/// </value>
		public bool IsActive
		{
			get
			{
				return this._isActive;
			}
			set
			{
				this.RaiseAndSetIfChanged(ref this._isActive, value, "IsActive");
			}
		}

		/// <summary>
		/// Gets or sets the subnet address mask.
		/// </summary>
		/// <value>
		/// The subnet address mask.
		/// </value>
		public string Mask
		{
			get
			{
				return this._mask;
			}
			set
			{
				this.RaiseAndSetIfChanged(ref this._mask, value, "Mask");
				this.ValidateMask();
			}
		}

		/// <summary>
		/// Gets or sets the name of the subnet.
		/// </summary>
		/// <value>
		/// The name of the subnet.
		/// </value>
		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this.RaiseAndSetIfChanged(ref this._name, value, "Name");
				this.ValidateName();
			}
		}
		#endregion

		#region Helper Methods
		/// <summary>
		/// Determines if the given value is a valid IP address.
		/// </summary>
		/// <returns>
		/// <see langword="true" /> if value is a valid IP address, otherwise
		/// <see langword="false" />.
		/// </returns>
		/// <param name="value">The IP address to validate.</param>
		private bool IsValidIpAddress(string value)
		{
			if (string.IsNullOrWhiteSpace(value))
			{
				return false;
			}

			// The unescaped dot matches any character, so this pattern only limits the shape to
			// four groups of one to three digits; TryParse below does the real check, for example
			// rejecting 300.1.1.1.
			Regex ipv4FormatRegex = new Regex(@"^([0-9]{1,3}.){3}[0-9]{1,3}$");
			if (!ipv4FormatRegex.IsMatch(value))
			{
				return false;
			}

			System.Net.IPAddress addressTest;
			return System.Net.IPAddress.TryParse(value, out addressTest);
		}

		/// <summary>
		/// Returns an error string if a value IP address is invalid.
		/// </summary>
		/// <returns>
		/// Error string or null.
		/// </returns>
		/// <param name="value">The IP address to validate.</param>
		private string GetAddressErrorForIpAddress(string value)
		{
			// The Any and None checks below test the given value, so they apply to Mask as well
			// as Address.
			if (!IsValidIpAddress(value))
			{
				return Strings.IPAddressIsNotAValidNetworkAddress;
			}
			else if (value == System.Net.IPAddress.Any.ToString())
			{
				return string.Format(Strings.IpAddressInvalidMessage, System.Net.IPAddress.Any, System.Net.IPAddress.None);
			}
			else if (value == System.Net.IPAddress.None.ToString())
			{
				return string.Format(Strings.IpAddressInvalidMessage, System.Net.IPAddress.Any, System.Net.IPAddress.None);
			}

			return null;
		}

		/// <summary>
		/// Validates that <see cref="Name"/> is not null or empty.
		/// </summary>
		private void ValidateName()
		{
			string value;

			// The lambda builds a property access on this instance so SetError can identify the
			// Name property; the getter is looked up by its compiled name, get_Name, and a rename
			// of the property would break the lookup.
			var getHtexterBase = System.Linq.Expressions.Expression.Lambda<Func<string>>(
				Expression.Property(Expression.Constant(this, typeof(ManageRemoteSubnetViewModel)), typeof(ManageRemoteSubnetViewModel).GetMethod("get_Name")));

			// Whitespace-only names count as blank, so a name must contain at least one visible
			// character.
			if (string.IsNullOrWhiteSpace(Name))
			{
				value = Strings.RemoteSubnetNameCannotBeBlank;
			}
			else
			{
				value = null;
			}

			// A null message clears any earlier error for Name, so a corrected value removes the
			// error shown in the view.
			SetError(getHtexterBase, value);
		}

		/// <summary>
		/// Validates that <see cref="Address"/> is a valid network address.
		/// </summary>
		private void ValidateAddress()
		{
			// A null result means the address passed every check and clears the error.
			string error = GetAddressErrorForIpAddress(Address);
			var getHtexterBase = System.Linq.Expressions.Expression.Lambda<Func<string>>(
				Expression.Property(Expression.Constant(this, typeof(ManageRemoteSubnetViewModel)), typeof(ManageRemoteSubnetViewModel).GetMethod("get_Address")));
			SetError(getHtexterBase, error);
		}

		/// <summary>
		/// Validates that <see cref="Mask"/> is a valid network mask.
		/// </summary>
		private void ValidateMask()
		{
			// The mask goes through the same IPv4 checks as an address; nothing here checks that
			// its bits are contiguous.
			string error = GetAddressErrorForIpAddress(Mask);
			var getHtexterBase = System.Linq.Expressions.Expression.Lambda<Func<string>>(
				Expression.Property(Expression.Constant(this, typeof(ManageRemoteSubnetViewModel)), typeof(ManageRemoteSubnetViewModel).GetMethod("get_Mask")));
			SetError(getHtexterBase, error);
		}
		#endregion

		#region Data Members
		private string _address;
		private string _details;
		private bool _isActive;
		private string _mask;
		private string _name;
		#endregion
	}
}
