/*
 * Gives each mask graphic setting a numeric identifier, covering color and visibility as well as
 * the image, offsets and transparency map.
 */
namespace Cognex.VisionPro.Interop
{
		public enum CogMaskGraphicStateIDs
		{
				// Fields
				cogMaskGraphic_Color = 16846859,
				cogMaskGraphic_ColorMap = 16879691,
				cogMaskGraphic_GraphicDOFEnable = 16846875,
				cogMaskGraphic_Image = 16879635,
				cogMaskGraphic_Interactive = 16846863,
				cogMaskGraphic_LineStyle = 16846860,
				cogMaskGraphic_LineWidthInScreenPixels = 16846861,
				cogMaskGraphic_OffsetX = 16879636,
				cogMaskGraphic_OffsetY = 16879690,
				cogMaskGraphic_SelectedSpaceName = 16846857,
				cogMaskGraphic_TipText = 16846871,
				/// <summary>
				/// Same value as the DispId on both TransparencyMap accessors.
				/// </summary>
				cogMaskGraphic_TransparencyMap = 16879692,
				cogMaskGraphic_Visible = 16846858
		}
}
