namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Marks the controls of this library (the themed wrappers of the suite's controls).
    /// </summary>
    public interface ICognexControl
    {
    }
}
