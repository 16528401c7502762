/*
 * Runs a set of actions in parallel against one shared responder that writes to the given
 * directory. Execute keeps the actions whose category fits the configured one and starts each on a
 * thread-pool task. It returns a task that completes with all results. Exceptions are logged and
 * returned as results, so they do not fault the combined task.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Cognex.SupportUtility.Framework
{
    internal class ActionsRunner : IDisposable
    {
        private readonly ConfigurationSettings _configurationSettings;

        private readonly ActionsResponder _responder;

        public ActionsRunner(DirectoryInfo directory, ActionParameters parameters,
            ConfigurationSettings configurationSettings)
        {
            _configurationSettings = configurationSettings;
            _responder = new ActionsResponder(directory, parameters);
        }

        /// <summary>
        /// Disposing closes the responder's log, which every action writes to, so it belongs after
        /// the Execute task has completed.
        /// </summary>
        public void Dispose()
        {
            _responder?.Dispose();
        }

        public Task<ActionResults[]> Execute(IEnumerable<ActionToPerformBase> collection)
        {
            // An action runs when the configured category is None, when its own category is None,
            // or when the two match. With Iscve configured, Iscve and None actions run and Default
            // ones do not.
            var filteredCollection = collection.Where(action =>
            {
                var category = action.ActionInfo.Category;
                return _configurationSettings.Category == Category.None || Category.None == category ||
                       category == _configurationSettings.Category;
            });

            // Where and Select are lazy, and the tasks only start when Task.WhenAll enumerates the
            // sequence.
            var enumerable = filteredCollection.Select(ExecuteActionOnBackgroundThread);

            return Task.WhenAll(enumerable);
        }

        private Task<ActionResults> ExecuteActionOnBackgroundThread(ActionToPerformBase action)
        {
            return Task.Run(() => ExecuteDirectly(action));
        }

        private async Task<ActionResults> ExecuteDirectly(ActionToPerformBase action)
        {
            try
            {
                _responder.Log(action, "Executing action");
                var results = await action.PerformAction(_responder);
                // Each error is logged on its own line, and the results are returned either way.
                if (results.Error)
                {
                    foreach (var error in results.Errors)
                    {
                        _responder.Log(action, error);
                    }
                }
                else
                {
                    _responder.Log(action, "Executed action without error");
                }

                return results;
            }
            catch (Exception e)
            {
                _responder.LogException(action, "Exception while executing action", e);
                return new ActionResults(action.ActionInfo, e);
            }
        }
    }
}
