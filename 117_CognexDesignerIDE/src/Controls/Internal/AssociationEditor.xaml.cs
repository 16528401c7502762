using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using Cognex.Designer.Editor;
using Cognex.Designer.IDE.Util;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.IDE.Wizards.UserControls;

namespace Cognex.Designer.IDE.Controls.Internal
{
    /// <summary>
    /// Interaction logic for AssociationEditor.xaml
    /// </summary>
    internal partial class AssociationEditor: UserControl
    {
        bool calledInitComponent;

        // Event handler for when the user presses the Remove button
        public event EventHandler AssociationRemoved;

        // Type of the data to be edited
        Type editType;
        public Type EditType
        {
            get
            {
                return editType;
            }
            set
            {
                editType = value;
                editor.ExpectedDataType = editType;
            }
        }

        // Property for keeping track of the key
        string key;
        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        // Value applied to the editor once it is loaded
        object delayValue;

        // Property for the proxy of bound data
        public object Value
        {
            get { return editor.Value; }
            set { editor.Value = delayValue = value; }
        }

        // Property for Value Editor TypeEditorID
        string editorType;
        public string EditorType
        {
            get { return editorType; }
            set { editorType = editor.TypeEditorID = value; }
        }

        // Property for TypeEditor options 
        object[] editorOptions;
        public object[] EditorOptions
        {
            get { return editorOptions; }
            set
            {
                editorOptions = value;
                editor.TypeEditorOptions = value ?? new object[] { };
            }
        }

        // Creates a new association editor to be used by the panel
        public AssociationEditor()
        {
            InitializeComponent();

            InitializeHandlers();
        }

        // Hooks up the event handlers once
        void InitializeHandlers()
        {
            if (calledInitComponent)
                return;
            calledInitComponent = true;

            Loaded += LoadedHandler;
            Unloaded += (s, e) => delayValue = editor.Value;
            btnRemove.Click += BtnRemove_Click;
        }

        // Handle for the Loaded event so we know when the ValueEditor is loaded
        void LoadedHandler(object sender, RoutedEventArgs e)
        {
            lblAssociationKey.Content = key;
            editor.Value = delayValue;
            btnRemove.SetValue(AutomationProperties.AutomationIdProperty, "uidConnectorRemoveConnector_" + key);
            editor.SetValue(AutomationProperties.AutomationIdProperty, string.Format("uidConnectorValueEditor_{0}",key));
        }

        //Handle for remove button click
        void BtnRemove_Click(object sender, RoutedEventArgs e)
        {
            if (AssociationRemoved != null)
                AssociationRemoved(this, new EventArgs());
        }
    }
}
