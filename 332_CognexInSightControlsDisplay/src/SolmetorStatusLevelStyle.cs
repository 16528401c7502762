/*
 * Lists three COM-visible status level display styles, with explicit values 0 to 2.
 */
namespace Cognex.InSight.Controls.Display {
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum SolmetorStatusLevelStyle {
        
        Geometric = 0,
        
        OKorNG = 1,
        
        Check = 2,
    }
}
