using System;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Helper object that listens to events on the Flaw Detection Dialog's instance of SolmetorInSight
    /// and reinspects the given expression when a new image is acquired.
    /// </summary>
    internal class FlawDetectionDialogController
    {
        /// <summary>
        /// Stays unset until the first Expression event arrives. Reinspect does nothing while it is
        /// null or empty.
        /// </summary>
        private string mExpression;
        /// <summary>
        /// The last image that was reinspected or seeded. It is compared with Equals to tell a new
        /// image from a repeated results update.
        /// </summary>
        private SolmetorImage mCurrentImage;
        private readonly FlawDetectionDisplayController.ProcessArgUpdates mArgUpdateCallback;
        private SolmetorInSight mInSight;


        /// <summary>
        /// Constructor for the controller
        /// </summary>
        /// <param name="argUpdateCallback"> A delegate to communicate back to the arg controller</param>
        public FlawDetectionDialogController(FlawDetectionDisplayController.ProcessArgUpdates argUpdateCallback)
        {
            mArgUpdateCallback = argUpdateCallback;
        }

        /// <summary>
        /// Gets or sets the SolmetorInSight that this controller should listen to.
        /// </summary>
        public SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }
            set
            {
                // If the old value exists, unload it
                if (mInSight != null)
                {
                    // Handlers are detached from the old sensor before attaching to the new one,
                    // so results from a previous sensor never trigger a run. Removing a freshly
                    // created delegate works because delegates compare by target and method.
                    var iscp = mInSight.GetInternalIsp();
                    iscp.Expression -= new Cognex.InSight.Internal.ExpressionEventHandler(SolmetorIspClient_Expression);
                    mInSight.ResultsChanged -= new EventHandler(InSight_ResultsChanged);

                    // forget which image we remember because we're changing insights
                    mCurrentImage = null;
                }

                // Set our new value and load it
                mInSight = value;
                if (mInSight != null)
                {
                    var iscp = mInSight.GetInternalIsp();
                    iscp.Expression += new Cognex.InSight.Internal.ExpressionEventHandler(SolmetorIspClient_Expression);
                    mInSight.ResultsChanged += new EventHandler(InSight_ResultsChanged);

                    // Seeds the current image so that results already present do not cause a
                    // reinspection on the next ResultsChanged.
                    if (mInSight.Results != null)
                    {
                        mCurrentImage = mInSight.Results.Image;
                    }
                }
            }
 
        }
        
        /// <summary>
        /// Reinspects the current image, passing in the original expression of the group.
        /// </summary>
        private void Reinspect()
        {
            try
            {
                if ((mInSight != null) && (!String.IsNullOrEmpty(mExpression)))
                {
                    // We do not want to clear the results and we definitely do not want to clear the image
                    // RunSingleRun will clear all the other stuff! 
                    mInSight.GetInternalIsp().SendRunSingleRun(mExpression, false, true);
                    // Let the Flaw Detection Display controller know that the results of the FD controls need updating
                    if (mArgUpdateCallback != null)
                    {
                        // Runs only after the single run was sent without throwing.
                        mArgUpdateCallback();
                    }
                }
            }
            catch (SolmetorCommunicationException)
            {
                // Swallow all communication errors (we get them when closing the connection).
            }
        }

        
        /// <summary>
        /// Keep the latest EZBuilder script in a member variable.
        /// </summary>
        private void SolmetorIspClient_Expression(object sender, Cognex.InSight.Internal.ExpressionEventArgs e)
        {
            mExpression = e.Expression.Expression;
        }

        /// <summary>
        /// Re-inspect when our InSight gets new image data.
        /// </summary>
        private void InSight_ResultsChanged(object sender, EventArgs e)
        {
            // No reinspection happens during live acquisition, without a sensor, or without
            // results.
            if (InSight == null || InSight.Results == null || InSight.LiveAcquisition)
            {
                return;
            }

            SolmetorImage newImage = InSight.Results.Image;
            if (newImage == null)
            {
                return;
            }
            else if (mCurrentImage == null || !mCurrentImage.Equals(newImage))
            {
                // execute single run of the group
                Reinspect();

                // Recorded after Reinspect returns. A SolmetorCommunicationException inside Reinspect
                // is swallowed, so the image is still marked as handled.
                mCurrentImage = newImage;
            }
            
        }
    }
}
