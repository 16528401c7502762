namespace Cognex.Designer.Scripting.Internal
{
    using System;

    /// <summary>
    /// Event args for the OnScriptsModified method. Indicates that a script has been attached or detached
    /// from an existing execution environment.
    /// </summary>
    public class ScriptReferenceModifiedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ScriptReferenceModifiedEventArgs class. This class provides notification
        /// that a script has beeen attached or detached from an execution environment.
        /// </summary>
        /// <param name="scriptId"> The ID of the script. </param>
        /// <param name="modificationType"> The type of modification being applied to the script. </param>
        public ScriptReferenceModifiedEventArgs(string scriptId, ActionType modificationType)
        {
            this.Action = modificationType;
            this.ScriptID = scriptId;
        }

        /// <summary>
        /// Gets a value indicating whether the ScriptId has been attached or detached from an execution environment.
        /// </summary>
        public ActionType Action { get; private set; }

        /// <summary>
        /// Gets the ScriptId that has been modified.
        /// </summary>
        public string ScriptID { get; }

        /// <summary>
        /// Indicates whether a script has been attached or detached.
        /// </summary>
        public enum ActionType
        {
            /// <summary>
            /// The script was attached to an execution environment.
            /// </summary>
            Attach,

            /// <summary>
            /// The script was detached from an execution environment.
            /// </summary>
            Detach
        }
    }
}
