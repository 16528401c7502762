/*
 * Plain string holder for one host table row: name, IP address and icon text.
 */
namespace Cognex.InSight.Controls.Edit.Internal
{
	public class HostTableItem
	{
		public string HostName
		{
			get;
			set;
		}
		public string IPAddress
		{
			get;
			set;
		}

		public string Icon
		{
			get;
			set;
		}
	}
}
