/*
 * Reports trigger-configuration warnings for a multi-camera acquisition block during the IDE's
 * error search. ErrorSearch passes the component to WarnAboutMissingTriggers. That method checks
 * four camera slots and counts the enabled ones. It sorts each enabled device by whether its
 * trigger mode equals the software-trigger text. It then adds at most two entries: one when a
 * synchronous block has more than one enabled camera and at least one software-triggered camera,
 * and one when two or more software-triggered cameras belong to a parent task that waits on the
 * image-trigger queue count and starts from a single task-start event.
 */
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Composition;
using System.Linq;
using System.Text.RegularExpressions;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports.Search 
{
    class AcquireBlockSearcher : Cognex.Designer.Core.ObjectModel.ApplicationComponent, ISystemSearcher
    {
        public ErrorInformation[] ErrorSearch(Designer.Core.IApplicationComponent component)
        { 
            var errors = new List<ErrorInformation>();

            errors.AddRange(WarnAboutMissingTriggers(component));
            return errors.ToArray();
        }

        public TagSearchReference[] Search(Designer.Core.IApplicationComponent component, Regex filter)
        {
            return null;
        }

        private ErrorInformation[] WarnAboutMissingTriggers(Cognex.Designer.Core.IApplicationComponent c)
        {
            var errors = new List<ErrorInformation>();

            // Any component that is not a MultiCameraBlock yields an empty array rather than null,
            // so ErrorSearch can always AddRange the result.
            var block = c as MultiCameraBlock;

            if (block == null)
                return errors.ToArray();

            var enabledDeviceCount = 0;
            var enabledMulticamDevice = new List<Designer.InSight.Multicam.Device.InSightDevice>();
            var externalTriggerDevice = new List<Designer.InSight.Multicam.Device.InSightDevice>();
            // IncludeCamera and GetDevice share the slot index 0 to 3, so an excluded slot is
            // never asked for its device.
            for (var i = 0; i < 4; ++i)
            {
                if (!block.IncludeCamera[i])
                    continue;

                enabledDeviceCount++;
                var device = block.GetDevice(i);
                // This is an exact string comparison: hardware trigger, None or an I/O event name
                // all land in the other list. Example: slots 0 and 2 enabled and both
                // software-triggered gives enabledDeviceCount 2 and externalTriggerDevice.Count 2.
                if (device.TriggerMode != "External: Software Trigger")
                {
                    enabledMulticamDevice.Add(device);
                    continue;
                }

                externalTriggerDevice.Add(device);
            }

            // Need at least two enabled cameras to worry about trigger settings
            if (enabledDeviceCount > 1 && externalTriggerDevice.Count > 0)
            {
                // Only Synchronous adds the warning; every other mode falls to default and adds
                // nothing.
                switch (block.SynchronizationMode)
                {
                    case SynchronizationMode.Synchronous:
                        // The handle's name identifies the offending block in the error entry.
                        var name = ((Cognex.Designer.Core.Handle)c.Handle).Name;
                        errors.Add(new ErrorInformation(Properties.Resources.TasksWithMultipleExternallyTriggeredCamerasShould, Properties.Resources.ForSynchronizedAcquisitionsTriggerModeMustBe, name, true));
                        break;
                    default:
                        break;
                }
            }

            // From here each check returns the list collected so far, so a synchronous-mode
            // warning is kept even when the task checks below do not apply.
            if (externalTriggerDevice.Count <= 1)
                return errors.ToArray();

            var task = block.Parent as Task;
            if (task == null)
                return errors.ToArray();

            if (task.TriggerName != "AwaitingImageTriggerQueueCount")
                return errors.ToArray();

            var startEvent = task.TaskStartGenerator as SingleEventGenerator;
            if (startEvent == null)
                return errors.ToArray();

            // The event source needs only a prefix match, while the event name must match exactly.
            if (!startEvent.EventSource.StartsWith("Task"))
                return errors.ToArray();

            if (startEvent.EventName != "TaskSingleStart")
                return errors.ToArray();

            // Ok, we have a task that uses multiple cameras and that uses single event start 
            // is there possibly a problem here?
            errors.Add(new ErrorInformation(Properties.Resources.TasksWithMultipleExternallyTriggeredCamerasShould, Properties.Resources.TasksWithMultipleExternallyTriggeredCamerasShould,
                ((Cognex.Designer.Core.Handle)c.Handle).Name, true));

            return errors.ToArray(); 
        }
    }

}
