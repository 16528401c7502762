/*
 * Edit-sensor dialog controller. The view reports each field change, including the IP address and
 * the static-IP toggle, and then calls OnOK. HasDataChanged has only a getter.
 */
using Cognex.InSight.Opc.Server;
using System.Net;

namespace Cognex.InSight.Opc.Controls.Internal
{
	internal interface IEditSensorDialogController
	{
		OpcInSightConfig Subject
		{
			get;
			set;
		}

		bool HasDataChanged
		{
			get;
		}

		void OnVerifyPasswordChanged(string password);

		void OnDnsNameChanged(string dnsName);

		void OnSensorNameChanged(string sensorName);

		void OnUserNameChanged(string userName);

		void OnIPAddressChanged(IPAddress ipAddr);

		void OnOK();

		void OnPasswordChanged(string password);

		void OnStaticIPCheckChanged(bool usingStaticIP);
	}
}
