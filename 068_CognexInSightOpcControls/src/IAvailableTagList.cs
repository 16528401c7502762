/*
 * Declares what an available-tag list exposes: write-only sensor and configuration setters,
 * clearing, adding a tag group, refreshing, and a readable and writable DetectTime.
 */
using Cognex.InSight;
using Cognex.InSight.Sensor;
using Cognex.InSight.Opc.Server;

namespace Cognex.InSight.Opc.Controls
{
	public interface IAvailableTagList
	{
		SolmetorHost						ActiveSensor { set; }
		void						ClearList();
		void						AddTags(TagGroup whichTags);

		int							DetectTime { get; set; }
		void						ShowActiveSensorsTags();
		void						RefreshAvailableTags();

		OpcServerConfiguration		Subject { set; }
	}
}
