/*
 * Gives an upgrade dialog the project version, a formatted system version string and the imported
 * upgraders to bind to. The project version can be set later and raises a change notification. A
 * private helper races version-producing tasks and stops at the first result that passes a
 * predicate.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Localization;
using Cognex.Designer.VisionPro.Implementation;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
	[Export(typeof(ProjectUpgradeViewModel))]
	internal class ProjectUpgradeViewModel : NotifyObject
	{
		private string _projectVersion;

		private readonly string _systemVersion;

		private readonly IEnumerable<IProjectUpgrader> _upgraders;

		public string ProjectVersion
		{
			get
			{
				return _projectVersion;
			}
			set
			{
				_projectVersion = value;
				OnPropertyChanged("");
			}
		}

		public string SystemVersion => _systemVersion;

		public IEnumerable<IProjectUpgrader> Upgraders => _upgraders;

		[ImportingConstructor]
		public ProjectUpgradeViewModel(ISystemInformation systemInformation, [ImportMany] IEnumerable<IProjectUpgrader> upgraders)
		{
			_upgraders = upgraders;
			_systemVersion = string.Format(Resource.SystemInfoVersion, systemInformation.DisplayVersion, systemInformation.ApiVersion);
		}

		/// <summary>
		/// Takes tasks in completion order and cancels the source at the first result that matches,
		/// returning that task, or null if none match. It mutates the caller's collection. The
		/// collection must be non-empty, because the body runs before the check and Task.WhenAny
		/// rejects an empty set.
		/// </summary>
		private static Task<Version> WaitForFirstMatch(ICollection<Task<Version>> tasks, Func<Version, bool> predicate, CancellationTokenSource cancellation)
		{
			do
			{
				Task<Version> finished = Task.WhenAny(tasks).Result;
				// Removing the finished task means the next WhenAny waits only on pending tasks.
				// Without it, the same completed task would come back forever.
				tasks.Remove(finished);
				if (predicate(finished.Result))
				{
					cancellation.Cancel();
					return finished;
				}
			}
			while (tasks.Any());
			return null;
		}
	}
}
