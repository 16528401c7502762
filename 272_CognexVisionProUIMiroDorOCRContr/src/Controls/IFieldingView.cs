/*
 * Lets a view expose, and have replaced, the OCR tool it works on.
 */
namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls
{
	using MivaNix.MiroDor;
	using Cognex.VisionProUI.Implementation.ViewFramework;

	public interface IFieldingView
	{
		OCRTool Subject { get; set; }
	}
}
