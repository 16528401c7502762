/*
 * Edit-sensor dialog view: field values that can be read and written, set-only enabled states for
 * OK, static IP and DNS name, and a set-only error message for each field.
 */
namespace Cognex.InSight.Opc.Controls.Internal
{
	using System.Net;
	internal interface IEditSensorDialogView
	{
		bool OKEnabled
		{
			set;
		}

		string UserName
		{
			get;
			set;
		}

		string Password
		{
			get;
			set;
		}

		string VerifyPassword
		{
			get;
			set;
		}

		string SensorName
		{
			get;
			set;
		}

		IPAddress IPAddress
		{
			get;
			set;
		}

		string DnsName
		{
			get;
			set;
		}

		bool StaticIPEnabled
		{
			set;
		}

		bool DnsNameEnabled
		{
			set;
		}

		/// <summary>
		/// Can be read back, while StaticIPEnabled and DnsNameEnabled can only be set.
		/// </summary>
		bool StaticIPChecked
		{
			get;
			set;
		}

		string SensorNameErrorInfo
		{
			set;
		}

		string DnsNameErrorInfo
		{
			set;
		}

		string UserNameErrorInfo
		{
			set;
		}

		string IPAddressErrorInfo
		{
			set;
		}

		string PasswordErrorInfo
		{
			set;
		}

		string VerifyPasswordErrorInfo
		{
			set;
		}
	}
}
