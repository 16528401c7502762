using System;
using Cognex.Diagnostics;
using Cognex.Designer.Core.Functions;

namespace Cognex.Designer.Core.Internal.Commands
{
	/// <summary>
	/// Represents a command (function) return property.
	/// </summary>
	internal class CommandDynamicReturnProperty : ICustomProperty
	{
		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="CommandDynamicReturnProperty"/> class.
		/// </summary>
		/// <param name="owner">The function.</param>
		/// <param name="returnType">The return type of the function.</param>
		public CommandDynamicReturnProperty(DynamicCommand owner, Type returnType)
		{
			this.owner = owner;

			type = returnType;

			// Check for type editor information
			string editorType = string.Empty;
			object[] options = null;
			// The local copies stay at empty string and null unless the lookup succeeds, so the
			// fields keep their initialized empty defaults when the return type has no editor
			// information.
			if (ArgumentDescriptor.GetTypeEditorOptions(Type, ref editorType, ref options))
			{
				this.editorType = editorType;
				editorOptions = options;
			}
		}

		#endregion

		#region Public members

		/// <inheritdoc />
		public event EventHandler ValueChanged;

		/// <inheritdoc />
		public event EventHandler ReadOnlyChanged;

		/// <inheritdoc />
		public event EventHandler EditorOptionsChanged;

		/// <inheritdoc />
		public event EventHandler ChildPropertiesChanged;

		/// <inheritdoc />
		public event EventHandler DisplayNameChanged;

		/// <inheritdoc />
		public string Category => CategoryInfo?.Name;

		/// <inheritdoc />
		public CategoryInfo CategoryInfo => string.Empty;

		/// <inheritdoc />
		public ICustomProperty[] ChildProperties => Array.Empty<ICustomProperty>();

		/// <inheritdoc />
		public string Description => null;

		/// <inheritdoc />
		public object DevelopmentModeValue => Value;

		/// <inheritdoc />
		public string DisplayName => Name;

		/// <inheritdoc />
		public object[] EditorOptions => editorOptions;

		/// <inheritdoc />
		public string EditorType => editorType;

		/// <inheritdoc />
		public bool IsBindable => true;

		/// <inheritdoc />
		public bool IsEditable => false;

		/// <inheritdoc />
		public bool IsExpandable => false;

		/// <inheritdoc />
		public bool IsReadOnly => true;

		/// <inheritdoc />
		public string Name => DefaultName;

		/// <inheritdoc />
		public int Order => 0;

		/// <inheritdoc />
		public object Owner => owner;

		/// <inheritdoc />
		public ICustomProperty Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		/// <inheritdoc />
		public string Path => Parent == null ? Name : Parent.Path + "." + Name;

		/// <inheritdoc />
		public Type Type => type;

		/// <inheritdoc />
		public object Value
		{
			// The value is stored in the owning command under the fixed name, so every instance
			// built for the same command reads and writes the same slot.
			get { return owner.GetValue(Name); }
			set
			{
				owner.SetValue(Name, value);
				// The event is raised after every assignment, even when the stored value did not
				// change.
				ValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <inheritdoc />
		public ICustomProperty ChildProperty(string name)
		{
			return null;
		}

		#endregion Public members

		#region Private members

		/// <summary>
		/// Name, DisplayName and the last segment of Path all come from this constant, so renaming
		/// it changes the key used in the owner's value store.
		/// </summary>
		internal const string DefaultName = "ReturnValue";

		private readonly DynamicCommand owner;

		private readonly object[] editorOptions = new object[0];

		private readonly string editorType = string.Empty;

		private ICustomProperty parent;

		private readonly Type type;

		#endregion
	}
}
