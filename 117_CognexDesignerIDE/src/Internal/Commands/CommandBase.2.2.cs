using Cognex.Designer.Core;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.IDE.Internal.Commands
{
	/// <summary>
	/// Base class for all commands
	/// </summary>
	public abstract class CommandBase<TArg> : ICommand
	{
		private TArg _arg;
		private long _id;
		private string[] _references;
		private StateRecorder _stateRecorder;

		protected CommandBase()
		{
			_stateRecorder = new StateRecorder();
		}

		/// <summary>
		/// References keep component names, not objects, so the command survives objects being
		/// replaced in the register.
		/// </summary>
		protected CommandBase(Handle[] components, TArg args)
			: this()
		{
			_arg = args;
			List<string> list = new List<string>();
			foreach (Handle component in components)
			{
				list.Add(component.Name);
			}
			_references = list.ToArray();

			// Calculate the command id
			CalculateCommandId();
		}

		protected CommandBase(IApplicationComponent[] components, TArg args)
			: this()
		{
			_arg = args;
			List<string> list = new List<string>();
			foreach (IApplicationComponent component in components)
			{
				list.Add(component.Handle.Name);
			}
			_references = list.ToArray();

			// Calculate the command id
			CalculateCommandId();
		}

		public TArg Args
		{
			get { return _arg; }
		}

		public string CommandType
		{
			get
			{
				return GetCommandType();
			}
		}

		public string[] References
		{
			get { return _references; }
		}

		/// <summary>
		/// Id derived from the hash codes of the references, or of the argument when there are no references
		/// </summary>
		public long Id
		{
			get { return _id; }
		}

		/// <summary>
		/// Compares the 2 given commands and determines whether their references is the same.
		/// </summary>
		public static bool IsSameReferences(CommandBase<TArg> command, CommandBase<TArg> command2)
		{
			if (command.References.Length != command2.References.Length)
				return false;

			for (int i = 0; i < command.References.Length; i++)
			{
				string reference1 = command.References[i];
				string reference2 = command2.References[i];

				// Comparison ignores case, and order matters: the same names in another order
				// count as different.
				if (string.Compare(reference1, reference2, true) != 0)
					return false;
			}

			return true;
		}

		/// <summary>
		/// Does the command
		/// </summary>
		public virtual bool Execute()
		{
			return InternalExecute();
		}

		/// <summary>
		/// For undo of saved commands
		/// </summary>
		public virtual void Undo()
		{
			InternalUndo();
		}

		internal StateRecorder StateRecorder
		{
			get { return _stateRecorder; }
		}

		/// <summary>
		/// Sets the command's id which is also called hash code
		/// </summary>
		private void CalculateCommandId()
		{
			// With no references and a null argument, the id stays 0.
			if (References.Length == 0)
			{
				if (_arg != null)
				{
					_id = _arg.GetHashCode();
				}
			}
			else
			{
				// The id is the sum of the name hashes, so it does not depend on order and
				// different sets can collide. For example, the names "A" and "B" give hash(A) +
				// hash(B), the same as "B" and "A". The sum is a long of int hashes, so it does
				// not overflow.
				_id = 0;
				foreach (var reference in References)
				{
					_id += reference.GetHashCode();
				}
			}
		}

		protected abstract string GetCommandType();

		public static string[] GetList(IEnumerable<Handle> handle)
		{
			List<string> list = new List<string>();
			foreach (Handle h in handle)
			{
				list.Add(h.Name);
			}
			return list.ToArray();
		}

		protected abstract bool InternalExecute();

		protected abstract void InternalUndo();
	}
}
