namespace Cognex.InSight.Controls.UI.Behavior
{
    /// <summary>
    /// Sometimes it might be desirable to implement special layout behaviors in a <see cref="Dialog"/>.
    /// </summary>
    public struct LayoutConstraints
    {
        /// <summary>
        /// Defaults to false, as a default struct leaves every flag off.
        /// </summary>
        public bool ButtonsShouldAutosize
        {
            get;
            set;
        }
    }
}
