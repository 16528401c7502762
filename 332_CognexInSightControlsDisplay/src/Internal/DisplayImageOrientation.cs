using Cognex.InSight;
using Cognex.InSight.Internal;


namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// General class to tracking the current image orientation
    /// </summary>
    internal sealed class DisplayImageOrientation : DynamicValueComputed
    {
        private readonly DisplayInSight mInSight;

        /// <summary>
        /// Whether we are connected.
        /// </summary>
        private readonly DisplayConnected mConnected;

        /// <summary>
        /// Index of the active result set within the paging history.
        /// </summary>
        private readonly DisplayActiveResultSet mActiveResultSet;

        /// <summary>
        /// Sheet index within the active result information.
        /// </summary>
        private readonly DisplaySheetIndex mSheetIndex;
 
        /// <summary>
        /// Current image orientation.
        /// </summary>
        private SolmetorImageOrientation mValue;

        public DisplayImageOrientation(DisplayInSight inSight, DisplayConnected connected, DisplayActiveResultSet activeResultSet, DisplaySheetIndex sheetIndex)
            : base(inSight, connected, activeResultSet, sheetIndex)
        {
            mInSight = inSight;
            mConnected = connected;
            mActiveResultSet = activeResultSet;
            mSheetIndex = sheetIndex;
        }

        public SolmetorImageOrientation Value
        {
            get { return mValue; }
            set
            {
                // Setting the same value does nothing, so the camera is not written to again.
                if (mValue != value)
                {
                    mValue = value;

                    try
                    {
                        // Orientation is pushed to the camera only while connected; the local
                        // value and Changed event happen regardless.
                        if (mConnected.Value && mActiveResultSet.Value != null)
                        {
                            SolmetorTag immediateDictionary = mActiveResultSet.Value.GetTag(mSheetIndex.Value);
                            if (immediateDictionary!=null)
                            {
                                // The orientation is stored as its integer value under the IMGO
                                // key and sent back to refresh results.
                                immediateDictionary["IMGO"] = (int)value;
                                mInSight.Value.GetInternalIsp().TagHandler.SendTagAndGetNewResults(immediateDictionary);
                            }
                        }
                    }
                    catch (SolmetorCommunicationException) {}
                    OnChanged();
                }
            }
        }
        
        /// <summary>
        /// Enquires to InSight values to validate the current status.
        /// </summary>
        protected override void Update()
        {
            // Starts from the current value, so a missing or non-integer IMGO entry leaves it
            // unchanged.
            SolmetorImageOrientation newValue = mValue;

            try
            {
                if (mActiveResultSet.Value != null)
                {
                    SolmetorTag immediateDictionary = mActiveResultSet.Value.GetTag(mSheetIndex.Value);
                    if (immediateDictionary != null)
                    {
                        object rotation = immediateDictionary["IMGO"];
                        if (rotation is int)
                        {
                            newValue = (SolmetorImageOrientation)rotation;
                        }
                    }
                    else
                    {
                        newValue = SolmetorImageOrientation.Normal;
                    }
                }
            }
            catch (SolmetorCommunicationException){}
            if (mValue != newValue)
            {
                mValue = newValue;
                OnChanged();
            }
        }
        /// <summary>
        /// Rotate an Image Orientation value by 90 degrees.
        /// </summary>
        /// <param name="orientation"></param>
        /// <returns></returns>
        public static SolmetorImageOrientation RotateClockwise(SolmetorImageOrientation orientation)
        {
            switch (orientation)
            {
                case SolmetorImageOrientation.Normal:
                    return SolmetorImageOrientation.RotateClockwise90;
                case SolmetorImageOrientation.RotateClockwise90:
                    return SolmetorImageOrientation.Rotate180;
                case SolmetorImageOrientation.Rotate180:
                    return SolmetorImageOrientation.RotateCounterclockwise90;
                // Any value outside the three handled cases, including RotateCounterclockwise90, wraps to
                // Normal.
                default:
                    return SolmetorImageOrientation.Normal;
            }
        }
        /// <summary>
        ///  Rotate an Image Orientation value by counter-clockwise 90 degrees.
        /// </summary>
        /// <param name="orientation"></param>
        /// <returns></returns>
        public static SolmetorImageOrientation RotateCounterClockwise(SolmetorImageOrientation orientation)
        {
            switch (orientation)
            {
                case SolmetorImageOrientation.Normal:
                    return SolmetorImageOrientation.RotateCounterclockwise90;
                case SolmetorImageOrientation.Rotate180:
                    return SolmetorImageOrientation.RotateClockwise90;
                case SolmetorImageOrientation.RotateCounterclockwise90:
                    return SolmetorImageOrientation.Rotate180;
                // Any value outside the three handled cases, including RotateClockwise90, wraps to
                // Normal.
                default:
                    return SolmetorImageOrientation.Normal;
            }
        }
    }
}
