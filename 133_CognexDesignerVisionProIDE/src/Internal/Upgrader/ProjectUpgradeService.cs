/*
 * Runs the imported project upgraders for one phase, before or after project load, and blocks
 * until they finish. The constructor checks once, over the injected array, whether any upgrader
 * needs each phase, and the two Has properties expose that. Each Run method starts every matching
 * upgrader's async call before it waits, so these upgraders run at the same time.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Threading.Tasks;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
	[Shared]
	[Export(typeof(IProjectUpgradeService))]
	internal class ProjectUpgradeService : IProjectUpgradeService
	{
		private readonly IProjectUpgrader[] _upgraders;

		private readonly bool _hasPostLoadUpgraders;

		private readonly bool _hasPreLoadUpgraders;

		public bool HasPostLoadUpgraders => _hasPostLoadUpgraders;

		public bool HasPreLoadUpgraders => _hasPreLoadUpgraders;

		[ImportingConstructor]
		public ProjectUpgradeService([ImportMany] IProjectUpgrader[] upgraders)
		{
			_upgraders = upgraders;
			_hasPostLoadUpgraders = upgraders.Any((IProjectUpgrader u) => u.RequiresPostLoadUpgrade);
			_hasPreLoadUpgraders = upgraders.Any((IProjectUpgrader u) => u.RequiresPreLoadUpgrade);
		}

		public void RunPostLoadUpgraders()
		{
			List<Task<ProjectUpgradeResult>> list = new List<Task<ProjectUpgradeResult>>();
			foreach (IProjectUpgrader item in _upgraders.Where((IProjectUpgrader u) => u.RequiresPostLoadUpgrade))
			{
				Task<ProjectUpgradeResult> item2 = item.PostLoadUpgradeAsync(null);
				list.Add(item2);
			}
			Task[] tasks = list.ToArray();
			// Blocks the caller until every started upgrade finishes. If any task faults, WaitAll
			// throws an AggregateException. The returned results are discarded, and an empty list
			// returns at once.
			Task.WaitAll(tasks);
		}

		public void RunPreLoadUpgraders()
		{
			List<Task<ProjectUpgradeResult>> list = new List<Task<ProjectUpgradeResult>>();
			foreach (IProjectUpgrader item2 in _upgraders.Where((IProjectUpgrader u) => u.RequiresPreLoadUpgrade))
			{
				Task<ProjectUpgradeResult> item = item2.PreLoadUpgradeAsync(null);
				list.Add(item);
			}
			Task[] tasks = list.ToArray();
			Task.WaitAll(tasks);
		}
	}
}
