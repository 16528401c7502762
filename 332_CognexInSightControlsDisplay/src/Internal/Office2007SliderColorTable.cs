namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// This class defines the different colors to use when drawing different states of the 
  /// slider.
  /// </summary>
  public class Office2007SliderColorTable
  {
    /// <summary>
    /// This element defines the colors to use when drawing the unselected state for the bar.
    /// </summary>
    public Office2007SliderStateColorTable Default = new Office2007SliderStateColorTable();

    /// <summary>
    /// This element defines the colors to use when drawing the mouse over state of the bar.
    /// </summary>
    public Office2007SliderStateColorTable MouseOver = new Office2007SliderStateColorTable();

    /// <summary>
    /// This element defines the colors to use when drawing the pressed state of the bar.
    /// </summary>
    public Office2007SliderStateColorTable Pressed = new Office2007SliderStateColorTable();

    /// <summary>
    /// This element defines the colors to use when drawing the disabled state of the 
    /// bar.
    /// </summary>
    public Office2007SliderStateColorTable Disabled = new Office2007SliderStateColorTable();
  }
}
