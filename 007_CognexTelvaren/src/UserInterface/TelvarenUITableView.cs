/*
 * Content element whose view is a TelvarenTableView with a fixed appearance. The view uses a light
 * gray background and allows column spanning. Its preferred size is taken from the element's Width
 * and Height. It has three text formats: normal is dark blue on light gray, selected is dark blue
 * on white, and disabled is white on light gray.
 */
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.View;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;

namespace Cognex.Telvaren.UserInterface
{
    public class TelvarenUITableView : TelvarenUIContentElement
    {
        public TelvarenUITableView()
        {

        }

        internal override ITelvarenView InternalCreateView()
        {
            TelvarenTableView view = new TelvarenTableView(this, true);
            view.BackBrush = TelvarenBrushes.LightGray;
            view.AllowColumnSpanning = true;
            // The element's Width and Height are handed to the view as its preferred size through
            // the unscaled setter.
            view.SetPreferredSizeUnscaled(new TelvarenVector2F(Width, Height));
            view.DrawingFormat = new TelvarenDrawingFormat(TelvarenStringFormat.Default, TelvarenFonts.SansSerif1, TelvarenColors.DarkBlue, TelvarenColors.LightGray);
            view.SelectedDrawingFormat = new TelvarenDrawingFormat(TelvarenStringFormat.Default, TelvarenFonts.SansSerif1, TelvarenColors.DarkBlue, TelvarenColors.White);
            view.DisabledDrawingFormat = new TelvarenDrawingFormat(TelvarenStringFormat.Default, TelvarenFonts.SansSerif1, TelvarenColors.White, TelvarenColors.LightGray);
            return view;
        }
        internal override string ElementName
        {
            get
            {
                return "telvaren:TableView";
            }
        }
    }
}
