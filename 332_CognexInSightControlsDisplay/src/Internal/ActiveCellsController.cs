using System;
using System.Linq;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.Display.EZBuilder;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    ///     Controller handling any external requests to Set the active cell limits.
    /// </summary>
    public class ActiveCellsController : IActiveCellsController
    {
        private readonly IActiveCellsView mView;
        private string mSettings;
        
        private SolmetorInSight mInSight;
        private EasyBuilderSystem mEasyBuilderSystem;
        
        private int mActiveCellsLimit;

        public ActiveCellsController(IActiveCellsView view)
        {
            mView = view;
        }
       
        public string Settings
        {
            /* Received a string from the Class SolmetorInSightJobGenerator.cs based on the EV Command*/
            get { return mSettings; }
            set
            {
                mSettings = value;
                if (mSettings != null)
                {
                    // Expected format is three space-separated integers, for example "300 10 400":
                    // limit 300, minimum 10, maximum 400.
                    string[] settings = mSettings.Split(' ');

                    //The split array should only contain three string items 
                    //<active cell limit> <minimum cell number> <maximum cell number>
                    if (settings.Length != 3)
                    {
                        throw new SolmetorNetworkException(Resources.InSightDisplay.UnableToChangeTheActiveCellsLimit);
                    }

                    // Convert.ToInt32 throws FormatException or OverflowException for non-numeric
                    // or out-of-range text. Those are not wrapped in SolmetorNetworkException.
                    mActiveCellsLimit = Convert.ToInt32(settings[0]);
                    int min = Convert.ToInt32(settings[1]);
                    int max = Convert.ToInt32(settings[2]);

                    // Objects active cell limit must be between acceptable values
                    if (mActiveCellsLimit >= min && mActiveCellsLimit <=max && min <= max)
                    {
                        // Order matters: the view redraws only once the limit has been set, so the
                        // limit must come last.
                        mView.Min = min;
                        mView.Max = max;
                        mView.ActiveCellsLimit = mActiveCellsLimit;
                    }
                    else
                    {
                        throw new SolmetorNetworkException(Resources.InSightDisplay.UnableToChangeTheActiveCellsLimit);
                    }
                }
            }
        }

        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set { mInSight = value; }
        }

        public EasyBuilderSystem EZSystem
        {
            get { return mEasyBuilderSystem; }
            set { mEasyBuilderSystem = value; }
        }

        private void UpdateCrcs()
        {
            if (mEasyBuilderSystem != null)
                mEasyBuilderSystem.UpdateCrcs();
        }

        /// <summary>
        ///     Call this when having to apply any ActiveCellsLimit changes.
        /// </summary>
        public bool OnOK()
        {
            bool rslt = true;

            // This stored value is the one read from the sensor. A command is sent only when the
            // user has moved the slider away from it.
            if (mActiveCellsLimit != mView.ActiveCellsLimit)
            {
                try
                {
                    string tmp = Convert.ToString(mView.ActiveCellsLimit);
                    string cmd = string.Format("SetSystemConfig(\"ActiveCellLimit\", {0}, 1)", tmp);                   
                    // A failed command is reported to the user but not rethrown, so the dialog
                    // still closes.
                    mInSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(cmd);
                    // Only called after a successful send. It has no effect when no EZSystem has
                    // been assigned.
                    UpdateCrcs();
                }
                catch{
                    SolmetorMessageBox.Show(mView.ActiveCellsLimitError, Resources.InSightDisplay.GeneralStringError, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                }
            }

            // This is true on every path, including when the send failed.
            return rslt;
        }
    }
}
