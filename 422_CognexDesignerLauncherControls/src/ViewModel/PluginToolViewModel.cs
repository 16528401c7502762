/*
 * Lets the user pick one Python file, starting in the default project folder, and raises
 * StartDesignerRequested with that file and its folder so a subscriber can start the designer.
 * Cancelling raises nothing, and any exception is shown in an error box.
 */
using Cognex.Designer.Launcher.Controls.Helpers;
using Cognex.Designer.UI.Utils;
using Microsoft.Win32;
using System;
using System.IO;

namespace Cognex.Designer.Launcher.Controls.ViewModel
{
    public class PluginToolViewModel : BaseToolItemViewModel
    {

        public event EventHandler<StartDesignerProjectRequestEventArgs> StartDesignerRequested;

        protected virtual void OnStartDesignerRequested(StartDesignerProjectRequestEventArgs e)
        {
            this.StartDesignerRequested?.Invoke(this, e);
        }

        protected override void OnRunProcesExecuted()
        {
            try
            {
                var ofd = new OpenFileDialog
                {
                    InitialDirectory = Utilities.DefaultProjectFolder,
                    Multiselect = false
                };

                ofd.DefaultExt = "Python files | *.py";
                ofd.Filter = "Python files (*.py)|*.py";

                // ShowDialog returns a nullable bool, so comparing with true treats both false and
                // null as a cancel.
                if (true != ofd.ShowDialog())
                    return;

                var tool_file = new FileInfo(ofd.FileName);

                // The folder comes from the chosen file's own path.
                this.OnStartDesignerRequested(new StartDesignerProjectRequestEventArgs(tool_file.DirectoryName, ofd.FileName, null, true));
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError(ex.Message, "Error");
            }
        }
    }
}
