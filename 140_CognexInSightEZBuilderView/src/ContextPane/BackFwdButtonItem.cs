/*
 * Names the parts of a back/forward button control and declares the handler delegate for clicks on
 * those parts.
 */
namespace Cognex.InSight.EZBuilderView.ContextPane {
    public enum BackFwdButtonItem {
        BackGround,
        BackButton,
        ForwardButton,
        DropDownArrow,
    }

    internal delegate void BackFwdButtonItemClickedEventHandler(object sender, BackFwdlButtonItemClickedEventArgs e);
}
