/*
 * Supplies the IDE with camera documents for VisionProCamera subjects as a shared exported
 * provider. It accepts only subjects with no path, creates a CameraEditor bound to the subject,
 * and pairs that editor with a camera property editor but no toolbox.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
[Export(typeof(IDocumentProvider))]
[Shared]
	internal class CameraDocumentProvider : DocumentProvider<VisionProCamera>
	{
		[ImportingConstructor]
		public CameraDocumentProvider(IDevEnvModeProvider modeProvider) : base(modeProvider, false)
		{
		}
		public override bool CanOpen(IApplicationComponent subject, string path)
		{
			return base.CanOpen(subject, path) && string.IsNullOrEmpty(path);
		}
		public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
		{
			return new CameraEditor(base.ModeProvider)
			{
				Subject = subject
			};
		}
		protected override EditorContent GetPropertyEdit()
		{
			return new CameraPropertyEdit(base.ModeProvider);
		}
		protected override EditorContent GetToolboxEdit()
		{
			// Camera documents offer no toolbox content.
			return null;
		}
	}
}
