/*
 * Cross graphic styles numbered explicitly 0 to 5, which add a score, label, found flag or scale.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public enum EasyEditCrossStyle
    {
        CrossSimple = 0,
        CrossWithScore = 1,
        CrossWithLabel = 2,
        CrossWithFound = 3,
        CrossWithScoreScale = 4,
        CrossWithScoreScaleFound = 5
    }
}
