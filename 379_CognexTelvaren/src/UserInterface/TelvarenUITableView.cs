/*
 * Declares a table element named "telvaren:TableView". Its view is a TelvarenTableView with column
 * spanning on, a light gray back brush and this element's Width and Height as the unscaled
 * preferred size.
 */
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.UserInterface
{
	/// <summary>
	/// Displays a table of values.
	/// </summary>
	public class TelvarenUITableView : TelvarenUIContentElement
	{
		internal override ITelvarenView InternalCreateView()
		{
			TelvarenTableView view = new TelvarenTableView(this, true)
			{
				BackBrush = TelvarenBrushes.LightGray,
				AllowColumnSpanning = true
			};
			view.SetPreferredSizeUnscaled(new TelvarenVector2F(Width, Height));
			// The normal, selected and disabled formats share the default string format and the
			// SansSerif1 font and differ only in colors. Selected rows put dark blue text on
			// white, and disabled rows put white text on light gray.
			view.DrawingFormat = new TelvarenDrawingFormat(TelvarenStringFormat.Default, TelvarenFonts.SansSerif1, TelvarenColors.DarkBlue, TelvarenColors.LightGray);
			view.SelectedDrawingFormat = new TelvarenDrawingFormat(TelvarenStringFormat.Default, TelvarenFonts.SansSerif1, TelvarenColors.DarkBlue, TelvarenColors.White);
			view.DisabledDrawingFormat = new TelvarenDrawingFormat(TelvarenStringFormat.Default, TelvarenFonts.SansSerif1, TelvarenColors.White, TelvarenColors.LightGray);
			return view;
		}

		internal override string ElementName
		{
			get { return "telvaren:TableView"; }
		}
	}
}
