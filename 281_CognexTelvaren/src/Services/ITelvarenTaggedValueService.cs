using System;

using Cognex.Telvaren.Data;

namespace Cognex.Telvaren.Services
{
	/// <summary>
	/// Provides the holder of the datarepresented by lists of tags access to 
	/// an instance of that data.
	/// It does not provide the ability to modify the lists of tags or trigger 
	/// any of the events.
	/// </summary>
	public interface ITelvarenTaggedValueService
	{
		/// <summary>
		/// Notifies anybody subscribed to this event that the master values 
		/// in the underlying data have changed. 
		/// The event args contain the list of tags that have been updated.
		/// </summary>
		event EventHandler TaggedDataUpdate;
		
		/// <summary>
		/// Notifies anybody subscribed to this event that the list of tags 
		/// available from GetTags() has changed. 
		/// </summary>
		event EventHandler TagsUpdate;

		/// <summary>
		/// Returns a snapshot of all the data, the tags, and the metadata for 
		/// the underlying data.
		/// </summary>
		ITelvarenTaggedValueMetadata GetMetadata(string Tag);

		/// <summary>
		/// The publisher of the tagged value service provides a collection of 
		/// tags.
		/// These tags are the base elements that the <c>GetValue</c> supports.
		/// </summary>
		/// <returns>An array of tags available from this service</returns>
		///
		string[] GetTags();

		///<summary>
		/// The publisher of the tagged value data allows the caller to search for 
		/// particular tags or sets of tags by partially defining a tag and using 
		/// the * as a wild card. 
		/// For Example, GetTagsLike("Frame:*") might returns all frame properties
		/// such as FrameItem, Frame:State, etc.
		/// </summary>
		/// <param name="MatchString">The search string with * as the wild card </param>
		/// <returns> An array of tags matching the search string</returns>
		string[] GetTagsLike(string MatchString);

		/// <summary>
		///  The publisher of the tagged value data allows the caller to search for 
		/// particular group  of tags by category.
		/// For Example, GetTagsByCategory("Boolean") might returns all boolean 
		/// properties of the data set.
		///</summary>
		/// <param name="Category">The category to find tags for </param>
		/// <returns> An array of tags matching the search string</returns>
		string[] GetTagsByCategory(string Category);
		
		///<summary>
		/// This method allows that tagged data service subscribe to the 
		/// <c>TaggedDataUpdate</c> for any value indicated by the tags passed to
		/// the function.
		/// The same return value is also available via the uber collection.
		///</summary>
		/// <param name="Tags">The list of tags to subscribe to changes on</param>
		/// <returns>The Subscription object that contains the metadata, objects, and 
		/// the subscription to the event for the tags requested</returns> 
		ITelvarenTaggedDataSubscription Subscribe(string[] Tags);

		/// <summary>
		/// Returns a value for the given Tag
		/// </summary>
		/// <param name="Tag">The Tag in question, Tag also covers the leaf nodes 
		/// of metadata.</param>
		/// <returns>the value for that Tag</returns>
		ITelvarenTaggedValue GetValue(string Tag);
	}

}
