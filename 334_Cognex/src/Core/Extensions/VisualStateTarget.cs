namespace VisualStateTargets
{
    /// <summary>
    /// A control that lays out its own visual states; the interaction extensions ask it to refresh them.
    /// </summary>
    internal interface VisualStateTarget
    {
        void UpdateVisualState(bool useTransitions);
    }
}
