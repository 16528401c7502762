/*
 * Deletes a job by name. It exposes whether deletion is enabled and raises an event when that
 * changes.
 */
using System;

namespace Cognex.Telvaren.ComponentModel
{
    public interface ITelvarenDeleteJobService
    {
        void DeleteJob(string jobName);
        bool DeleteJobEnabled { get; }
        event EventHandler DeleteJobEnabledChanged;
    }
}
