/*
 * Application service that, on start, creates a database from the provider and registers it under
 * "RtDatabase"; on stop, it unregisters and disconnects it.
 */
#pragma warning disable

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.VisionPro.Interfaces;

namespace Cognex.Designer.VisionPro.Implementation
{
	[Layer(ApplicationLayer.Implementation)]
	public class RuntimeDatabaseService : ApplicationService, IRuntimeDatabaseService, IApplicationService, IApplicationComponent
	{
		public RuntimeDatabaseService(IRegister register, IRuntimeDatabaseProvider runtimeDatabaseProvider)
		{
			_runtimeDatabaseProvider = runtimeDatabaseProvider;
			_register = register;
		}

		public IDatabase Database { get; private set; }

		protected override string GetServiceName()
		{
			return "VisionPro.RuntimDBService";
		}

		protected override void OnStart()
		{
			Database = _runtimeDatabaseProvider.CreateDatabase();
			// A different database object already registered under the name is removed and
			// disconnected first, leaving the new one as the only registered instance.
			if (_register.Exists("RtDatabase") && (object)_register.GetComponent("RtDatabase") != Database)
			{
				var previousDatabase = _register.GetComponent("RtDatabase") as IDatabase;
				_register.RemoveComponent("RtDatabase");
				previousDatabase?.Disconnect();
			}
			_register.RegisterComponent((IApplicationComponent)Database, "RtDatabase");
		}

		protected override void OnStop()
		{
			if (_register.Exists("RtDatabase"))
			{
				_register.RemoveComponent("RtDatabase");
			}
			// OnStop expects a prior OnStart, since Database is dereferenced here without a null
			// check.
			Database.Disconnect();
			Database = null;
		}

		private readonly IRegister _register;

		private readonly IRuntimeDatabaseProvider _runtimeDatabaseProvider;
	}
}
