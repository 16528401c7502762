/*
 * Three column sizing modes: Fixed is 0, Auto 1, Percent 2.
 */
namespace Cognex.InSight.Controls.UI
{
    public enum ControlGridColumnSizeType
    {
        Fixed, 
        Auto,
        Percent,    
    }
}
