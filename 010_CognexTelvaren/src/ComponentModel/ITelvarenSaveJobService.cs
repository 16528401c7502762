/*
 * Saves a job by name. It exposes whether saving is enabled and raises an event when that changes.
 */
using System;

namespace Cognex.Telvaren.ComponentModel
{
    public interface ITelvarenSaveJobService
    {
        void SaveJob(string jobName);
        bool SaveJobEnabled { get; }
        event EventHandler SaveJobEnabledChanged;
    }
}
