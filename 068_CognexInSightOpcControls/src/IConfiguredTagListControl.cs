using System;
using Cognex.InSight.Sensor;
using Cognex.InSight.Opc.Server;

// there are instances where we check messages in the catch statement and throw new exceptions
#pragma warning disable 1574

namespace Cognex.InSight.Opc.Controls
{
	internal interface IConfiguredTagListControl
	{
		// immutable!
		int							NumberOfCopiedTags { get; }

		// these properties are needed for queue the jobs up so they run on the UI thread
		// we're leaving the original property sets so we don't break old code, but we need these too
		bool						InvokeRequired { get; }
		/// <summary>
		/// Read and written by callers.
		/// </summary>
		bool						ShowUpdates { get; set; }

		/// <summary>
		/// The sensor whose tags are shown; used by ShowSelectedSensorsTags.
		/// </summary>
		OpcInSightConfig			ActiveSensor { get; set; }

		// set the subject data directly not requiring the event stream
		OpcServerConfiguration		Subject { set; }

		// sets an error message to display in the listbox as a - TagList Error graphic in each tag's area
		string						ErrorCondition { get; }

		// select all the tags in the control's view
		void						SelectAllTags();

		// pastes the new tags in and return the number pasted
		int							PasteTags();

		// take the selected tags and deep copies to a new collection so we can paste when needed
		void						CopySelectedTags();

		// this approach is preferred because we know the family of usage - no one else will use the invoke family or begin invoke family
		System.IAsyncResult			BeginInvoke(Delegate method, object[] args);
		/// <summary>
		/// Along with InvokeRequired, this lets worker threads pass tag updates to the UI thread.
		/// </summary>
		object						Invoke(Delegate method, object[] args);

		// loops through the control after an update and makes sure it shows the right values
		// this is where a lot of communication may happen since the control shows a lot of info
		// even for the list control because we need to cache the values to display icons in the correct state
		void						UpdateTags(OpcItemValue[] itemValues);

		// will edit the tag specified by the model
		// this allows another entity (who listens to the updated queue)
		// to loosely update this control
		void						EditSelectedTag();

		// add a new 
		void						AddNewTag();

		// removal of the selected tags from the corresponding row in the collection
		// do not wrap this call because we change the collection's tag value below
		// or there will be problems
		void						RemoveSelectedTags();

		/// <summary>
		/// Shows the tags of every configured sensor, not only the active one.
		/// </summary>
		void						ShowAllTags();

		/// <summary>
		/// Shows only the tags of ActiveSensor.
		/// </summary>
		void						ShowSelectedSensorsTags();

		// removes all tags from the control
		void						Clear();

	}
}
