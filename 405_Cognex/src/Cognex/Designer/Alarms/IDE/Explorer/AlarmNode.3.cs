/*
 * Explorer tree node for an application's alarm configuration, exported through MEF as a
 * SystemBaseNode. It is a leaf whose default action opens the alarm editor on the node's Subject.
 * LoadFromCsv and SaveToCsv each ask the user for a CSV path, time the AlarmsExporter call with a
 * Stopwatch, and report either the elapsed milliseconds or the exception message in a message box.
 * Saving reads the Subject as a ProjectComponentContainer and exports only its child components of
 * type Alarm. Both methods are called from the context menu entries that show only when a single
 * AlarmNode is selected.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Cognex.Designer.Alarms.IDE.Properties;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Microsoft.Win32;

namespace Cognex.Designer.Alarms.IDE.Explorer
{
    [Export(typeof(SystemBaseNode))]
    public class AlarmNode : SystemBaseNode
    {
	    /// <summary>
	    /// Set once in the static constructor and used here only to trace import and export
	    /// timings.
	    /// </summary>
	    private static readonly ILogger log;

	    public override string DefaultActionName => Resources.Edit;

	    public override string Description => Resources.ConfigureApplicationAlarmsWarnings;

	    public override string HelpTopic => "Configuring_Application_Alarms_and_Warnings";

	    public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("Cognex.Designer.Alarms.IDE;Component/_SharedResources/AlarmsNode_16x16.png",UriKind.Relative));

	    public override string Text => Resources.Alarms;

	    public override bool CanHaveChildren()
	    {
		    // Returning false keeps this node a leaf, so nothing appears under it in the explorer.
		    return false;
	    }

	    public override void ExecuteDefaultAction()
	    {
		    OpenAlarmsEditor();
	    }

	    public void LoadFromCsv()
	    {
		    OpenFileDialog openFileDialog = new OpenFileDialog
		    {
			    Filter = "CSV Files (.csv)|*.csv",
			    RestoreDirectory = true
		    };
		    // ShowDialog returns a nullable bool, so any result other than true, such as a
		    // cancelled dialog, returns here without importing.
		    if (openFileDialog.ShowDialog() != true)
		    {
			    return;
		    }
		    // An exception thrown by the import is caught and shown with its message rather than
		    // propagated, and nothing is logged in that case.
		    try
		    {
			    Stopwatch stopwatch = Stopwatch.StartNew();
			    AlarmsExporter.Import(openFileDialog.FileName);
			    stopwatch.Stop();
			    // The same resource format string serves both the trace entry and the success
			    // message.
			    log.Trace(Resources.ImportTook0ms, stopwatch.ElapsedMilliseconds);
			    MessageBoxHelper.ShowInformation(string.Format(Resources.ImportTook0ms, stopwatch.ElapsedMilliseconds), Resources.ImportSuccessful);
		    }
		    catch (Exception ex)
		    {
			    MessageBoxHelper.ShowError(string.Format(Resources.ErrorOccurredWhileImportingAlarms0, ex.Message), Resources.ImportFailed);
		    }
	    }

	    public void SaveToCsv()
	    {
		    SaveFileDialog saveFileDialog = new SaveFileDialog
		    {
			    Filter = "CSV Files (.csv)|*.csv",
			    RestoreDirectory = true,
			    FileName = Resources.AlarmConfiguration
		    };
		    // A cancelled save dialog ends here before any alarms are gathered or written.
		    if (saveFileDialog.ShowDialog() != true)
		    {
			    return;
		    }
		    try
		    {
			    Stopwatch stopwatch = Stopwatch.StartNew();
			    // The cast throws InvalidCastException if Subject is not a
			    // ProjectComponentContainer, and the catch below reports it as a failed export;
			    // components that are not Alarm are left out of the file.
			    List<Alarm> list = ((ProjectComponentContainer)base.Subject).ChildComponents.OfType<Alarm>().ToList();
			    AlarmsExporter.Export(saveFileDialog.FileName, list);
			    stopwatch.Stop();
			    string message = string.Format(Resources.ExportTook0ms, stopwatch.ElapsedMilliseconds);
			    Cognex.Designer.UI.Utils.MessageBoxHelper.ShowInformation(message, Resources.ExportSuccessful);
			    log.Trace(message);
		    }
		    catch (Exception ex)
		    {
			    Cognex.Designer.UI.Utils.MessageBoxHelper.ShowError(string.Format(Resources.ErrorOccurredWhileExportingAlarms0, ex.Message), Resources.ExportFailed);
		    }
	    }

	    private void OpenAlarmsEditor()
	    {
		    DesignerEditorBaseCommands.OpenEditor((IApplicationComponent)base.Subject, "");
	    }

	    [MethodImpl(MethodImplOptions.NoInlining)]
	    static AlarmNode()
	    {
		    log = LogManager.GetLogger(typeof(AlarmNode));
	    }
    }
}
