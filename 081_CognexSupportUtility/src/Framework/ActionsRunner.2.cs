/*
 * Runs a set of actions concurrently against one shared responder that writes into the given
 * directory. Each selected action runs on a thread-pool task, and its exceptions are logged
 * instead of being propagated. Disposing the runner disposes the responder, so it belongs after
 * the task returned by Execute completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading.Tasks;

namespace Cognex.SupportUtility.Framework
{
	internal class ActionsRunner : IDisposable
	{
		private readonly ConfigurationSettings _configurationSettings;
		private readonly ActionsResponder _responder;

		public ActionsRunner(DirectoryInfo directory, ActionParameters parameters, ConfigurationSettings configurationSettings)
		{
			_configurationSettings = configurationSettings;
			_responder = new ActionsResponder(directory, parameters);
		}

		public void Dispose()
		{
			_responder?.Dispose();
		}

		public Task Execute(IEnumerable<ActionToPerformBase> collection)
		{
      // With a configured category of Vidi, Vidi and All actions are kept and Iscve actions are
      // dropped; with a configured category of All, every action is kept.
      var actionsToRun = collection.Where(action => _configurationSettings.Category == Category.All || action.Category == Category.All || action.Category == _configurationSettings.Category);
      return Task.WhenAll(actionsToRun.Select(ExecuteActionOnBackgroundThread));
		}

		private Task ExecuteActionOnBackgroundThread(ActionToPerformBase action)
		{
      // Task.Run moves even a synchronous PerformAction body onto the pool, so the actions run in
      // parallel rather than one after another.
      return Task.Run(() => ExecuteDirectly(action));
		}

		private async Task ExecuteDirectly(ActionToPerformBase action)
		{
			try
			{
				_responder.Log(action, "Executing action");
				// Every action shares _responder, so its logging and file methods are called from
				// several threads at once.
				await action.PerformAction(_responder);
				_responder.Log(action, "Executed action without error");
			}
			catch (Exception e)
			{
				// Catching here keeps one failing action from faulting the WhenAll task that the
				// other actions share.
				_responder.LogException(action, "Exception while executing action", e);
			}
		}
	}
}
