/*
 * Restricts the IDE to a spreadsheet-only mode and, once a project has loaded, deploys it to the
 * controller and runs it again. Most overrides check the incoming runtime type, id or value
 * against one of the fixed exclusion arrays and answer true unless it is listed there. The tag
 * browser, dynamic command and navigation checks use their own rules instead. After each project
 * load, the register's single sequence gets a runner. A remote runner is deployed and rerun inside
 * a progress scope, and the runner is always disposed afterwards.
 */
using System;
using System.Composition;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.InSight.IDE.Actions.CameraEditor;
using Cognex.Designer.InSight.IDE.Exports.SequenceResults;
using Cognex.Designer.InSight.IDE.SpreadsheetBlock;
using Cognex.Designer.InSight.Multicam.IDE.Properties;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Actions.Internal.Tools;
using Cognex.Designer.IDE.Actions.Internal.View;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Documents.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Designer.IDE.Views.Internal.ViewModels;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Remote;
using Cognex.Designer.Scripting.IDE.Actions;
using Cognex.Designer.Sequences.IDE.Internal.Actions.Project;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Utils.Operations;
using Cognex.Designer.WebHMI.IDE.Actions.Internal.Project;
using Cognex.Diagnostics.Logging;


namespace Cognex.Designer.InSight.Multicam.IDE.Exports
{
    using Resources = Cognex.Designer.InSight.Multicam.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

	/// <summary>
	/// Exported both as IUserView and as its own concrete type, and marked Shared so that both
	/// exports resolve to the same instance.
	/// </summary>
	[Export(typeof(IUserView))]
	[Export(typeof(SpreadsheetUserView))]
	[Shared]
	public class SpreadsheetUserView : UserViewWithToolbarBase
	{
		/// <summary>
		/// Same value that LayoutID returns.
		/// </summary>
		public const string SpreadsheetViewLayoutID = "SpreadsheetView";

		private static readonly ILogger logger = LogManager.GetLogger(typeof(SpreadsheetUserView));

		private readonly ISequenceRunnerFactory _seqeunceRunnerFactory;

		private readonly IRegister _register;

		private readonly IHostApplication _hostApplication;

		private readonly IProgressScopeProvider _progressScopeProvider;

		private readonly IDeploymentService _deploymentService;

		/// <summary>
		/// Consulted by IsTemplateTypeSupported.
		/// </summary>
		private readonly TemplateType[] _unsupportedTemplateTypes = new TemplateType[]
		{
			TemplateType.Block,
			TemplateType.Task,
			TemplateType.Script,
			TemplateType.Tag
		};

		private readonly Type[] _unsupportedSettings = new Type[]
		{
			typeof(SequenceEditorSettings)
		};

		/// <summary>
		/// Editors of these types can only be closed while the host application is shutting down.
		/// </summary>
		private readonly Type[] _unsupportedDocuments = new Type[]
		{
			typeof(SpreadsheetBlockEditor)
		};

		private readonly Type[] _unsupportedToolWindows = new Type[]
		{
			typeof(TagEditor),
			typeof(SequenceEditor),
			typeof(DevExplorerTwo),
			typeof(ErrorViewer)
		};

		/// <summary>
		/// Compared with a component's exact runtime type, so a subclass of a listed type is not
		/// excluded.
		/// </summary>
		private readonly Type[] _unsupportedComponents = new Type[]
		{
			typeof(MemoryTagService),
			typeof(Sequence),
			typeof(Cognex.Designer.Sequences.Internal.Task)
		};

		private readonly Type[] _unsupportedActions = new Type[]
		{
			typeof(ShowFindAndReplaceMenuAction),
			typeof(ShowFindMenuAction),
			typeof(ShowSearchAction),
			typeof(ShowWatchListAction),
			typeof(ShowErrorsAction),
			typeof(ShowExplorerAction),
			typeof(ShowScriptBrowserAction),
			typeof(NewTaskAction),
			typeof(NewWebPageAction),
			typeof(GetAsBlockInputAction),
			typeof(SetAsBlockOutputAction)
		};

		/// <summary>
		/// Despite the name, these ids are checked by the string overload of IsMenuItemSupported.
		/// </summary>
		private readonly string[] _unsupportedUIFeatures = new string[]
		{
			LogonViewModel.LogonViewModelName,
			RemoteSettings.RemoteUITypeName
		};

		/// <summary>
		/// Checked by IsUIFeatureSupported; the tag editor appears as a literal string rather than
		/// a layout constant.
		/// </summary>
		private readonly string[] _unsupportedLayoutFeatures = new string[]
		{
			ErrorViewer.LayoutID,
			"TagEditor",
			DevExplorerTwo.LayoutID,
			PropertiesEditor.LayoutID,
			RemoteDebugManager.ComponentProviderID,
			WebPagesManager.ComponentProviderID,
			SequenceFileEditor.DocumentTypeName
		};

