using System;

#if false // a repeat of Cognex.Designer.OpcUa.AssemblyReference, built from 133_CognexDesignerVisionProIDE/src/Exports/AssemblyReferences.cs
namespace Cognex.Designer.OpcUa
{
	public abstract class AssemblyReference
	{
		/// <summary>
		/// This is the assembly that contains this type, fixed once by the static constructor.
		/// </summary>
		public static readonly global::System.Reflection.Assembly Get;

		static AssemblyReference()
		{
			Get = global::System.Reflection.Assembly.GetExecutingAssembly();
		}
	}
}
#endif
namespace Cognex.Designer.OpcUa
{
	[Cognex.Designer.Core.Parameter(typeof(global::Cognex.Designer.OpcUa.Properties.Resources), 1f, "EndpointPort", "EndpointPort", typeof(int), 4840, "int", new object[] { 0, 65535 })]
	[Cognex.Designer.Core.Parameter(typeof(global::Cognex.Designer.OpcUa.Properties.Resources), 2f, "PreferredIpAddress", "IpAddress", typeof(string), "", "network", new object[0] { })]
	[Cognex.Designer.Core.Parameter(typeof(global::Cognex.Designer.OpcUa.Properties.Resources), 0f, "Port", "Port", typeof(int), 62540, "int", new object[] { 0, 65535 })]
	[Cognex.Designer.Core.DisplayName(typeof(global::Cognex.Designer.OpcUa.Properties.Resources), "OpcUaServer")]
	[Cognex.Designer.Core.Category("OPC UA")]
	[Cognex.Designer.Core.TypeName("OpcUaServerDevice")]
	public partial class OpcUaServerDevice : global::Cognex.Designer.Devices.ScriptableDevice, global::Cognex.Designer.Devices.IDeviceDescription, global::Cognex.Designer.Core.IInternalObjectAccess
	{
		private readonly global::Opc.Ua.Configuration.ApplicationInstance applicationInstance;

		private readonly global::Cognex.Designer.Core.IGeneralProjectSettings projectSettings;

		private readonly global::Cognex.Diagnostics.Logging.ILogger logger;

		private readonly global::Cognex.Designer.OpcUa.Internal.Reference.ReferenceServer server;

		// The parameter attributes on the class give 4840 as the default and 0–65535 as the range.
		// Port likewise defaults to 62540.
		private int endpointPort;

		private int port;

		private string preferredIpAddress;

		public string Description
		{
			get
			{
				global::System.Text.StringBuilder stringBuilder = new global::System.Text.StringBuilder();
				stringBuilder.AppendLine(global::lP9AXeU7jm0bxdvgSm.StringTable.OdPH6Fe4Kh(0) + base.Name);
				// Base addresses come first, then alternates, each on its own line behind the same
				// prefix. For example, two base addresses and one alternate give three lines.
				global::System.Collections.Generic.IEnumerable<string> values = global::System.Linq.Enumerable.Concat<string>(applicationInstance.ApplicationConfiguration.ServerConfiguration.BaseAddresses, applicationInstance.ApplicationConfiguration.ServerConfiguration.AlternateBaseAddresses);
				string value = global::System.Environment.NewLine + global::lP9AXeU7jm0bxdvgSm.StringTable.OdPH6Fe4Kh(16);
				stringBuilder.Append(global::lP9AXeU7jm0bxdvgSm.StringTable.OdPH6Fe4Kh(32) + value + string.Join(value, values));
				return stringBuilder.ToString();
			}
		}

		[Cognex.Designer.Core.Saved]
		public int EndpointPort
		{
			get
			{
				return endpointPort;
			}
			set
			{
				endpointPort = value;
			}
		}

		[Cognex.Designer.Core.Saved]
		public int Port
		{
			get
			{
				return port;
			}
			set
			{
				port = value;
			}
		}

		[Cognex.Designer.Core.Saved]
		public string PreferredIpAddress
		{
			get
			{
				return preferredIpAddress;
			}
			set
			{
				preferredIpAddress = value;
			}
		}

