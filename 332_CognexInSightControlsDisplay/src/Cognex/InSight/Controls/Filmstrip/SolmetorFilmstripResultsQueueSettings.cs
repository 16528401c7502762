/*
 * Exposes a SolmetorResultsQueueSettings object through public, COM-visible properties and raises
 * Changed whenever a setter actually alters a value. Each property reads from and writes straight
 * through to the wrapped settings. The public mode and type enums are converted to and from the
 * internal ones by numeric value. The wrapped object comes from the internal constructor or
 * InternalSettings. The public constructor leaves it null, so it must be assigned before any
 * property is read or written.
 */
using Cognex.InSight;
using Cognex.InSight.Internal;
using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Controls.Filmstrip
{
    [ComVisible(true), Guid("FE10703A-3DCB-4598-9A53-279DED74A227")]
    public class SolmetorFilmstripResultsQueueSettings
    {
        /// <summary>
        /// Shared by every property, and no accessor checks it for null before dereferencing it.
        /// </summary>
        private SolmetorResultsQueueSettings mSettings = null;

        public event EventHandler Changed;

        public SolmetorFilmstripResultsQueueSettings()
            : base()
        {
        }

        internal SolmetorFilmstripResultsQueueSettings(SolmetorResultsQueueSettings settings)
        {
            this.mSettings = settings;
        }

        /// <summary>
        /// Replacing the wrapped object here does not fire Changed, even though every property may
        /// now report different values.
        /// </summary>
        internal SolmetorResultsQueueSettings InternalSettings
        {
            get { return mSettings; }
            set { mSettings = value; }
        }

        public SolmetorFilmstripResultsQueueMode Mode
        {
            get
            {
                return (SolmetorFilmstripResultsQueueMode)mSettings.Mode;
            }
            set
            {
                // Comparing before writing means that setting the current value again neither
                // touches the settings nor fires Changed; every setter below follows the same
                // pattern.
                if (mSettings.Mode != (SolmetorResultsQueueMode)value)
                {
                    mSettings.Mode = (SolmetorResultsQueueMode)value;
                    this.FireChanged();
                }
            }
        }

        public string WatchCell
        {
            get
            {
                return mSettings.WatchCell;
            }
            set
            {
                // String inequality compares contents, so assigning an equal but distinct string
                // does not fire Changed, while null and empty count as different values.
                if (mSettings.WatchCell != value)
                {
                    mSettings.WatchCell = value;
                    this.FireChanged();
                }
            }
        }

        public int Condition
        {
            get
            {
                return mSettings.Condition;
            }
            set
            {
                // Any integer is stored as given; there is no range check in this class.
                if (mSettings.Condition != value)
                {
                    mSettings.Condition = value;
                    this.FireChanged();
                }
            }
        }

        public bool FreezeOnRejectAction
        {
            get
            {
                // Any reject action other than None reads as true, so an action that is neither
                // FreezeQueue nor None also reports as freezing.
                return mSettings.RejectAction != SolmetorResultsQueueRejectAction.None;
            }
            set
            {
                // The boolean maps only to FreezeQueue or None; setting true on settings that
                // already hold a different non-None action will overwrite it with FreezeQueue.
                SolmetorResultsQueueRejectAction rejectAction = value ? SolmetorResultsQueueRejectAction.FreezeQueue : SolmetorResultsQueueRejectAction.None;

                if (mSettings.RejectAction != rejectAction)
                {
                    mSettings.RejectAction = rejectAction;
                    this.FireChanged();
                }
            }
        }

        /// <summary>
        /// Sizes are passed through unchecked, and nothing in this class ties QueueSize to
        /// PassQueueSize or FailQueueSize.
        /// </summary>
        public int QueueSize
        {
            get
            {
                return mSettings.QueueSize;
            }
            set
            {
                if (mSettings.QueueSize != value)
                {
                    mSettings.QueueSize = value;
                    this.FireChanged();
                }
            }
        }

        public int PassQueueSize
        {
            get
            {
                return mSettings.PassQueueSize;
            }
            set
            {
                if (mSettings.PassQueueSize != value)
                {
                    mSettings.PassQueueSize = value;
                    this.FireChanged();
                }
            }
        }

        public int FailQueueSize
        {
            get
            {
                return mSettings.FailQueueSize;
            }
            set
            {
                if (mSettings.FailQueueSize != value)
                {
                    mSettings.FailQueueSize = value;
                    this.FireChanged();
                }
            }
        }

        /// <summary>
        /// Like Mode, Type converts by numeric value in both directions, so the public and internal
        /// queue type enums must keep matching values.
        /// </summary>
        public SolmetorFilmstripResultsQueueType Type
        {
            get
            {
                return (SolmetorFilmstripResultsQueueType)mSettings.Type;
            }
            set
            {
                if (mSettings.Type != (SolmetorResultsQueueType)value)
                {
                    mSettings.Type = (SolmetorResultsQueueType)value;
                    this.FireChanged();
                }
            }
        }

        public bool ClearOnline
        {
            get
            {
                return mSettings.ClearOnline;
            }
            set
            {
                if (mSettings.ClearOnline != value)
                {
                    mSettings.ClearOnline = value;
                    this.FireChanged();
                }
            }
        }

        /// <summary>
        /// Checks for subscribers before raising, and always passes EventArgs.Empty rather than
        /// null to handlers.
        /// </summary>
        private void FireChanged()
        {
            if (this.Changed != null)
            {
                this.Changed(this, EventArgs.Empty);
            }
        }
    }
}
