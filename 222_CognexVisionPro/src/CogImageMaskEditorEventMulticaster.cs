/*
 * Holds the owning CogImageMaskEdit for the interop editor interface but forwards no callbacks.
 */
namespace Cognex.VisionPro
{
	public class CogImageMaskEditorEventMulticaster : Cognex.VisionPro.Interop.__CogImageMaskEditor
	{
		private CogImageMaskEdit parent;
		
		public CogImageMaskEditorEventMulticaster(CogImageMaskEdit parent)
		{
			this.parent = parent;
		}
	}
}
