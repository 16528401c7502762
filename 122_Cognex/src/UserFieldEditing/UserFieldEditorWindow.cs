using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

using Cognex.Designer.Authentication.Internal;
using Cognex.Designer.Core;

namespace UserFieldEditing
{
    /// <summary>
    /// Dialog for editing the user fields
    /// </summary>
    internal class UserFieldEditorWindow : Window, IComponentConnector
    {
        bool _handlersAttached;
        internal FieldEditorControl fieldEditor;
        internal Button SaveButton;
        internal Button CancelButton;
        bool _contentLoaded;
        bool _hasChanges;

        public UserField[] GetUserFieldArray()
        {
            return fieldEditor.GetFieldList();
        }

        public List<UserField> GetUserFields()
        {
            return fieldEditor.GetFields();
        }

        public void SetUserFields(List<UserField> value)
        {
            fieldEditor.SetFieldList(value);
        }

        public bool GetHasChanges()
        {
            return _hasChanges;
        }

        public void SetHasChanges(bool value)
        {
            _hasChanges = value;
        }

        public static void ShowEditor()
        {
            var origWindow = new UserFieldEditorWindow();

            origWindow.ShowDialog();
        }

       #region event handler
        void DlgOK(object sender, RoutedEventArgs e)
        {
            if (fieldEditor.HasInvalidNames())
            {
                MessageBox.Show(GetResourceString(1862), GetResourceString(1964), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            if (fieldEditor.ColumnDefinitionModified)
            {
                if (MessageBox.Show("UserAdministrationDialog_Message_NojsonModifiedMessage", "UserAdministrationDialog_Message_NojsonModifiedTitle", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    return;
            }

            DialogResult = true;
            Close();
        }

        void DlgCancel(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
        #endregion

        void AttachEventHandlers()
        {
            if (_handlersAttached)
                return;

            _handlersAttached = true;
            SaveButton.Click += DlgOK;
            CancelButton.Click += DlgCancel;
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [DebuggerNonUserCode()]
        [GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Uri resourceLocater = new Uri("/Cognex.Designer.Authentication.IDE;component/useradministration/fieldeditorwindow.xaml", UriKind.Relative);
            
            Application.LoadComponent(this, resourceLocater);
        }

        [DebuggerNonUserCode()]
        [GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
            case 1:
                this.fieldEditor = ((FieldEditorControl)(target));
                return;
            case 2:
                this.SaveButton = ((System.Windows.Controls.Button)(target));
                return;
            case 3:
                this.CancelButton = ((System.Windows.Controls.Button)(target));
                return;
            }
            this._contentLoaded = true;
        }

        static string GetResourceString(int id)
        {
            return (string)ResourceLookup.GetString(id);
        }
    }
}
