namespace InteractionBehaviors
{
    /// <summary>
    /// A control that lays out its own visual states; the interaction-state controller asks it to refresh them.
    /// </summary>
    internal interface VisualStateControl
    {
        void UpdateVisualState(bool useTransitions);
    }
}
