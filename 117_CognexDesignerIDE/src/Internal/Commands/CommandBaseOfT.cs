namespace Cognex.Designer.IDE.Internal.Commands
{
    using Cognex.Designer.Core;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// base class for Generic command interface the implements the IComand and serialization
    /// </summary> 
    /// <typeparam name="TArg"> base class for TArg that must be serializable and must be set</typeparam>
    public abstract class CommandBase<TArg> : ICommand
    {
        /// <summary>
        /// Gets the command arguments
        /// </summary>
        public TArg Args { get { return this.arguments; } }

        /// <summary>
        /// Gets the command type
        /// </summary>

        public string CommandType
        {
            // Computed by the subclass on every read and never cached.
            get { return GetCommandType(); }
        }

        /// <summary>
        /// Gets the referenced component names involved by the command
        /// </summary>
        public string[] References { get { return this.references; } }

        /// <summary>
        /// Gets the command unique id(Hash computed from references, or from args when there are no references)
        /// </summary>
        public long Id { get { return this.id; } }

        // Holds the command referneces
        private TArg arguments;
        /// <summary>
        /// Stays 0 when there are no references and the arguments are null.
        /// </summary>
        private long id;
        private string[] references;

        // State recorder, record the state of some place before and after executing a command.
        internal StateRecorder StateRecorder { get { return stateRecorder; } }

        private StateRecorder stateRecorder;

        /// <summary>
        /// initialize the generic command
        /// </summary>

        protected CommandBase()
        {
            // Both component constructors chain here, so every command gets its own StateRecorder.
            this.stateRecorder = new StateRecorder();
        }

        /// <summary>
        /// initialize the generic command with component array references and generic argument
        /// </summary>
        /// <param name="components"></param>
        /// <param name="args"></param>
        protected CommandBase(Handle[] components, TArg args) : this()
        {
            // The components array and each element must be non-null. An empty array leaves no
            // references, so the id then comes from args.
            this.arguments = args;
            List<string> nameList = new List<string>();
            foreach (Handle component in components)
            {
                nameList.Add(component.Name);
            }
            // Names keep the input order. IsSameReferences compares by position, so reordering the
            // components changes equality.
            this.references = nameList.ToArray();
            UpdateIdAndReference();
        }

        /// <summary>
        /// Generate list of names from an enumerator
        /// </summary>
        /// <param name="handle"> a collection of handle</param>
        /// <returns> string array</returns>
        public static string[] GetList(System.Collections.Generic.IEnumerable<Handle> handle)
        {
            // An empty sequence gives an empty array.
            List<string> names = new List<string>();
            foreach (var item in handle)
            {
                names.Add(item.Name);
            }
            return names.ToArray();
        }

        /// <summary>
        ///  initialize the generic command with a Iapplication  component array references and generic argument
        /// </summary>
        /// <param name="components"></param>
        /// <param name="args"></param>
        protected CommandBase(IApplicationComponent[] components, TArg args) : this()
        {
            this.arguments = args;
            List<string> nameList = new List<string>();
            foreach (IApplicationComponent component in components)
            {
                nameList.Add(component.Handle.Name);
            }
            this.references = nameList.ToArray();
            UpdateIdAndReference();
        }

        /// <summary>
        /// Gets the commad type in string format
        /// </summary>
        /// <returns></returns>
        protected abstract string GetCommandType();

        /// <summary>
        /// Method to exuecte the command operation
        /// </summary>
        /// <returns></returns>
        protected abstract bool InternalExecute();

        /// <summary>
        /// Action to performed when undo a command operation
        /// </summary>
        protected abstract void InternalUndo();

       /// <summary>
       /// overriden method that implements Method to exuecte the command operation
       /// </summary>
       /// <returns></returns>
        public virtual bool Execute()
        {
            return InternalExecute();
        }


        /// <summary>
        /// overriden method that implements Action to performed when undo a command operation
        /// </summary>
        public virtual void Undo()
        {
            InternalUndo();
        }

        /// <summary>
        ///  for updating the Command Id and the references
        /// </summary>

        private void UpdateIdAndReference()
        {
            // References is set whenever this runs, because only the two component constructors
            // call it.
            if (this.References.Length == 0)
            {
                // no references: use the args hashcode
                if (this.arguments != null)
                {
                    this.id = arguments.GetHashCode();
                }
                return;
            }
            // The int hashes are summed into a long, so order does not matter: ["a","b"] and
            // ["b","a"] get the same id. Duplicate names count twice. Two hashes of 2,000,000,000
            // sum to 4,000,000,000 without overflowing.
            long hashCode = 0;
            foreach(var r in  this.References)
            {
                // add the References
                hashCode  += r.GetHashCode();
            }

            // The hashes are case-sensitive while IsSameReferences ignores case. Equal ids and
            // matching references therefore need not coincide.
            this.id = hashCode;
        }

        /// <summary>
        ///  verifies if both references and command match
        /// </summary>

        public static bool IsSameReferences(CommandBase<TArg> command, CommandBase<TArg> command2)
        {
            // compare the lengths first .
            if (command.References.Length != command2.References.Length)
            {
                // Different counts never match, whatever the names.
                return false;
            }
            // compare each callback name .
            for (int i = 0; i < command.References.Length; i++)
            {
                var name1 = command.References[i];
                var name2 = command2.References[i];
                // Names are compared position by position, ignoring case under the current
                // culture, so "Blob1" matches "blob1".
                if (string.Compare(name1, name2, true) != 0)
                {
                    return false;
                }
            }
            // otherwise both commands have matching callbacks 
            return true;
        }

    }
}
