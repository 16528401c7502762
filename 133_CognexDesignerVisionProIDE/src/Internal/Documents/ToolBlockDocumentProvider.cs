/*
 * Supplies the IDE with tool-block documents for VisionProToolBlock subjects as a shared exported
 * provider. The window manager and sequence runner factory from the importing constructor are kept
 * only so they can be passed into each ToolBlockEditor it creates. Each document is paired with a
 * general property grid and a tool-block toolbox.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.UI.Utils;
namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
[Shared]
[Export(typeof(IDocumentProvider))]
internal class ToolBlockDocumentProvider : DocumentProvider<VisionProToolBlock>
	{
		[ImportingConstructor]
		public ToolBlockDocumentProvider(IDevEnvModeProvider modeProvider, IWindowManager windowManager, ISequenceRunnerFactory factory) : base(modeProvider, false)
		{
			this._windowManager = windowManager;
			this._sequenceRunnerFactory = factory;
		}
		public override bool CanOpen(IApplicationComponent subject, string path)
		{
			// Only subjects without a path are accepted; any non-empty path is rejected.
			return base.CanOpen(subject, path) && string.IsNullOrEmpty(path);
		}
		public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
		{
			ToolBlockEditor result = new ToolBlockEditor(base.ModeProvider, this._windowManager, this._sequenceRunnerFactory);
			// The subject is assigned after construction, so the editor already holds its services
			// when it first sees the subject.
			result.Subject = subject;
			return result;
		}
		protected override EditorContent GetPropertyEdit()
		{
			return new PropertyGridToolbox(base.ModeProvider);
		}
		protected override EditorContent GetToolboxEdit()
		{
			return new ToolBlockToolBox(base.ModeProvider);
		}
		private readonly IWindowManager _windowManager;
		private readonly ISequenceRunnerFactory _sequenceRunnerFactory;
	}
}
