namespace Cognex.Explorer.Internal
{
    using Cognex.Explorer.Common;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;

    /// <summary>
    /// Class handling commad line invocation of UserActions
    /// </summary>
    internal class CommandLineInvoker
    {
        /// <summary>
        /// The command line arguments passed to the application
        /// </summary>
        private readonly string[] commandLineArguments;

        /// <summary>
        /// Target management instance providing access to the current targets
        /// </summary>
        private readonly ITargetManagement targetManagement;

        /// <summary>
        /// Action Host to invoke Commands at
        /// </summary>
        private readonly AppActionHost appActionHost;

        /// <summary>
        /// Pending User Actions to invoke
        /// </summary>
        private UserAction userActionToInvoke;

        /// <summary>
        /// Value indicating whether the pending User Action was already executed
        /// </summary>
        private bool attemptedToExecuteUserActionOnce;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandLineInvoker"/> module.
        /// </summary>
        /// <param name="commandLine">Raw Command Line Arguments</param>
        /// <param name="targets">Target Management Service</param>
        /// <param name="actionHost">App Action Host Service</param>
        public CommandLineInvoker(string[] commandLine, ITargetManagement targets, AppActionHost actionHost)
        {
            this.commandLineArguments = commandLine;
            this.targetManagement = targets;
            this.appActionHost = actionHost;
        }

        /// <summary>
        /// Gets a value indicating whether this instance has command to invoke.
        /// </summary>
        /// <value>
        /// <see langword="true" /> if this instance has command to invoke; otherwise, <see langword="false" />.
        /// </value>
        public bool HasCommandToInvoke
        {
            get { return this.userActionToInvoke != null; }
        }

        /// <summary>
        /// Executes the pending UserAction once all of its targets are available.
        /// </summary>
        public void TryExecute()
        {
            // if we already executed, give up
            if (this.attemptedToExecuteUserActionOnce)
            {
                return;
            }

            // Only all-or-nothing matters: any single target name missing from the current targets
            // aborts this attempt, and the next collection change retries from the start.
            string[] targetNames = this.userActionToInvoke.TargetNames;
            for (int i = 0; i < targetNames.Length; i++)
            {
                string targetToUse = targetNames[i];
                // Matching is by exact, case-sensitive display name, so names from the command
                // line must equal the target display names character for character.
                if (targetManagement.CurrentTargets.All(t => t.DisplayName != targetToUse))
                {
                    // a required target is not available yet
                    return;
                }
            }

            // The flag is set and the handler detached before executing, so a collection change
            // raised while the action runs cannot start it a second time.
            this.StopWaitingForTargets();
            this.appActionHost.Execute(this.userActionToInvoke);
        }

        /// <summary>
        /// Parses the command line.
        /// </summary>
        /// <returns>New UserAction or null</returns>
        private UserAction ParseCommandLine()
        {
            // parse the command line arguments
            Dictionary<string, string> args = this.ParseArguments(this.commandLineArguments);

            // we need to have both the targets and the action to invoke
            if (!args.ContainsKey("targets") || !args.ContainsKey("action") || args["targets"] == null)
            {
                return null;
            }

            // construct the user action to be executed later
            var userAction = new UserAction();
            userAction.ActionName = args["action"];
            userAction.Arguments = args;
            // Names are split on commas without trimming, so "a, b" asks for a target named " b"
            // with a leading space.
            userAction.TargetNames = args["targets"].Split(',');

            // remove reserved arguments from the regular arguments dictionary
            userAction.Arguments.Remove("action");
            // Arguments is the same dictionary as args, so these removals leave only the
            // non-reserved parameters for the action.
            userAction.Arguments.Remove("targets");

            // done building user action
            return userAction;
        }

        /// <summary>
        /// Parses the arguments.
        /// </summary>
        /// <param name="args">The args.</param>
        /// <returns>Dictionary with paresed arguments</returns>
        private Dictionary<string, string> ParseArguments(string[] args)
        {
            // parse "param1=param2 param3 param4=param5" into ["param1", "param2"], ["param3"], ["param4", "param5"]
            // parse "/param1=param2 /param3 /param4=param5" into ["param1", "param2"], ["param3"], ["param4", "param5"]
            // parse "-param1=param2 -param3 -param4=param5" into ["param1", "param2"], ["param3"], ["param4", "param5"]

            var parsedArguments = new Dictionary<string, string>();

            foreach (var arg in args)
            {
                try
                {
                    var name = arg;
                    string value = null;

                    int i = arg.IndexOf('=');
                    // A leading '=' (i == 0) is not treated as a separator, so the whole argument
                    // becomes the name with a null value.
                    if (i > 0)
                    {
                        name = arg.Substring(0, i);
                        // Only the first '=' splits, so "a=b=c" yields name "a" and value "b=c";
                        // "a=" yields an empty value, while "a" alone yields null.
                        value = arg.Substring(i + 1, arg.Length - i - 1);
                    }

                    // Prefix characters are stripped only after splitting, so "/x=1" and "-x=1"
                    // both produce key "x" and leave the value untouched.
                    name = name.Trim().TrimStart('/', '-');
                    // A repeated name makes Add throw, which the catch swallows, so the first
                    // occurrence wins and later duplicates are dropped.
                    parsedArguments.Add(name, value);
                }
                catch (Exception)
                {
                    // bazinga! Zero. Nada. Zilch. Move along, people, there's nothing to see. Except if you're a developer
                    // trying to debug this parser, then lock in with some Duran Duran, a few sodas and go at it ;)
                }
            }

            return parsedArguments;
        }

        /// <summary>
        /// Tries the execute.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        private void TryExecute(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.TryExecute();
        }

        /// <summary>
        /// Marks the pending User Action as executed and stops observing the current targets.
        /// </summary>
        private void StopWaitingForTargets()
        {
            this.attemptedToExecuteUserActionOnce = true;
            // Removing a handler that was never attached is a no-op, so this is harmless when the
            // action runs on the first check.
            ((INotifyCollectionChanged)this.targetManagement.CurrentTargets).CollectionChanged -= new NotifyCollectionChangedEventHandler(this.TryExecute);
        }
    }
}
