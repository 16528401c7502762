/*
 * Exported through MEF as an IObjectEditor for RecorderBlock instances. Open copies the block's
 * root directory, file format, recorder name and record mode into a RecorderProperties dialog
 * owned by the application's main window. It shows the dialog modally and copies the values back
 * to the block when the user confirms.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Windows;

    using Cognex.Designer.Core;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.Sequences.Internal.Blocks;
    using Cognex.Designer.Sequences.IDE.Internal.Windows;

    /// <summary>
    /// The recorder block object editor.
    /// </summary>
    [Export(typeof(IObjectEditor))]
    internal class RecorderBlockObjectEditor : IObjectEditor
    {
        #region Public Methods and Operators

        public bool CanOpen(IApplicationComponent subject, string path = "")
        {
            // Subclasses of RecorderBlock also match this test.
            return subject is RecorderBlock;
        }

        // Open
        public void Open(IApplicationComponent subject, string path = "")
        {
            var recorderProperties = new RecorderProperties
            { 
                Owner = Application.Current.MainWindow 
            };

            // The cast is unchecked, so calling Open for a subject that failed CanOpen throws
            // InvalidCastException.
            var recorderBlock = (RecorderBlock)subject;
            // CenterOwner positions the dialog against the Owner set above, so both must be in
            // place before ShowDialog.
            recorderProperties.WindowStartupLocation = 
                System.Windows.WindowStartupLocation.CenterOwner;

            // The dialog receives the directory after HostEnvironment converts it to an absolute
            // path, and this converted form is kept to compare against after the dialog closes.
            var absoluteRootDirectory = Cognex.Designer.Core.Internal.HostEnvironment.ConvertToAbsoluteFilePath(recorderBlock.RootDirectory);
            recorderProperties.RootDirectory = absoluteRootDirectory;

            recorderProperties.FileFormat = recorderBlock.FileFormat;
            recorderProperties.RecorderType = recorderBlock.RecorderName;
            recorderProperties.RecordMode = recorderBlock.RecordMode;
            var result = recorderProperties.ShowDialog();

            if (result.HasValue && result.Value)
            {
                // On OK the directory from the dialog is stored as returned only when it was changed,
                // so a stored directory the user left alone keeps its original form.
                if (recorderProperties.RootDirectory != absoluteRootDirectory)
                {
                    recorderBlock.RootDirectory = recorderProperties.RootDirectory;
                }
                // File format, recorder name and record mode are written back on every OK, even
                // when the user left them unchanged.
                recorderBlock.FileFormat = recorderProperties.FileFormat;
                recorderBlock.RecorderName = recorderProperties.RecorderType;
                recorderBlock.RecordMode = recorderProperties.RecordMode;
            }
        }

        #endregion
    }
}
