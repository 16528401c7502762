using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Edit.Internal
{
	public class AddEditRemoteSubnetController
	{
		private readonly IAddEditRemoteSubnetView mView;

		public AddEditRemoteSubnetController(IAddEditRemoteSubnetView view)
		{
			mView = view;
		}

		/// <summary>
		/// Validates the IP address, the subnet mask and, if used, the custom
		/// gateway, shows the error for each of them and enables OK only
		/// when all of them are valid.
		/// </summary>
		public void OnPropertyChanged()
		{
			mView.OKEnabled = this.ValidateIPAddresses();
		}

		/// <summary>
		/// Each check runs even after an earlier one fails, so every field shows its own error at
		/// once. The mask is checked against the entered IP address. The gateway error is cleared
		/// whenever the custom gateway is not in use.
		/// </summary>
		private bool ValidateIPAddresses()
		{
			string ipError = "";
			string maskError = "";
			string gatewayError = "";
			bool ok = true;

			if (!SolmetorHost.IsValidHostIPAddress(mView.IPAddress, null, out ipError))
			{
				ok = false;
			}

			if (!SolmetorHost.IsValidSubnetIPAddress(mView.Mask, mView.IPAddress, out maskError))
			{
				ok = false;
			}

			if (mView.UseCustomGateway)
			{
				if (!SolmetorHost.IsValidHostIPAddress(mView.CustomGateway, null, out gatewayError))
				{
					ok = false;
				}
			}

			mView.IPError = ipError;
			mView.MaskError = maskError;
			mView.CustomGatewayError = gatewayError;
			return ok;
		}
	}
}
