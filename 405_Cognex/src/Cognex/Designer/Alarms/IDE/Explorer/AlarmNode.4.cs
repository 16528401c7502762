namespace Cognex.Designer.Alarms.IDE.Explorer
{
    using Resources = Cognex.Designer.Alarms.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    using System;
    using System.Composition;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows.Media;
    using Cognex.Designer.Alarms.IDE.Properties;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.UI.Utils;
    using Cognex.Diagnostics.Logging;
    using Microsoft.Win32;

    /// <summary>
    /// Defines the Alarm node for the explorer.
    /// </summary>
    [Export(typeof(SystemBaseNode))]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "AlarmNode is only class in the file")]
    public class AlarmNode : SystemBaseNode
    {
        /// <summary>
        /// The alarm event service.
        /// </summary>
        private readonly AlarmEventService alarmNumerator;

        /// <summary>
        /// The document manager
        /// </summary>
        private readonly IDocumentManager documentManager;

        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly ILogger Logger;

        /// <summary>
        ///   Initializes a new instance of the <see cref = "AlarmNode" /> class.
        /// </summary>
        /// <param name="documentManager">Document manager object.</param>
        /// <param name="modeProvider">Mode provider.</param>
        /// <param name="register">IRegister object instance</param>
        [ImportingConstructor]
        public AlarmNode(IDocumentManager documentManager, IDevEnvModeProvider modeProvider, IRegister register)
            : base(modeProvider, register)
        {
            this.documentManager = documentManager;
            // The alarm event service is taken from the host register instead of being imported,
            // and the cast fails at construction if the component registered under this category
            // is of another type.
            this.alarmNumerator = (AlarmEventService)Host.Register.GetComponent(Constants.AlarmsStatusFeatureCategory);
            // The service is the node's subject, so it is the object the editor opens and whose
            // child components are exported.
            this.Subject = this.alarmNumerator;
        }

        /// <summary>
        ///   Gets the defaultActionName for the context menu.
        /// </summary>
        /// <value>The default action name for the context menu.</value>
        public override string DefaultActionName
        {
            get
            {
                return Resources.Edit;
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public override string Description
        {
            get
            {
                return Resources.ConfigureApplicationAlarmsWarnings;
            }
        }

        /// <summary>
        /// Gets the help topic.
        /// </summary>
        /// <value>The help topic.</value>
        public override string HelpTopic
        {
            get
            {
                return "Alarms";
            }
        }

        /// <summary>
        ///   Gets the icon.
        /// </summary>
        /// <value>The icon.</value>
        public override ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage(new Uri("/Resources/16/alarm.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <value>The text.</value>
        public override string Text
        {
            get
            {
                return Resources.Alarms;
            }
        }

        /// <summary>
        ///   Method indicating whether the component may contain children.
        /// </summary>
        /// <returns>false always for this implementation.</returns>
        public override bool CanHaveChildren()
        {
            // The node never expands; individual alarms are edited in the alarm editor, not shown
            // as tree children.
            return false;
        }

        /// <summary>
        ///   Executes default command when the user double clicks on the node.
        /// </summary>
        public override void ExecuteDefaultAction()
        {
            this.Edit();
        }

        /// <summary>
        /// Load alarms from a CSV file.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1116:SplitParametersMustStartOnLineAfterDeclaration", Justification = "Reviewed.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1117:ParametersMustBeOnSameLineOrSeparateLines", Justification = "Reviewed.")]
        public void LoadFromCsv()
        {
            var fileNameDialog = new OpenFileDialog
            {
                Filter = Constants.CsvFileFilter,
                RestoreDirectory = true
            };

            // ShowDialog returns a nullable bool. Convert.ToBoolean maps null to false, so only an
            // explicit OK continues.
            if (Convert.ToBoolean(fileNameDialog.ShowDialog()))
            {
                // Any exception from the import is shown to the user with its message instead of
                // propagating out of the menu command.
                try
                {
                    // The timing covers only the import itself, not the dialog or the message box.
                    var stopWatch = Stopwatch.StartNew();
                    AlarmsExporter.Import(fileNameDialog.FileName);
                    stopWatch.Stop();
                    Logger.Trace("Import (load from CSV) Alarms took... {0}", stopWatch.ElapsedMilliseconds);
                    MessageBoxHelper.ShowInformation(string.Format(Resources.ImportTook0ms, stopWatch.ElapsedMilliseconds), Resources.ImportSuccessful);
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.ShowError(string.Format(Resources.ErrorOccurredWhileImportingAlarms0, ex.Message), Resources.ImportFailed);
                }
            }
        }

        /// <summary>
        /// Save all alarms to a CSV file.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1116:SplitParametersMustStartOnLineAfterDeclaration", Justification = "Reviewed.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1117:ParametersMustBeOnSameLineOrSeparateLines", Justification = "Reviewed.")]
        public void SaveToCsv()
        {
            // The suggested file name defaults to the current project name.
            var saveFileDialog = new SaveFileDialog
            {
                Filter = Constants.CsvFileFilter,
                RestoreDirectory = true,
                FileName = ProjectNodeBase.ProjectName
            };
            // A cancelled or closed dialog leaves the alarms untouched and shows no message.
            if (!Convert.ToBoolean(saveFileDialog.ShowDialog()))
            {
                return;
            }

            try
            {
                var stopWatch = Stopwatch.StartNew();
                // Only children that are Alarm instances are exported. The list is copied first,
                // so the export works on a snapshot of the current children.
                var list = this.alarmNumerator.ChildComponents.OfType<Alarm>().ToList();
                AlarmsExporter.Export(saveFileDialog.FileName, list);
                stopWatch.Stop();
                var message = string.Format(Resources.ExportTook0ms, stopWatch.ElapsedMilliseconds);
                MessageBoxHelper.ShowInformation(message, Resources.ExportSuccessful);
                // The trace is written after the success box is closed, so it is skipped if
                // showing the box throws.
                Logger.Trace(message);
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError(string.Format(Resources.ErrorOccurredWhileExportingAlarms0, ex.Message), Resources.ExportFailed);
            }
        }

        /// <summary>
        /// Opens this instance.
        /// </summary>
        private void Edit()
        {
            // The empty string passes no extra argument to the editor, which opens on the alarm
            // event service as a whole.
            this.documentManager.OpenEditor(this.alarmNumerator, string.Empty);
        }

        /// <summary>Initializes static members of the <see cref="AlarmNode"/> class.</summary>
        static AlarmNode()
        {
            // The logger is created once per type and shared by all instances.
            Logger = LogManager.GetLogger(typeof(AlarmNode));
        }
    }
}
