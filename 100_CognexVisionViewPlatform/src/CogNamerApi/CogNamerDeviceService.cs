/*
 * Pairs a service name a device offers with its port, where -1 means no port is set.
 */
namespace Cognex.VisionView.Platform.CogNamerApi
{
	public class CogNamerDeviceService
	{
		public string ServiceName;
		public int Port = -1;

        public CogNamerDeviceService()
		{
			ServiceName = null;
			Port = -1;
		}

		public CogNamerDeviceService(string name, int port)
		{
			ServiceName = name;
			Port = port;
		}

	}
}
