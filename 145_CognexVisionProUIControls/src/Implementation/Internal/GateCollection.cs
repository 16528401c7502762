namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	/// <summary>
	/// GateCollection that tracks a member property value (for all elements in collection) and raises Changed events on the GateCollection.
	/// </summary>
	public class GateCollection<T> : GateCollectionBase<T>
	{
		/// <summary>
		/// Each element of the collection gets its own Gate watching the same paths.
		/// </summary>
		public GateCollection(EditControlBase editControl, Rbbt.ICollectionEvents<T> subject, params string[] paths)
			: base(editControl, subject, (c, s, p) => new Gate(c, s, p), paths) { }
	}
}
