/*
 * Explorer tree node for an In-Sight multicam device that decides what opening the node does. The
 * constructor hands the shared services to the base node and keeps the status monitor, document
 * manager and I/O settings provider for its own use. When the node is activated, a device that
 * supports configurable precision I/O gets the discrete I/O settings control, provided a provider
 * was supplied; any other device has its editor opened through the document manager.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Explorer.Nodes
{
	using Cognex.Designer.Devices.Internal;
	using Cognex.Designer.IDE.Documents;
	using Cognex.Designer.Editor.Modes;
	using Cognex.Designer.Core.Internal;
	using Cognex.Designer.IDE.Internal;
	using Cognex.Designer.Devices.IDE.Internal.Windows;
	using Cognex.Designer.Devices.IO;

	using Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal;
	using Cognex.Designer.Devices.IO.IDE;

	internal class CommunicationDeviceNode : DeviceNode
	{
		private readonly DeviceStatusMonitor m_deviceStatusMonitor;
		private readonly IDocumentManager m_documentManager;
		private readonly IDiscreteIOSettingsControlProvider m_discreteIOSettingsControlProvider;

		public CommunicationDeviceNode(DeviceService deviceService, DeviceStatusMonitor deviceStatus, IDevEnvModeProvider modeProvider, IRegister register, IIconProviderFactory iconFactory, IDeviceConfigurationWindowProvider configWindowProvider, IDocumentManager documentManager, IDiscreteIOSettingsControlProvider discreteIOSettingsControlProvider)
			: base(deviceService, deviceStatus, modeProvider, register, iconFactory, configWindowProvider)
		{
			m_deviceStatusMonitor = deviceStatus;
			m_documentManager = documentManager;
			m_discreteIOSettingsControlProvider = discreteIOSettingsControlProvider;
		}

		public override void ExecuteDefaultAction()
		{
			// The provider may be null, and the null check guards that case. Without a provider,
			// or for a device lacking precision I/O, control falls back to opening the device's
			// editor with an empty second argument.
			if (m_deviceStatusMonitor.Device is IConfigurablePrecisionIODevice ioDevice && m_discreteIOSettingsControlProvider != null)
				m_discreteIOSettingsControlProvider.ShowDiscreteIOSettingsControl(ioDevice);
			else
				m_documentManager.OpenEditor(m_deviceStatusMonitor.Device, string.Empty);
		}
	}
}
