/*
 * Holds an ordered list of actions, each paired with a display name and description for the view,
 * and enumerates them in the order they were added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cognex.SupportUtility.ViewModels;

namespace Cognex.SupportUtility.Framework
{
    internal class ActionsToExecuteCollectionViewModel : IEnumerable<ExecutableActionInfoViewModel>
    {
        private readonly List<ExecutableActionInfoViewModel> _actions;

        public ActionsToExecuteCollectionViewModel()
        {
            _actions = new List<ExecutableActionInfoViewModel>();
        }

        /// <summary>
        /// Each argument must be non-null, and a null throws ArgumentException rather than
        /// ArgumentNullException. Empty strings and the same action added twice are both accepted.
        /// </summary>
        public void Add(ActionToPerformBase action, string name, string description)
        {
            if (action == null)
                throw new ArgumentException(@"Action action cannot be null", nameof(action));
            if (name == null)
                throw new ArgumentException(@"Action name cannot be null", nameof(name));
            if (description == null)
                throw new ArgumentException(@"Action description cannot be null", nameof(description));

            _actions.Add(new ExecutableActionInfoViewModel()
            {
                Action = action,
                Name = name,
                Description = description
            });
        }

        public IEnumerator<ExecutableActionInfoViewModel> GetEnumerator()
        {
            return _actions.GetEnumerator();
        }

        /// <summary>
        /// The non-generic enumerator walks the same list as the generic one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)_actions).GetEnumerator();
        }
    }
}
