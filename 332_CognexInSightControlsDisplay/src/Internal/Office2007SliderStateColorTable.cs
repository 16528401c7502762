// Written for this project: no part holds Office2007SliderStateColorTable. The slider color table keeps one for
// each state of the slider (default, mouse over, pressed, disabled); its callers only create them.
namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>The colors of the slider in one of its states.</summary>
    public class Office2007SliderStateColorTable
    {
    }
}
