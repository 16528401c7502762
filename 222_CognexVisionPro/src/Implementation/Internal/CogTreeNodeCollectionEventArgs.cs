namespace Cognex.VisionPro.Implementation.Internal
{
	/// <summary>
	/// Cancels the insertion
	/// </summary>
	public delegate void CogTreeNodeCollectionInsertCancelEventHandler(object sender, CogTreeNodeCollectionInsertCancelEventArgs e);

	/// <summary>
	/// Cancels the removal
	/// </summary>
	public delegate void CogTreeNodeCollectionRemoveCancelEventHandler(object sender, CogTreeNodeCollectionRemoveEventArgs e);

	/// <summary>
	/// Event notification for insertion
	/// </summary>
	public delegate void CogTreeNodeCollectionInsertEventHandler(object sender, CogTreeNodeCollectionInsertEventArgs e);

	/// <summary>
	/// Event notification for Removal
	/// </summary>
	public delegate void CogTreeNodeCollectionRemoveEventHandler(object sender, CogTreeNodeCollectionRemoveEventArgs e);
}
