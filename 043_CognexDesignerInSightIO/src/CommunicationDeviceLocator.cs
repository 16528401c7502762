using System.Composition;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.NativeHandler;
using Microsoft.Win32;
using Cognex.Designer.InSight.IO;


namespace Cognex.Designer.InSight.IO
{
	// Token: 0x02000003 RID: 3
	[Shared]
	[Export(typeof(IDeviceScanner))]
	public class CommunicationDeviceLocator : DeviceScanner
	{
		// Token: 0x06000017 RID: 23 RVA: 0x00002444 File Offset: 0x00000644
		public override DeviceAddress[] GetDefaultConnections()
		{
			// Offers one fixed Communications device; its UID must stay the same for saved
			// configurations to keep finding it.
			DeviceAddress deviceAddress = base.CreateNewDeviceAddress();
			deviceAddress.DisplayName = "InSight™ Host P/L Device";
			deviceAddress.DeviceCategory = "Communications";
			deviceAddress.DefaultDriverName = "InSight-PLC";
			deviceAddress.UID = "e8f079e0-0bb3-40c4-93f2-3f08e3e5304c";
			return new DeviceAddress[]
			{
				deviceAddress
			};
		}

		// Token: 0x06000018 RID: 24 RVA: 0x000024A5 File Offset: 0x000006A5
		protected override void InternalScan()
		{
		}

		// Token: 0x06000019 RID: 25 RVA: 0x000024A7 File Offset: 0x000006A7
		protected override string GetCategory()
		{
			return "InSight - P/L";
		}
	}
}
