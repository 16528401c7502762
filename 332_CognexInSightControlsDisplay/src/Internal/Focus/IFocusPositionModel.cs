namespace Cognex.InSight.Controls.Display.Internal.Focus
{
    /// <summary>
    ///  A basic focus interface used to describe how to get focus information about
    ///  a model.
    /// </summary>
    interface IFocusPositionModel
    {
        /// <summary>
        /// Callers should check this before relying on any auto focus behavior.
        /// </summary>
        bool IsAutoFocusSupported();

        /// <summary>
        /// Returns a position in the same integer units as GetCurrentPosition.
        /// </summary>
        int GetDefaultPosition();

        int GetCurrentPosition();
    }
}
