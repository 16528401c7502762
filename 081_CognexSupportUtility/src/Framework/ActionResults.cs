using System;
using System.Collections.Generic;

namespace Cognex.SupportUtility.Framework
{
    /// <summary>
    /// The outcome of one action: empty when it ran without error, else the action and its error messages.
    /// </summary>
    public class ActionResults
    {
        public static readonly ActionResults Empty = new ActionResults(null, new string[0]);

        private ActionResults(ActionInfo actionInfo, IReadOnlyList<string> errors)
        {
            ActionInfo = actionInfo;
            Errors = errors;
        }

        public ActionResults(ActionInfo actionInfo, string error)
            : this(actionInfo, new[] { error })
        {
        }

        public ActionResults(ActionInfo actionInfo, Exception exception)
            : this(actionInfo, new[] { exception.ToString() })
        {
        }

        public ActionInfo ActionInfo { get; }

        public IReadOnlyList<string> Errors { get; }

        public bool Error => Errors.Count > 0;
    }
}
