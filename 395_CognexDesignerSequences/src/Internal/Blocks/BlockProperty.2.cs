/*
 * Presents a block value as an ICustomProperty with a fixed, flat shape: display metadata,
 * children and category come back as null or false, and name, path, type, owner and editor
 * settings come from read-only fields. Only Value and Parent can change after construction, and
 * both are stored straight into their fields.
 */
namespace Cognex.Designer.Sequences.Internal.Blocks
{
    internal class BlockProperty : Cognex.Designer.Core.ICustomProperty
    {
        private readonly object[] _editorOptions;
        private readonly string _editorType;
        private readonly bool _isEditable;
        private readonly bool _isExpandable;
        private readonly bool _isReadOnly;
        private readonly string _name;
        private readonly object _owner;
        /// <summary>
        /// One of only two non-readonly fields, so a parent property can be attached after the
        /// object is built.
        /// </summary>
        private Cognex.Designer.Core.ICustomProperty _parent;
        private readonly string _path;
        private readonly System.Type _type;
        private object _value;

        public event System.EventHandler ChildPropertiesChanged;

        public event System.EventHandler ValueChanged;

        public event System.EventHandler DisplayNameChanged;

        public event System.EventHandler ReadOnlyChanged;

        public event System.EventHandler EditorOptionsChanged;

        public Cognex.Designer.Core.CategoryInfo CategoryInfo => null;

        /// <summary>
        /// CategoryInfo is always null here, so the null-conditional makes Category null as well.
        /// </summary>
        public string Category => CategoryInfo?.Name;

        public int Order => default;

        /// <summary>
        /// The property reports no children even when IsExpandable is true; ChildProperty below
        /// matches this by returning null for any name.
        /// </summary>
        public Cognex.Designer.Core.ICustomProperty[] ChildProperties => null;

        public string Description => null;

        public object DevelopmentModeValue => null;

        public string DisplayName => null;

        public object[] EditorOptions => _editorOptions;

        public string EditorType => _editorType;

        public bool IsBindable => false;

        //If set to true, the user can configure this property in the UI 
        public bool IsEditable => _isEditable;

        //If set to true, custom property will be able to provide children custom properties
        public bool IsExpandable => _isExpandable;

        public bool IsReadOnly => _isReadOnly;

        public string Name => _name;

        public object Owner => _owner;

        public Cognex.Designer.Core.ICustomProperty Parent
        {
            get => _parent;
            set => _parent = value;
        }

        public string Path => _path;

        public System.Type Type => _type;

        public object Value
        {
            get => _value;
            // The new value is stored as given, with no type check against Type.
            set => _value = value;
        }

        public Cognex.Designer.Core.ICustomProperty ChildProperty(string name)
        {
            return null;
        }
    }
}
