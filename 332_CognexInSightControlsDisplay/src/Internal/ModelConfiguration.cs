/*
 * Reads and changes a sensor's windowed resolution through its model configuration. A
 * BaseWindowedResolutionInfo subclass decides whether it applies to a sensor and, if so, creates a
 * BaseWindowedResolution accessor. The legacy variant applies only to sensors at version 5.2.0 or
 * later whose model configuration is editable and lists at least one item. Its accessor keeps
 * those items and resolves the current setting against them. Failures are written to Trace and
 * never thrown: creation returns false, reading returns null, and setting does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.InSight.Internal;
using System.Diagnostics;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal abstract class BaseWindowedResolutionInfo
    {
        public abstract bool TryCreateAccessor(SolmetorInSight inSight, out BaseWindowedResolution accessor);
    }

    internal class LegacyModelConfigResolutionInfo : BaseWindowedResolutionInfo
    {
        public override bool TryCreateAccessor(SolmetorInSight inSight, out BaseWindowedResolution accessor)
        {
            accessor = null;
            try
            {
                // Sensors older than 5.2.0 get no accessor.
                if (inSight.Sensor.Version.CompareTo(5, 2, 0) < 0)
                {
                    return false;
                }

                SolmetorLegacyModelConfig modelConfig = inSight.Sensor.ModelConfig;

                if (!modelConfig.IsEditable)
                {
                    return false;
                }

                // Available is copied once here; the accessor keeps this snapshot and does not see
                // later changes to the list.
                SolmetorModelConfigItem[] items = modelConfig.Available.ToArray();
                if (items.Length > 0)
                {
                    accessor = new LegacyModelConfigResolution(inSight, items);
                    return true;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }

            // This point is reached when the list is empty or an exception occurred, and in both
            // cases accessor is null.
            return false;
        }

        private class LegacyModelConfigResolution : BaseWindowedResolution
        {
            private readonly SolmetorModelConfigItem[] mItems;

            public LegacyModelConfigResolution(SolmetorInSight inSight, SolmetorModelConfigItem[] items) : base(inSight)
            {
                mItems = items;
            }

            public override IEnumerable<SolmetorModelConfigItem> GetResolutions()
            {
                return mItems;
            }

            public override SolmetorModelConfigItem GetCurrentResolution()
            {
                try
                {
                    // The current item is matched against the cached items; on an exception the
                    // method returns null, so callers must handle a missing current resolution.
                    return mInSight.Sensor.ModelConfig.GetCurrent(mItems);
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e);
                }

                return null;
            }

            public override void SetCurrentResolution(SolmetorModelConfigItem item)
            {
                try
                {
                    // Exceptions are traced and swallowed, so the caller is not told whether the
                    // update was applied.
                    mInSight.Sensor.ModelConfig.UpdateModelConfig(item);
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e);
                }
            }
        }
    }

    internal abstract class BaseWindowedResolution
    {
        /// <summary>
        /// The sensor is fixed at construction and shared with subclasses, which query it on every
        /// get or set call.
        /// </summary>
        protected readonly SolmetorInSight mInSight;

        public BaseWindowedResolution(SolmetorInSight inSight)
        {
            mInSight = inSight;
        }

        public abstract IEnumerable<SolmetorModelConfigItem> GetResolutions();

        public abstract SolmetorModelConfigItem GetCurrentResolution();

        public abstract void SetCurrentResolution(SolmetorModelConfigItem item);
    }
}
