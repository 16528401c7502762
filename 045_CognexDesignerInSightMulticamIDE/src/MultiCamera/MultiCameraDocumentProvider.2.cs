/*
 * Supplies the IDE document editor for MultiCameraBlock components and is exported for composition
 * as an IDocumentProvider. The constructor keeps the injected view manager and result provider
 * factory, and CreateDocument hands both, with the base mode provider, to each new
 * MultiCameraEditor. The property pane gets a MultiCameraProperties view, and no toolbox content
 * is offered.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using System.Composition;

namespace Cognex.Designer.InSight.Multicam.IDE.MultiCamera
{
	[Export(typeof(IDocumentProvider))]
	public class MultiCameraDocumentProvider : DocumentProvider<MultiCameraBlock>
	{
		private readonly IDevEnvViewManager _viewManager;

		private readonly IResultProviderFactory _resultProviderFactory;

		[ImportingConstructor]
		public MultiCameraDocumentProvider(IDevEnvModeProvider modeProvider, IDevEnvViewManager viewManager, IResultProviderFactory resultProvider)
			: base(modeProvider, true)
		{
			_resultProviderFactory = resultProvider;
			_viewManager = viewManager;
		}

		public override bool CanOpen(IApplicationComponent subject, string path = "")
		{
			if (base.CanOpen(subject, path) && subject is MultiCameraBlock)
			{
				// Only a blank or whitespace path is accepted, so the block opens as a whole; any
				// other path returns false even for a MultiCameraBlock.
				return string.IsNullOrWhiteSpace(path);
			}
			return false;
		}

		protected override EditorContent GetPropertyEdit()
		{
			return new MultiCameraProperties(new MultiCameraPropertiesViewModel(), base.ModeProvider);
		}

		protected override EditorContent GetToolboxEdit()
		{
			return null;
		}

		public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
		{
			return new MultiCameraEditor(new MultiCameraEditorViewModel(), base.ModeProvider, _resultProviderFactory, _viewManager)
			{
				Subject = subject
			};
		}
	}
}
