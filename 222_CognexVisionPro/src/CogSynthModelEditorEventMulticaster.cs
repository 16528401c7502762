/*
 * Relays the interop editor's file open, save and save-as callbacks to the owning
 * CogSynthModelEditor, wrapping each ref flag in an event object so handlers can change it.
 */
namespace Cognex.VisionPro
{
	public class CogSynthModelEditorEventMulticaster : Cognex.VisionPro.Interop.__CogSynthModelEditor
	{
		private CogSynthModelEditor parent;
		
		public CogSynthModelEditorEventMulticaster(CogSynthModelEditor parent)
		{
			this.parent = parent;
		}
		
		public virtual void FileSaveAs(ref bool overridden)
		{
			CogSynthModelEditor_FileSaveAsEvent e = new CogSynthModelEditor_FileSaveAsEvent(overridden);
			parent.RaiseOnFileSaveAs(parent, e);
			// Copies back whatever a handler set, so the caller sees the updated flag after the
			// event returns.
			overridden = e.overridden;
		}
		
		public virtual void FileSave(ref bool overridden)
		{
			CogSynthModelEditor_FileSaveEvent e = new CogSynthModelEditor_FileSaveEvent(overridden);
			parent.RaiseOnFileSave(parent, e);
			overridden = e.overridden;
		}
		
		public virtual void FileOpen(ref bool overridden)
		{
			CogSynthModelEditor_FileOpenEvent e = new CogSynthModelEditor_FileOpenEvent(overridden);
			parent.RaiseOnFileOpen(parent, e);
			overridden = e.overridden;
		}
	}
}