		public override bool CanReconnect()
		{
			return true;
		}

		public object GetInternalObject()
		{
			return server;
		}

		protected override string GetUID()
		{
			return global::lP9AXeU7jm0bxdvgSm.StringTable.OdPH6Fe4Kh(56);
		}

		protected override bool InternalCheck()
		{
			return InternalIsConnected();
		}

		protected override void InternalConnect()
		{
			LoadConfiguration();
			try
			{
				// GetAwaiter().GetResult() rethrows the original exception rather than an
				// AggregateException. That lets the ServiceResultException catch below see
				// certificate failures. A false result throws a plain Exception, which that catch
				// does not handle, so it skips recreation.
				global::System.Runtime.CompilerServices.TaskAwaiter<bool> awaiter = applicationInstance.CheckApplicationInstanceCertificates(false, 120, default(global::System.Threading.CancellationToken)).GetAwaiter();
				if (!awaiter.GetResult())
				{
					throw new global::System.Exception(global::lP9AXeU7jm0bxdvgSm.StringTable.OdPH6Fe4Kh(104));
				}
			}
			catch (global::Opc.Ua.ServiceResultException)
			{
				global::System.Exception innerException;
				// Recreation runs only for ServiceResultException. If it fails too, its exception
				// becomes the inner exception, so the cause is kept.
				if (!TryRecreateCertificate(applicationInstance, out innerException))
				{
					throw new global::System.Exception(global::lP9AXeU7jm0bxdvgSm.StringTable.OdPH6Fe4Kh(190) + global::System.Environment.NewLine + global::lP9AXeU7jm0bxdvgSm.StringTable.OdPH6Fe4Kh(478), innerException);
				}
				string expirationDateString = applicationInstance.ApplicationConfiguration.SecurityConfiguration.ApplicationCertificate.Certificate.GetExpirationDateString();
				logger.Info(global::lP9AXeU7jm0bxdvgSm.StringTable.OdPH6Fe4Kh(706) + expirationDateString);
			}
			// This blocks until the server has started. A start failure propagates and leaves the
			// device unconnected.
			applicationInstance.Start(server).Wait();
			logger.Info(global::lP9AXeU7jm0bxdvgSm.StringTable.OdPH6Fe4Kh(934) + base.Handle?.Name + global::lP9AXeU7jm0bxdvgSm.StringTable.OdPH6Fe4Kh(982) + global::System.Linq.Enumerable.FirstOrDefault<string>(applicationInstance.ApplicationConfiguration.ServerConfiguration.BaseAddresses) + global::lP9AXeU7jm0bxdvgSm.StringTable.OdPH6Fe4Kh(1006));
			// The base connect runs only after the server is running, so the device is never
			// reported connected with no server.
			base.InternalConnect();
		}

		protected override void InternalDisconnect()
		{
			applicationInstance.Stop();
			base.InternalDisconnect();
		}

		protected override bool InternalIsConnected()
		{
			try
			{
				// CurrentInstance can throw when the server is not started. Any exception counts
				// as disconnected.
				return server.CurrentInstance.IsRunning;
			}
			catch (global::System.Exception)
			{
				return false;
			}
		}

