/*
 * Gives the alarms node in the project explorer its label, icon and help topic, makes opening the
 * alarm container in the document editor its default action, and lets the user move all alarms to
 * or from a comma separated text file. Import and export follow the same path: a file dialog, a
 * timed call to the exporter, then a message box with either the elapsed milliseconds or the
 * exception message.
 */
using System;
using System.Composition;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Alarms.IDE.Properties;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Themes;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Microsoft.Win32;

namespace Cognex.Designer.Alarms.IDE.Explorer
{
    [Export(typeof(SystemBaseNode))]
    public partial class AlarmNode : SystemBaseNode
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(AlarmNode));

        public override string Text => Resources.Alarms;

        public override string Description => Resources.ConfigureApplicationAlarmsWarnings;

        public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri(Images.AlarmNode));

        public override string DefaultActionName => Resources.Edit;

        public override string HelpTopic => "makingapplicationwarningsalarms.html";

        /// <summary>
        /// The node is a leaf, so nothing is listed beneath it in the explorer tree.
        /// </summary>
        public override bool CanHaveChildren() => false;

        public override void ExecuteDefaultAction() => EditInFormEditor();

        private void EditInFormEditor()
        {
            _documentManager.OpenEditor(AlarmContainer, "");
        }

        public void LoadFromCsv()
        {
            var openFileDialog = new OpenFileDialog { Filter = "Comma separated values Files (.txt)|*.txt", RestoreDirectory = true };
            // ShowDialog returns a nullable bool, so comparing with true returns early on both
            // false and null, and only a confirmed file choice reaches the import.
            if (openFileDialog.ShowDialog() != true )
            {
                return;
            }
            try
            {
                // The stopwatch starts after the dialog closes, so the reported time covers only
                // the import and not the user's file selection.
                var stopwatch = Stopwatch.StartNew();
                AlarmsExporter.Import(openFileDialog.FileName);
                stopwatch.Stop();
                Logger.Trace(Resources.ImportTook0ms, stopwatch.ElapsedMilliseconds);
                MessageBoxHelper.ShowInformation(string.Format(Resources.ImportTook0ms, stopwatch.ElapsedMilliseconds), Resources.ImportSuccessful);
            }
            catch (Exception e)
            {
                // Any exception from the import is caught and shown with its message rather than
                // rethrown, so a failed import does not propagate to the menu entry that called
                // it.
                MessageBoxHelper.ShowError(string.Format(Resources.ErrorOccurredWhileImportingAlarms0, e.Message), Resources.ImportFailed);
            }
        }

        public void SaveToCsv()
        {
            var saveFileDialog = new SaveFileDialog() { Filter = "Comma separated values Files (.txt)|*.txt", RestoreDirectory = true, FileName = "AlarmList.txt" };
            if (saveFileDialog.ShowDialog() != true )
            {
                return;
            }
            try
            {
                var stopwatch = Stopwatch.StartNew();
                // A container that is not a ProjectComponentContainer makes this cast throw, which
                // lands in the catch below; OfType keeps only Alarm children and ToList builds the
                // list before the export runs.
                var list = ((ProjectComponentContainer) AlarmContainer).ChildComponents.OfType<Alarm>().ToList();
                AlarmsExporter.Export(saveFileDialog.FileName, list);
                stopwatch.Stop();
                var message = string.Format(Resources.ExportTook0ms, stopwatch.ElapsedMilliseconds);
                MessageBoxHelper.ShowInformation(message, Resources.ExportSuccessful);
                Logger.Trace(message);
            }
            catch (Exception e)
            {
                MessageBoxHelper.ShowError(string.Format(Resources.ErrorOccurredWhileExportingAlarms0, e.Message), Resources.ExportFailed);
            }
        }
    }
}
