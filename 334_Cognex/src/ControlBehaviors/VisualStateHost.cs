namespace ControlBehaviors
{
    /// <summary>
    /// A control that lays out its own visual states; the click-state behavior asks it to refresh them.
    /// </summary>
    internal interface VisualStateHost
    {
        void UpdateVisualState(bool useTransitions);
    }
}