		private bool TryRecreateCertificate(global::Opc.Ua.Configuration.ApplicationInstance instance, out global::System.Exception error)
		{
			try
			{
				error = null;
				// The order matters. Stored certificates are removed and the configured
				// certificate is cleared, then the configuration is reloaded. Only then can the
				// check create a fresh certificate.
				global::CertificateTrustCleanup.CertificateCleanup.RemoveCertificatesAsync(instance.ApplicationConfiguration).Wait();
				instance.ApplicationConfiguration.SecurityConfiguration.ApplicationCertificate = null;
				LoadConfiguration();
				global::System.Threading.Tasks.Task<bool> task = applicationInstance.CheckApplicationInstanceCertificates(false, 120, default(global::System.Threading.CancellationToken));
				task.Wait();
				// Wait() wraps failures in an AggregateException, so the error returned here is
				// that wrapper.
				return task.Result;
			}
			catch (global::System.Exception ex)
			{
				error = ex;
				return false;
			}
		}
	}
}
namespace Cognex.Designer.OpcUa.Properties
{
	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				// The manager is created on first use and reused afterwards.
				if (resourceMan == null)
				{
					resourceMan = new global::System.Resources.ResourceManager("Cognex.Designer.OpcUa.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				// When this is null, the lookups use the current UI culture.
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string EndpointPort => ResourceManager.GetString(global::lP9AXeU7jm0bxdvgSm.StringTable.OdPH6Fe4Kh(1376), resourceCulture);

		internal static string ExposeAllTags => (string)ResourceManager.GetString(global::lP9AXeU7jm0bxdvgSm.StringTable.OdPH6Fe4Kh(1404), resourceCulture);

		internal static string IpAddress => ResourceManager.GetString(global::lP9AXeU7jm0bxdvgSm.StringTable.OdPH6Fe4Kh(1434), resourceCulture);

		internal static string OpcUaServer => ResourceManager.GetString(global::lP9AXeU7jm0bxdvgSm.StringTable.OdPH6Fe4Kh(1456), resourceCulture);

		internal static string Port => ResourceManager.GetString(global::lP9AXeU7jm0bxdvgSm.StringTable.OdPH6Fe4Kh(1482), resourceCulture);
	}
}
namespace Registration
{
	internal class DriverInitializer : global::Cognex.Designer.Core.IInitialization
	{
		public bool Initialize()
		{
			// The server starts only on an explicit connect and stops only on a manual disconnect.
			global::Cognex.Designer.Devices.DriverAssociations.AddDriverAssociation(global::lP9AXeU7jm0bxdvgSm.StringTable.OdPH6Fe4Kh(1494), global::lP9AXeU7jm0bxdvgSm.StringTable.OdPH6Fe4Kh(1540), global::lP9AXeU7jm0bxdvgSm.StringTable.OdPH6Fe4Kh(1570), typeof(global::Cognex.Designer.OpcUa.OpcUaServerDevice), new global::Cognex.Designer.Devices.DriverConnectionOptions(global::Cognex.Designer.Devices.DriverConnectionOptions.ConnectOptions.Explicit, global::Cognex.Designer.Devices.DriverConnectionOptions.DisconnectOptions.Manual));
			global::Cognex.Designer.Core.Tags.Internal.Extensions.TagExtender.RegisterExtensionProperty(new global::Cognex.Designer.OpcUa.Internal.OpcUaServerTagExtension());
			return true;
		}
	}
}
namespace Cognex.Designer.OpcUa.Internal
{
	public class OpcUaServerTagExtension : global::Cognex.Designer.Core.Tags.Internal.Extensions.TagExtension
	{
		public OpcUaServerTagExtension() : base("OpcUaServer") { }

		public static readonly global::Cognex.Designer.Core.Tags.Internal.Extensions.TagExtensionField BlacklistTagField;

		public override bool AppliesTo(global::Cognex.Designer.Core.Tags.Internal.IMemoryTag tagState)
		{
			global::Opc.Ua.NodeId nodeId;
			// Tags whose data type has no OPC UA mapping do not get this extension.
			return global::NodeSupport.VariableNodeFactory.TryGetDataTypeId(tagState.DataType, out nodeId);
		}

