using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Cognex.Designer.Alarms.IDE.Properties;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Diagnostics.Logging;
using Microsoft.Win32;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Alarms.IDE.Explorer
{
    using Cognex.Designer.Core.ObjectModel;

    /// <summary>
    /// Represents the explorer node for the Alarm management object.
    /// </summary>
    [System.Composition.Export(typeof(Cognex.Designer.IDE.Explorer.Nodes.Internal.SystemBaseNode))]
    public class AlarmNode : SystemBaseNode
    {
        private readonly AlarmEventService alarmService;
        private readonly IDocumentManager documentManager;
        private static readonly ILogger Log = LogManager.GetLogger(typeof(AlarmNode));

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmNode"/> class.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        /// <param name="modeProvider">The mode provider.</param>
        /// <param name="register">The register.</param>
        [System.Composition.ImportingConstructor]
        public AlarmNode(IDocumentManager documentManager, IDevEnvModeProvider modeProvider, IRegister register)
            : base(modeProvider, register)
        {
            this.documentManager = documentManager;
            // The cast throws if the component at this path is some other type. A null lookup
            // result passes through the cast as null.
            this.alarmService = (AlarmEventService)Host.Register.GetComponent("/AlarmEventService");

            // The node stands for the alarm service itself, not for any single alarm.
            this.Subject = alarmService;
        }
        
        /// <summary>
        /// Gets the name of the default action for the object.
        /// </summary>
        public override string DefaultActionName => Resources.Edit;
        
        /// <summary>
        /// Gets a value describing the function of the management object.
        /// </summary>
        public override string Description => Resources.ConfigureApplicationAlarmsWarnings;

        /// <summary>
        /// Gets the help topic associated with the management object. This should be only the
        /// topic identifier (the TopicId field in <see cref="HelpDescriptorAttribute" />).
        /// </summary>
        public override string HelpTopic => "Alarms";
        
        /// <summary>
        /// Gets the icon of the management object.
        /// </summary>
        public override System.Windows.Media.ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Alarms.IDE;component/Images/Alarm.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Gets the display text of the management object.
        /// </summary>
        public override string Text => Resources.Alarms;

        /// <summary>
        /// Checks whether a node can have children.
        /// </summary>
        /// <returns>
        /// true if the node can have children; otherwise, false.
        /// </returns>
        public override bool CanHaveChildren()
        {
            // Alarms are not listed as child nodes. They are reached through the editor that the
            // default action opens.
            return false;
        }

        /// <summary>
        /// perform the default action for the management object.
        /// </summary>
        public override void ExecuteDefaultAction()
        {
            this.Open();
        }

        public void LoadFromCsv()
        {
            var dialog = new OpenFileDialog
            {
                Filter = "CSV Files (*.csv)|*.csv|All Files (*.*)|*.*",
                RestoreDirectory = true
            };

            // ShowDialog returns a nullable bool, and Convert.ToBoolean turns null into false, so
            // a cancelled or dismissed dialog returns here without importing.
            if (!Convert.ToBoolean(dialog.ShowDialog()))
            {
                return;
            }

            // Any exception from the import is reported to the user with its message and is not
            // rethrown.
            try
            {
                // Only the import is timed. The time spent in the dialog is excluded.
                var stopwatch = Stopwatch.StartNew();

                AlarmsExporter.Import(dialog.FileName);

                stopwatch.Stop();
                Log.Trace("Import Took {0}ms", stopwatch.ElapsedMilliseconds);
                MessageBoxHelper.ShowInformation(string.Format(Resources.ImportTook0ms, stopwatch.ElapsedMilliseconds), Resources.ImportSuccessful);
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError(string.Format(Resources.ErrorOccurredWhileImportingAlarms0, ex.Message), Resources.ImportFailed);
            }
        }

        public void SaveToCsv()
        {
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "CSV Files (*.csv)|*.csv|All Files (*.*)|*.*";
            saveFileDialog.RestoreDirectory = true;
            // Suggested default file name. The user can change it in the dialog.
            saveFileDialog.FileName = "Alarms.csv";
            if (!Convert.ToBoolean(saveFileDialog.ShowDialog()))
            {
                return;
            }

            try
            {
                var stopwatch = Stopwatch.StartNew();

                // Only child components of type Alarm are exported, and they are copied into a
                // list before the export starts.
                var alarms = alarmService.ChildComponents.OfType<Alarm>().ToList();
                AlarmsExporter.Export(saveFileDialog.FileName, alarms);
                
                stopwatch.Stop();
                // The same formatted text is shown to the user and written to the trace log.
                string message = string.Format(Resources.ExportTook0ms, stopwatch.ElapsedMilliseconds);
                MessageBoxHelper.ShowInformation(message, Resources.ExportSuccessful);
                Log.Trace(message);
            }
            catch (Exception exception)
            {
                MessageBoxHelper.ShowError(string.Format(Resources.ErrorOccurredWhileExportingAlarms0, exception.Message), Resources.ExportFailed);
            }
        }

        private void Open()
        {
            // The editor is opened on the whole alarm service, so every alarm is edited in one
            // document.
            this.documentManager.OpenEditor(this.alarmService, "");
        }
    }
}
