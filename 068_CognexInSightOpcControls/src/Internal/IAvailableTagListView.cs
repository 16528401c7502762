/*
 * View the available-tag controller drives: indexes for included and excluded job and predefined
 * tags, a DetectTime, and Fire methods that raise refresh and error notifications.
 */
namespace Cognex.InSight.Opc.Controls.Internal
{
	using Cognex.InSight.Sensor;

	internal interface IAvailableTagListView
	{
		int IncludedJobTagIndex
		{
			get;
		}

		int ExcludedJobTagIndex
		{
			get;
		}

		int IncludedPredefinedTagIndex
		{
			get;
		}

		int ExcludedPredefinedTagIndex
		{
			get;
		}

		bool HideSelection
		{
			set;
		}

		int DetectTime
		{
			get;
			set;
		}

		/// <summary>
		/// Passes three counts after a refresh: selected tags, job tags and predefined tags.
		/// </summary>
		void FireTagListRefreshed(int selectedCount, int jobTagCount, int predefinedTagCount);

		void FireErrorStateChanged(SolmetorHost sensor, string errorMessage);

		void FireErrorNoSensorOnAdd(SolmetorHost sensor);
	}
}
