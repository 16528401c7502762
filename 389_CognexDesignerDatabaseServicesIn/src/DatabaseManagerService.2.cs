/*
 * Ties each child database's connection to the service's lifecycle, as a container of project
 * components. On start, every child database is connected after the base startup runs. On stop,
 * each one is disconnected after the base stop runs. A database removed as a child is disconnected
 * before the base removal.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Database.Services.Internal
{
	[TypeName("DatabaseManagerService")]
	[AutoImport(ConflictResolution.Rename)]
	[Layer(ApplicationLayer.Framework, -500000.0)]
	public class DatabaseManagerService : ProjectComponentContainerService
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override string GetServiceName()
		{
			return (string)Localization.ResourceTable.MrUsaoVh8k(612);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnRemoveChild(IProjectComponent component)
		{
			// Children that are not databases pass straight to the base removal without a
			// disconnect.
			IDatabase database = component as IDatabase;
			if (database != null)
			{
				database.Disconnect();
			}
			base.OnRemoveChild(component);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnStart()
		{
			base.OnStart();
			foreach (IDatabase database in base.ChildComponents.OfType<IDatabase>())
			{
				database.Connect();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnStop()
		{
			base.OnStop();
			foreach (IDatabase database in base.ChildComponents.OfType<IDatabase>())
			{
				database.Disconnect();
			}
		}
	}
}
