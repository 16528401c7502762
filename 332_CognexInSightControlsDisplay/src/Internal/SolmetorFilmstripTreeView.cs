/*
 * Declares handler signatures for inserting into and removing from tree node collections, with
 * cancellable variants, plus the tooltip styles a tree view can use.
 */
namespace Cognex.InSight.Controls.Display.Internal {
    public delegate void SolmetorTreeNodeCollectionInsertEventHandler(object sender, SolmetorTreeNodeCollectionInsertEventArgs e);
    public delegate void SolmetorTreeNodeCollectionInsertCancelEventHandler(object sender, SolmetorTreeNodeCollectionInsertCancelEventArgs e);
    public delegate void SolmetorTreeNodeCollectionRemoveEventHandler(object sender, SolmetorTreeNodeCollectionRemoveEventArgs e);
    public delegate void SolmetorTreeNodeCollectionRemoveCancelEventHandler(object sender, SolmetorTreeNodeCollectionRemoveEventArgs e);


    /// <summary>
    /// Default is listed first, so it is the value 0 and the default of this enum.
    /// </summary>
    public enum SolmetorTreeViewToolTipStyleConstants
    {
        Default,
        RedDashed,
        Image
    }
}
