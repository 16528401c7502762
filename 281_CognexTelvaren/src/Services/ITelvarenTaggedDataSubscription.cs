using System;

using Cognex.Telvaren.Data;

namespace Cognex.Telvaren.Services
{
	/// <summary>
	/// Returned by ITelvarenTaggedValueService.Subscribe for a set of tags. Consumers should not
	/// rely on Values following the order the tags were requested in, so look values up by Tag.
	/// AddTags and RemoveTags change the tracked set on this same object, so handlers attached to
	/// ValuesUpdated stay attached.
	/// </summary>
	public interface ITelvarenTaggedDataSubscription
	{
		/// <summary>
		/// Notifies the data subscriber that the underlying data has changed.
		/// Actual changes to the data should be done by changing the tag values
		/// using SetValue.
		/// SetValue doesn't have to perform the task immediately, it can use 
		/// Throttling or network batchign if it needs to.
		/// </summary>
		event EventHandler ValuesUpdated;
		
		/// <summary>
		/// Returns an array of all the values being tracked by this subscription
		/// This list is available when subscribed and is updated.
		/// The order in which these values are returned isn't guaranteed to be           ///  related to how the tags where requested in the original subscription
		/// </summary>
		ITelvarenTaggedValue[] Values{get;}

		/// <summary>
		/// changes the tags that are part of this subscription. This is a more 
		/// efficienty mechanism than removing the subscription and resubscribing.
		/// </summary>
		/// <param name="NewTags">The tags we want to add to the current list of 
		/// subscribed tags</param>
		void AddTags(string[] NewTags);
		
		/// <summary>
		/// changes the tags that are part of this subscription. This is a more 
		/// efficienty mechanism than removing the subscription and resubscribing.
		/// </summary>
		/// <param name="TagsToRemove">The tags we want to remove to the current list 
		/// of subscribed tags</param>
		void RemoveTags(string[] TagsToRemove);
	}

}
