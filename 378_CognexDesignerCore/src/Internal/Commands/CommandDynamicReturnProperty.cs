/*
 * Exposes a DynamicCommand's return value as a read-only, bindable custom property named
 * ReturnValue, with no children, description or category. The constructor asks ArgumentDescriptor
 * for type-editor settings for the return type. If the lookup fails, the editor name stays empty
 * and the options stay empty. Value reads from and writes to the owning command under the name
 * ReturnValue, and each write raises ValueChanged.
 */
using System;
using System.ComponentModel;
using Cognex.Designer.Core.Functions;
namespace Cognex.Designer.Core.Internal.Commands
{
    internal class CommandDynamicReturnProperty : ICustomProperty
    {
        internal const string DefaultName = "ReturnValue";
        private readonly DynamicCommand command;
        private readonly object[] editorOptions;
        private readonly string editorTypeName;
        private readonly Type propertyType;
        public CommandDynamicReturnProperty(DynamicCommand owner, Type returnType)
        {
            editorOptions = new object[0];
            editorTypeName = string.Empty;
            propertyType = returnType;
            object[] array = null;
            string editorType = string.Empty;
            // Type returns propertyType, so that field has to be set above before this lookup
            // reads it.
            if (ArgumentDescriptor.GetTypeEditorOptions(Type, ref editorType, ref array))
            {
                editorTypeName = editorType;
                editorOptions = array;
            }
            command = owner;
        }
        public event EventHandler ChildPropertiesChanged;
        public event EventHandler DisplayNameChanged;
        public event EventHandler EditorOptionsChanged;
        public event EventHandler ReadOnlyChanged;
        public event EventHandler ValueChanged;
        public string Category => CategoryInfo?.Name;
        /// <summary>
        /// Converts an empty string to CategoryInfo through a conversion defined on CategoryInfo;
        /// Category then reports that object's Name.
        /// </summary>
        public CategoryInfo CategoryInfo => (CategoryInfo)string.Empty;
        public ICustomProperty[] ChildProperties => Array.Empty<ICustomProperty>();
        public string Description => null;
        public object DevelopmentModeValue => Value;
        public string DisplayName => Name;
        public object[] EditorOptions => editorOptions;
        public string EditorType => editorTypeName;
        public bool IsBindable => true;
        public bool IsEditable => false;
        public bool IsExpandable => false;
        public bool IsReadOnly => true;
        public string Name => "ReturnValue";
        public int Order => 0;
        public object Owner => command;
        public ICustomProperty Parent { get; set; }
        /// <summary>
        /// With a parent whose Path is "Cmd", this gives "Cmd.ReturnValue"; with no parent it gives
        /// just "ReturnValue".
        /// </summary>
        public string Path
        {
            get
            {
                if (Parent != null)
                {
                    return Parent.Path + "." + Name;
                }
                return Name;
            }
        }
        public Type Type => propertyType;
        public object Value
        {
            get
            {
                return command.GetValue(Name);
            }
            set
            {
                // The command is updated first, so ValueChanged handlers that read Value see the
                // new value.
                command.SetValue(Name, value);
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// The property has no children, so every name lookup returns null.
        /// </summary>
        public ICustomProperty ChildProperty(string name)
        {
			return null;
		}
    }
}
