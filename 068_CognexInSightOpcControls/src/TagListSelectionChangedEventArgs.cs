using System;

using Cognex.InSight.Opc.Server;


namespace Cognex.InSight.Opc.Controls
{
	/// <summary>
	/// Event arguments for a change of the tag list selection
	/// </summary>
	public class TagListSelectionChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="numSelectedTags">number of selected tags</param>
		/// <param name="selectedInSight">the selected Insight</param>
		/// <param name="canBeEdited">whether the selected Insight can be edited</param>
		/// <param name="numberCopiedTags">the number of copied tags</param>
		public TagListSelectionChangedEventArgs(int numSelectedTags, OpcInSightConfig selectedInSight, bool canBeEdited, int numberCopiedTags)
		{
			// Initialize the new object
			NumberCopiedTags = numberCopiedTags;
			// Counts are stored as given; nothing checks that they are not negative.
			NumberSelectedTags = numSelectedTags;
			SelectedInSight = selectedInSight;
			// All properties are get-only, so the args cannot change while being passed between
			// handlers.
			CanBeEdited = canBeEdited;
		}

		/// <summary>
		/// Use this property to get the Insight that is selected
		/// </summary>
		public OpcInSightConfig SelectedInSight { get; }

		/// <summary>
		/// Use this property to get the number of tags that have been copied
		/// </summary>
		public int NumberCopiedTags { get; }

		/// <summary>
		/// Use this property to get the number of tags that are selected.
		/// </summary>
		public int NumberSelectedTags { get; }

		/// <summary>
		/// Use this property to determine whether tags can be edited, given the
		/// item (Insight or Host) on which the selection is based.
		/// </summary>
		public bool CanBeEdited { get; }
	}
}