		[ImportingConstructor]
		public SpreadsheetUserView(ISequenceRunnerFactory seqeunceRunnerFactory, IRegister register, IHostApplication hostApplication, IProgressScopeProvider scopeProvider, IDeploymentService deploymentService)
		{
			_seqeunceRunnerFactory = seqeunceRunnerFactory;
			_register = register;
			_hostApplication = hostApplication;
			_progressScopeProvider = scopeProvider;
			_deploymentService = deploymentService;
		}

		public override string LayoutID => "SpreadsheetView";

		public override SavedLayout GetDefaultLayout()
		{
			string manifestResourceName = "Cognex.Designer.InSight.Multicam.IDE.Exports.SpreadsheetUserView.xml";
			// The resource name must match the embedded file exactly; GetManifestResourceStream
			// returns null when no resource has that name, and that null is what SavedLayout
			// receives.
			return new SavedLayout(Assembly.GetAssembly(GetType()).GetManifestResourceStream(manifestResourceName));
		}

		public override bool IsMenuItemSupported(IMenuAction t)
		{
			// Exact type equality, so an action derived from a listed action stays supported.
			return !_unsupportedActions.Contains(t.GetType());
		}

		public override bool IsMenuItemSupported(string menuItemId)
		{
			return !_unsupportedUIFeatures.Contains(menuItemId);
		}

		public override bool IsEditorSupported(IApplicationComponent component)
		{
			return !_unsupportedComponents.Contains(component.GetType());
		}

		public override bool IsSettingSupported(Type value)
		{
			return !_unsupportedSettings.Contains(value);
		}

		public override bool IsToolWindowSupported(ToolViewModelBase t)
		{
			return !_unsupportedToolWindows.Contains(t.GetType());
		}

		public override bool CanCloseEditor(DocumentEditor editor)
		{
			if (_unsupportedDocuments.Contains(editor.GetType()))
			{
				// A spreadsheet block editor cannot be closed by the user, but it does not block
				// shutdown.
				return _hostApplication.IsShuttingDown;
			}
			return true;
		}

		public override bool IsTemplateTypeSupported(TemplateType modelType)
		{
			return !_unsupportedTemplateTypes.Contains(modelType);
		}

		public override bool TagBrowserFilter(IApplicationComponent component)
		{
			// Field tags are always hidden, and every other non-function component is shown.
			if (component is DotFieldTag)
			{
				return false;
			}
			if (!(component is IFunction iFunction))
			{
				return true;
			}
			// A function is shown only when it takes no arguments and returns void; for example, a
			// void function with one argument is hidden.
			if (iFunction.Arguments.Length != 0)
			{
				return false;
			}
			return iFunction.ReturnType == typeof(void);
		}

		public override bool IsDynamicCommandSupported(FunctionDescriptor functionDescriptor)
		{
			// Only void commands qualify. Compound functions, recognised by their name prefix,
			// must also take no arguments, while any other void function is allowed whatever its
			// arguments.
			if (functionDescriptor.ReturnType != typeof(void))
			{
				return false;
			}
			if (functionDescriptor.Name.StartsWith("Cognex.Designer.Sequences.Functions.CompoundFunction"))
			{
				return functionDescriptor.Arguments.Length == 0;
			}
			return true;
		}

		public override bool CanNavigate(IApplicationComponent component, string path)
		{
			// Recipe groups are never navigation targets; the path is not considered.
			if (component is RecipeGroup)
			{
				return false;
			}
			return true;
		}

		public override bool IsUIFeatureSupported(string feature)
		{
			return !_unsupportedLayoutFeatures.Contains(feature);
		}

		public async override System.Threading.Tasks.Task OnProjectLoadCompleted()
		{
			// Runs after every project load, so each load triggers a deployment attempt.
			await RunSequence();
		}

		private async System.Threading.Tasks.Task RunSequence()
		{
			ISequenceRunner sequenceRunner = null;
			// The progress scope covers the whole deployment and is disposed even if a step
			// throws.
			using (_progressScopeProvider.CreateScope(Resources.Deploying))
			{
				try
				{
					// Single throws when the register holds no Sequence or more than one. The
					// exception reaches the caller after the finally block runs, with the runner
					// still null.
					Sequence sequence = _register.GetAll().OfType<Sequence>().Single();
					sequenceRunner = _seqeunceRunnerFactory.CreateSequenceRunner(sequence);
					// Any runner that is not remote is created and then disposed without being
					// run.
					if (sequenceRunner is RemoteSequenceRunner remoteSequenceRunner)
					{
						// SendToController is awaited to completion before ReRun starts.
						await _deploymentService.SendToController();
						await remoteSequenceRunner.ReRun();
					}
				}
				finally
				{
					// The null check covers failures that happen before a runner exists.
					sequenceRunner?.Dispose();
				}
			}
		}
	}
}
