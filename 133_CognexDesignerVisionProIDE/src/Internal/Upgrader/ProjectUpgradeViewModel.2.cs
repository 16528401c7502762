/*
 * Holds the data shown by the project upgrade dialog: the version of the project being upgraded,
 * the version of the running application, and the upgraders supplied through composition imports.
 * Setting ProjectVersion raises a change notification by property name so bound views refresh,
 * while SystemVersion is fixed when the object is built. A private helper blocks until one of
 * several version tasks gives a value that satisfies a predicate, then cancels the shared token
 * source.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    /// <summary>
    /// View Model for the Project Upgrade Dialog
    /// </summary>
    [Export(typeof(ProjectUpgradeViewModel))]
    internal class ProjectUpgradeViewModel : NotifyObject
    {
        private string _projectVersion;
        private readonly string _systemVersion;
        private readonly IEnumerable<IProjectUpgrader> _Upgraders;

        /// <summary>
        /// Get the version of the project being upgraded
        /// </summary>
        public string ProjectVersion
        {
            get { return _projectVersion; }
            set 
            {
                _projectVersion = value;
                OnPropertyChanged("ProjectVersion");
            }
        }

        /// <summary>
        /// Get the version of the current application
        /// </summary>
        public string SystemVersion
        {
            get { return _systemVersion; }
        }

        [ImportingConstructor]
        public ProjectUpgradeViewModel(ISystemInformation systemInformation, [ImportMany] IEnumerable<IProjectUpgrader> upgraders)
        {
            _Upgraders = upgraders;
            // The version text is built once here, so SystemVersion never changes; the two parts
            // are separated by two spaces.
            _systemVersion = string.Format("JET: {0}  API: {1}", systemInformation.DisplayVersion, systemInformation.ApiVersion);
        }

        public IEnumerable<IProjectUpgrader> Upgraders
        {
            get { return _Upgraders; }
        }

        /// <summary>
        /// Removes each completed task from the passed collection and blocks the caller through
        /// Result; the collection must not start empty, since Task.WhenAny throws on an empty set,
        /// and null is returned when no finished task matches.
        /// </summary>
        private static Task<Version> WaitForFirstMatch(ICollection<Task<Version>> tasks, Func<Version, bool> predicate, CancellationTokenSource cancellation)
        {
            do
            {
                Task<Version> finished = Task.WhenAny(tasks).Result;
                // Removing the finished task keeps the next WhenAny from returning it again; with
                // tasks finishing A, B, C and only B matching, A and B are removed and C stays.
                tasks.Remove(finished);
                if (predicate(finished.Result))
                {
                    // Cancelling signals any remaining work that observes this token before the
                    // match is returned.
                    cancellation.Cancel();
                    return finished;
                }
            } while (tasks.Any());

            return null;
        }
    }
}
