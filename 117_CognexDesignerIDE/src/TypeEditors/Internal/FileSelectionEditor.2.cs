/*
 * Lets a property hold a file path picked with the standard open-file dialog. The constructor
 * hooks the expand button to that dialog. A chosen path becomes both the value and the displayed
 * content, so the two stay in step.
 */
using System;
using System.Windows;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("file")]
    class FileSelectionEditor : AdvancedTypeEditor
    {
        public FileSelectionEditor()
        {
            Editor.ExpandClicked += new EventHandler(OnExpandClicked);
        }

        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);
            Editor.HostedContent = initialValue;
        }

        protected override void SetControlProperties()
        {
           base.SetControlProperties();
        }

        void OnExpandClicked(object sender, System.EventArgs e)
        {
            var window = new Microsoft.Win32.OpenFileDialog();
            // Options[0] supplies the dialog filter, so options need at least one entry in filter
            // format, such as "Images|*.png".
            window.Filter = Convert.ToString(Options[0]);

            var result = window.ShowDialog();

            // A cancelled dialog returns false, leaving both value and display as they were.
            if (result == true)
            {
                Editor.Value = window.FileName;
                Editor.HostedContent = window.FileName;
            }
                
        }
    }
}
