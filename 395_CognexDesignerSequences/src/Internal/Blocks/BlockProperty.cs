/*
 * Holds one property's metadata and value behind ICustomProperty. Category, order, children,
 * description, display name, development-mode value and bindability are fixed at null, 0 or false.
 * The remaining members read the backing fields, and only Parent and Value have setters.
 */
using Cognex.Designer.Core;
using System;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
    internal class BlockProperty : ICustomProperty
    {
        private readonly object[] _EditorOptions;

        private readonly string _EditorType;

        private readonly bool _IsEditable;

        private readonly bool _IsExpandable;

        private readonly bool _IsReadOnly;

        private readonly string _Name;

        private readonly object _Owner;

        private ICustomProperty _Parent;

        private readonly string _Path;

        private readonly Type _Type;

        private object _Value;

        /// <summary>
        /// CategoryInfo is fixed at null, so Category below always takes its null branch and
        /// returns null.
        /// </summary>
        public CategoryInfo CategoryInfo => null;

        public string Category
        {
            get
            {
                // Reading CategoryInfo once into a local means the null check and the Name read
                // see the same instance.
                CategoryInfo categoryInfo = CategoryInfo;
                if (categoryInfo == null)
                {
                    return null;
                }

                return categoryInfo.Name;
            }
        }

        public int Order => 0;

        /// <summary>
        /// There are no children here: this and ChildProperty(name) both return null for any name,
        /// while IsExpandable still reports its own field.
        /// </summary>
        public ICustomProperty[] ChildProperties => null;

        public string Description => null;

        public object DevelopmentModeValue => null;

        public string DisplayName => null;

        public object[] EditorOptions => _EditorOptions;

        public string EditorType => _EditorType;

        public bool IsBindable => false;

        public bool IsEditable => _IsEditable;

        public bool IsExpandable => _IsExpandable;

        public bool IsReadOnly => _IsReadOnly;

        public string Name => _Name;

        public object Owner => _Owner;

        public ICustomProperty Parent
        {
            set
            {
                _Parent = value;
            }

            get
            {
                return _Parent;
            }
        }

        public string Path => _Path;

        public Type Type => _Type;

        /// <summary>
        /// The setter stores the object as given, with no check against Type and no conversion.
        /// </summary>
        public object Value
        {
            set
            {
                _Value = value;
            }

            get
            {
                return _Value;
            }
        }

        public event EventHandler ChildPropertiesChanged;

        public event EventHandler ValueChanged;

        public event EventHandler DisplayNameChanged;

        public event EventHandler ReadOnlyChanged;

        public event EventHandler EditorOptionsChanged;

        /// <summary>
        /// Returns null whatever name is passed, which matches ChildProperties being null.
        /// </summary>
        public ICustomProperty ChildProperty(string name)
        {
            return null;
        }
    }
}
