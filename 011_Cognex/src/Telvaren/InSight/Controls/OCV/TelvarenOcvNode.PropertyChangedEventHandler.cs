namespace Cognex.Telvaren.InSight.Controls.OCV
{
    /// <summary>
    /// Represents the method that handles property changing and changed events an TelvarenOcvNode object.
    /// </summary>
    /// <typeparam name="T">The type of the property.</typeparam>
    /// <param name="sender">The object raising the event.</param>
    /// <param name="e">A <see cref="TelvarenOcvNodePropertyChangedEventArgs{T}"/> for this event.</param>
    public delegate void TelvarenOcvNodePropertyChangedEventHandler<T>(object sender, TelvarenOcvNodePropertyChangedEventArgs<T> e);
}
