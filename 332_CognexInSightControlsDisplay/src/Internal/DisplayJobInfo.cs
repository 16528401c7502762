using System;
using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Holds the job info associated with the display controller.
    /// </summary>
    internal sealed class DisplayJobInfo : DynamicValueComputed
    {
        private readonly DisplayActiveResultSet mResultSet;
        private SolmetorJobInfo mValue;

        public DisplayJobInfo(DisplayActiveResultSet resultSet)
            : base(resultSet)
        {
            mResultSet = resultSet;
        }

        /// <summary>
        /// The job info as defined by the active result set.
        /// </summary>
        public SolmetorJobInfo Value
        {
            get
            {
                Validate();
                return mValue;
            }
        }

        /// <summary>
        /// Updates the value of this variable.
        /// </summary>
        protected override void Update()
        {
            SolmetorJobInfo newValue = null;
            if (mResultSet.Value != null)
                newValue = mResultSet.Value.JobInfo;
            // This is a reference comparison, so a new job info object raises Changed.
            if (mValue != newValue)
            {
                mValue = newValue;
                OnChanged();
            }
        }

        /// <summary>
        /// Handles a Changed event on mValue.
        /// </summary>
        private void mValue_Changed(object sender, EventArgs e)
        {
            // Job Info changed!
            this.Invalidate(false);
        }
    }
}
