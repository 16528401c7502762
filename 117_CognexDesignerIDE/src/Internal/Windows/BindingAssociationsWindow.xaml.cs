/*
 * Dialog for editing a list of string-keyed associations. Callers set Associations, the expected
 * key and value types and the editor settings before the window loads. The user then adds or
 * removes rows, and on OK the rows are read back into Associations. A list of key strings mirrors
 * the rows so that duplicate keys can be refused before a row is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.Themes.Controls;

namespace Cognex.Designer.IDE.Internal.Windows
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
    /// <summary>
    /// Interaction logic for BindingAssociationsWindow.xaml
    /// </summary>
    internal partial class BindingAssociationsWindow : DesignerDialogWindow
    {

        /// <summary>
        /// Seeds the rows on load. After OK it is replaced by a new array in row order, while
        /// Cancel leaves it as it was.
        /// </summary>
        public Tuple<String, object>[] Associations { get; set; }

        public Type ExpectedKeyType { get; set; }

        public Type ExpectedValueType { get ; set; }

        public String EditorType { get; set; }

        public object[] EditorOptions { get; set; }

        /// <summary>
        /// String forms of the keys currently shown as rows. It is kept in step with the stack by
        /// adding in AddExistingAssociationsControlls and removing in current_AssociationRemoved.
        /// </summary>
        private List<string> existingKeys;

        public BindingAssociationsWindow()
        {
            this.InitializeComponent();
            existingKeys = new List<string>();

            // Setup waits for Loaded so that the public properties, which are assigned after
            // construction, reach the editors.
            this.Loaded += (s, e) =>
                {
                    this.editValue.TypeEditorID = this.EditorType;
                    this.editValue.TypeEditorOptions = this.EditorOptions;
                    this.editKey.ExpectedDataType = this.ExpectedKeyType;
                    this.editValue.ExpectedDataType = this.ExpectedValueType;
                    // Pre-fills the key editor with a default instance. If the type is null or
                    // cannot be created this way, the exception is swallowed and the editor stays
                    // empty.
                    try
                    {
                        this.editKey.Value = System.Activator.CreateInstance(ExpectedKeyType);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        this.editValue.Value = System.Activator.CreateInstance(ExpectedValueType);
                    }
                    catch (Exception)
                    {
                        //Its not suppose to have default 
                    }

                    if (this.Associations != null)
                    {
                        foreach (Tuple<string, object> association in this.Associations)
                            this.AddExistingAssociationsControlls(association.Item1, association.Item2);
                    }
                };

            
            this.btnAdd.Click += (a, e) =>
                {
                    // Both editors must hold a value, so a type without a creatable default stays
                    // blocked until the user enters one.
                    if ((this.editKey.Value == null) || (this.editValue.Value == null))
                    {
                        MessageBox.Show(Properties.Resources.TheKeyAndorValueCannotBeEmpty);
                        return;
                    }

                    // Duplicates are judged by string form, so the number 1 and the text "1" count
                    // as the same key.
                    if (this.existingKeys.Contains(this.editKey.Value.ToString()))
                    {
                        MessageBox.Show(Properties.Resources.TheKeyIsAlreadyInUse);
                        return;
                    }

                    this.AddExistingAssociationsControlls(this.editKey.Value, this.editValue.Value);
                };

            this.OkButtonClicked += (a, e) => 
                {
                    this.GetAssociations();
                    this.DialogResult = true;
                };

            this.CancelButtonClicked += (a, e) => { this.DialogResult = false; };
        }

        private void AddExistingAssociationsControlls(object key, object value)
        {
            AssociationEditor current = new AssociationEditor();

            current.Width = this.stckExisting.Width;
            current.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            current.EditorType = this.EditorType;
            current.EditorOptions = this.EditorOptions;
            current.EditType = this.ExpectedValueType;
            // The key is kept only as its string, and ToString is called on it here, so a null key
            // from Associations would throw.
            current.Key = key.ToString();
            this.existingKeys.Add(key.ToString());

            current.Value = value;

            this.stckExisting.Children.Add(current);
            current.AssociationRemoved += new EventHandler(current_AssociationRemoved);
        }

        void current_AssociationRemoved(object sender, EventArgs e)
        {
            this.stckExisting.Children.Remove(sender as UIElement);
            // Removing the key string lets the same key be added again later.
            this.existingKeys.Remove((sender as AssociationEditor).Key);

        }

        private void GetAssociations()
        {
            List<Tuple<string, object>> list = new List<Tuple<string, object>>();
            
            // Each child is cast to AssociationEditor, so the stack must hold only rows added by
            // AddExistingAssociationsControlls.
            foreach (AssociationEditor existingAssociationControll in this.stckExisting.Children)
                list.Add(new Tuple<string, object>(existingAssociationControll.Key, existingAssociationControll.Value));

            this.Associations = list.ToArray();
            
        }
    }
}
