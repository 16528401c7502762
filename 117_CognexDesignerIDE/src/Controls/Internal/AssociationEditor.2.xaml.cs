/*
 * Edits one key/value association through a child `editor` control and shows its key in a label.
 * The value is cached in `_value` so it survives unload and reload. `Unloaded` copies the editor's
 * value into the cache, and `Loaded` writes it back and sets the label and automation IDs from
 * `_key`. `Key` must therefore be set before the control loads. The remove button only raises
 * `AssociationRemoved`, leaving the removal to whoever handles the event.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;

using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Controls.Internal
{
    /// <summary>
    /// Interaction logic for AssociationEditor.xaml
    /// </summary>
    internal partial class AssociationEditor
    {
        public AssociationEditor()
        {
            InitializeComponent();

            AttachHandlers();
        }

        public event EventHandler AssociationRemoved;

        public Type EditType
        {
            get { return _type; }
            set
            {
                // The type is stored even without an editor, and is passed to the editor's
                // `ExpectedDataType` only when `editor` is not null.
                _type = value;

                if (editor != null)
                    editor.ExpectedDataType = _type;
            }
        }

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public object Value
        {
            get { return editor.Value; }
            // The assignment chain gives the same value to both the editor and the `_value` cache,
            // so the next `Loaded` restores it rather than a stale one.
            set { _value = editor.Value = value; }
        }

        public string EditorType
        {
            get { return _editorType; }
            set { _editorType = editor.TypeEditorID = value; }
        }

        public object[] EditorOptions
        {
            get { return _editorOptions; }
            set
            {
                _editorOptions = value;
                // A null array is replaced by an empty one, so the editor never receives null
                // options.
                if (editor != null)
                    editor.TypeEditorOptions = value ?? new object[] { };
            }
        }

        private void AttachHandlers()
        {
            // The `_loaded` flag makes this run once, so extra calls do not subscribe the handlers
            // twice.
            if (_loaded)
                return;

            _loaded = true;
            Loaded += OnLoaded;
            // A snapshot is taken on unload because `OnLoaded` overwrites the editor's value with
            // `_value` on every reload.
            Unloaded += (s, e) => _value = editor.Value;
            btnRemove.Click += OnRemove;
        }

        #region Event handlers
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            lblAssociationKey.Content = _key;
            // The IDs are built from the key: for example, key "Mode" gives
            // "AssociationValue_Mode" and "AssociationRemove_Mode".
            AutomationProperties.SetAutomationId(editor, string.Format("AssociationValue_{0}", _key));
            AutomationProperties.SetAutomationId(btnRemove, string.Format("AssociationRemove_{0}", _key));
            // This is null until `Value` has been set or the control has been unloaded once.
            editor.Value = _value;
        }

        private void OnRemove(object sender, RoutedEventArgs e)
        {
            if (AssociationRemoved != null)
                AssociationRemoved(this, new EventArgs());
        }

        #endregion

        #region Data members
        private bool _loaded = false;
        private Type _type;
        private string _key;
        private object _value;
        private string _editorType;
        private object[] _editorOptions;
        #endregion
    }
}
