/*
 * Declares job switching in three layers. The base interface lists job names, changes the job, and
 * raises events when the enabled flag or the active job name changes. The second interface adds a
 * settable current storage location and the list of locations to choose from. The third adds an
 * array of images for those locations.
 */
using System;
using System.Drawing;

namespace Cognex.Telvaren.ComponentModel
{
    public interface ITelvarenChangeJobService
    {
        string[] GetJobNames();
        void ChangeJob(string jobName, bool startupJob);
        bool ChangeJobEnabled { get; }
        event EventHandler ChangeJobEnabledChanged;
        string ActiveJobName { get; }
        event EventHandler ActiveJobNameChanged;
        string JobText { get; }
        string JobFileExtension { get; }
    }

    public interface ITelvarenChangeJobServiceWithLocation : ITelvarenChangeJobService
    {
        string CurrentJobStorageLocation { get; set; }
        string[] CurrentJobStorageLocations { get; }
    }

    public interface ITelvarenChangeJobServiceWithLocationIcons : ITelvarenChangeJobServiceWithLocation
    {
        Image[] CurrentJobStorageLocationIcons { get; }
    }
}
