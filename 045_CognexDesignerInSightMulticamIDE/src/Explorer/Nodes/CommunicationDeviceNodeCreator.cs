/*
 * MEF-exported factory that the explorer uses to build nodes for devices it recognises.
 * CanCreateNode accepts a status monitor only when its UID equals the multicam camera UID held in
 * resources. CreateNode then builds a CommunicationDeviceNode from that monitor plus the services
 * injected into the constructor. Those services are captured once and shared by every node this
 * creator makes. CreateNode performs no check of its own, so callers are expected to call
 * CanCreateNode first.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Explorer.Nodes
{
	using System.Composition;

	using Cognex.Designer.Devices.Internal;
	using Cognex.Designer.IDE.Documents;
	using Cognex.Designer.Editor.Modes;
	using Cognex.Designer.Core.Internal;
	using Cognex.Designer.IDE.Internal;
	using Cognex.Designer.Devices.IDE.Internal.Windows;
	using Cognex.Designer.Devices.IO.IDE;

	using Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal;
	using Cognex.Designer.InSight.Multicam.IDE.Utility.Strings;
	using Resources = Cognex.Designer.InSight.Multicam.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

	/// <summary>
	/// The export lets the composition container discover this class as one of the available
	/// IDeviceNodeCreator implementations.
	/// </summary>
	[Export(typeof(IDeviceNodeCreator))]
	internal class CommunicationDeviceNodeCreator : IDeviceNodeCreator
	{
		private readonly DeviceService m_deviceService;
		private readonly IDevEnvModeProvider m_modeProvider;
		private readonly IRegister m_register;
		private readonly IIconProviderFactory m_iconProviderFactory;
		private readonly IDeviceConfigurationWindowProvider m_configWindowProvider;
		private readonly IDocumentManager m_documentManager;
		private readonly IDiscreteIOSettingsControlProvider m_discreteIOSettingsControlProvider;

		/// <summary>
		/// The container supplies all seven services here. Any of them is stored as given,
		/// including the I/O settings provider, which the node tolerates being null.
		/// </summary>
		[ImportingConstructor]
		public CommunicationDeviceNodeCreator(DeviceService deviceService, IDevEnvModeProvider modeProvider, IRegister register, IIconProviderFactory iconProviderFactory, IDeviceConfigurationWindowProvider configWindowProvider, IDocumentManager documentManager, IDiscreteIOSettingsControlProvider discreteIOSettingsControlProvider)
		{
			m_deviceService = deviceService;
			m_modeProvider = modeProvider;
			m_register = register;
			m_iconProviderFactory = iconProviderFactory;
			m_configWindowProvider = configWindowProvider;
			m_documentManager = documentManager;
			m_discreteIOSettingsControlProvider = discreteIOSettingsControlProvider;
		}

		public bool CanCreateNode(DeviceStatusMonitor deviceStatusMonitor)
		{
			// String equality here is ordinal and case-sensitive, so the UID must match the
			// resource value exactly.
			return deviceStatusMonitor.UID == Resources.InSightMulticamCameraUID;
		}

		public DeviceNode CreateNode(DeviceStatusMonitor deviceStatusMonitor)
		{
			// Only the status monitor differs between nodes; every other argument is the same
			// instance for all nodes from this creator.
			return new CommunicationDeviceNode(m_deviceService, deviceStatusMonitor, m_modeProvider, m_register, m_iconProviderFactory, m_configWindowProvider, m_documentManager, m_discreteIOSettingsControlProvider);
		}
	}
}