		static OpcUaServerTagExtension()
		{
			// This is a per-tag boolean that defaults to false, so a tag is unflagged until set.
			global::Cognex.Designer.Core.Tags.Internal.Extensions.TagExtensionField tagExtensionField = new global::Cognex.Designer.Core.Tags.Internal.Extensions.TagExtensionField();
			tagExtensionField.Name = global::lP9AXeU7jm0bxdvgSm.StringTable.OdPH6Fe4Kh(1602);
			tagExtensionField.Category = (global::Cognex.Designer.Core.CategoryInfo)global::lP9AXeU7jm0bxdvgSm.StringTable.OdPH6Fe4Kh(1638);
			tagExtensionField.DataType = typeof(bool);
			tagExtensionField.DefaultValue = false;
			BlacklistTagField = tagExtensionField;
		}
	}
}
namespace NodeSupport
{
	internal abstract class VariableNodeFactory
	{
		internal static global::Opc.Ua.BaseDataVariableState CreateVariable(global::Opc.Ua.NodeState parent, string name, string displayName, global::Opc.Ua.NodeId dataType, int valueRank, ushort namespaceIndex)
		{
			global::Opc.Ua.BaseDataVariableState baseDataVariableState = new global::Opc.Ua.BaseDataVariableState(parent);
			// The name is the string identifier of the NodeId, so names must be unique within the
			// namespace index.
			baseDataVariableState.NodeId = new global::Opc.Ua.NodeId(name, namespaceIndex);
			baseDataVariableState.BrowseName = new global::Opc.Ua.QualifiedName(name, namespaceIndex);
			baseDataVariableState.DisplayName = new global::Opc.Ua.LocalizedText(global::lP9AXeU7jm0bxdvgSm.StringTable.OdPH6Fe4Kh(1654), displayName);
			baseDataVariableState.SymbolicName = displayName;
			// Of the node attributes, clients may change only DisplayName and Description.
			baseDataVariableState.WriteMask = global::Opc.Ua.AttributeWriteMask.DisplayName | global::Opc.Ua.AttributeWriteMask.Description;
			baseDataVariableState.UserWriteMask = global::Opc.Ua.AttributeWriteMask.DisplayName | global::Opc.Ua.AttributeWriteMask.Description;
			baseDataVariableState.StatusCode = global::Opc.Ua.StatusCodes.Good;
			baseDataVariableState.Timestamp = DateTime.UtcNow;
			baseDataVariableState.ReferenceTypeId = global::Opc.Ua.ReferenceTypeIds.Organizes;
			baseDataVariableState.TypeDefinitionId = global::Opc.Ua.VariableTypeIds.BaseDataVariableType;
			baseDataVariableState.DataType = dataType;
			baseDataVariableState.ValueRank = valueRank;
			// 3 is CurrentRead (1) | CurrentWrite (2), so clients may read and write the value but
			// not its history.
			byte accessLevel = 3;
			baseDataVariableState.AccessLevel = accessLevel;
			baseDataVariableState.UserAccessLevel = 3;
			baseDataVariableState.Historizing = false;
			baseDataVariableState.Value = null;
			// A length of 0 in ArrayDimensions means the length of that dimension is not fixed.
			// Ranks other than 1 and 2 leave ArrayDimensions unset.
			if (valueRank == 1)
			{
				baseDataVariableState.ArrayDimensions = new global::Opc.Ua.ReadOnlyList<uint>(new global::System.Collections.Generic.List<uint> { 0u });
			}
			else if (valueRank == 2)
			{
				baseDataVariableState.ArrayDimensions = new global::Opc.Ua.ReadOnlyList<uint>(new global::System.Collections.Generic.List<uint> { 0u, 0u });
			}
			// A null parent is allowed; the variable is then returned unattached.
			if (parent != null)
			{
				parent.AddChild(baseDataVariableState);
			}
			return baseDataVariableState;
		}

		/// <summary>
		/// A null type and void both map to NodeId.Null and succeed. Types the stack does not map
		/// return false.
		/// </summary>
		internal static bool TryGetDataTypeId(global::System.Type type, out global::Opc.Ua.NodeId dataTypeId)
		{
			if (type != null)
			{
				if (type == typeof(void))
				{
					dataTypeId = global::Opc.Ua.NodeId.Null;
					return true;
				}
				dataTypeId = global::Opc.Ua.DataTypes.GetDataTypeId(type);
				if (dataTypeId != null)
				{
					// GetDataTypeId can return NodeId.Null for a type without a mapping, and that
					// counts as failure.
					return dataTypeId != global::Opc.Ua.NodeId.Null;
				}
				return false;
			}
			dataTypeId = global::Opc.Ua.NodeId.Null;
			return true;
		}
	}
}
