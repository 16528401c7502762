/*
 * Declares one method that shows discrete I/O settings for a given configurable precision I/O
 * device.
 */
using Cognex.Designer.Devices.IO;

namespace Cognex.Designer.Devices.IO.IDE
{
	public interface IDiscreteIOSettingsControlProvider
	{
		void ShowDiscreteIOSettingsControl(IConfigurablePrecisionIODevice device);
	}
}
