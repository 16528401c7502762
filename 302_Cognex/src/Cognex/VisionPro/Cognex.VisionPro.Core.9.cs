/*
 * Keeps a snapshot of the application's multithreading settings in three private fields: an enable
 * flag, a thread count mode and a thread count. ReadMultiThreadingApplicationState fills the
 * fields from the static PellaRioToolMultiThreading properties.
 * ApplyMultiThreadingApplicationState pushes the three values back in a single call. The property
 * setters change only the snapshot, so a caller can read, adjust and then apply. Because the class
 * is Serializable, these three fields are the state that gets saved and restored, so a snapshot
 * can be stored and applied again later.
 */
namespace Cognex.VisionPro
{
    using System;
    using Cognex.VisionPro.Exceptions;
    using Cognex.VisionPro.Implementation;
    using System.Diagnostics.CodeAnalysis;
    using Cognex.VisionPro.Implementation.Internal;

    [Serializable()]
    [CogDocRemarksAttribute("There is some global state of the running application such as multithreading settings of the application. This class can hold a snapshot of that state, and re-apply this snapshot to the application. For example the user can use the function ReadMultiThreadingApplicationState function to get the snapshot of the MultiThreading state of the application. Then the user can use the ApplyMultiThreadingApplicationState to re-apply this snapshot to change the MultiThreading state of the application.")]
    [CogDocSummaryAttribute("Class that provides API to control application state.")]
    public class CogApplicationState
    {
        /// <summary>
        /// These three fields are the whole state. Nothing else is cached, and the global settings
        /// are touched only in Read and Apply.
        /// </summary>
        private bool mMultiThreadingEnabled;
        private PellaRioToolMultiThreadingThreadCountModeConstants mMultiThreadingThreadCountMode;
        private int mMultiThreadingThreadCount;

        [CogDocSummaryAttribute("Default constructor. All default values for this class are not read from the global state of the application.")]
        public CogApplicationState()
        {
            mMultiThreadingEnabled = false;
            mMultiThreadingThreadCountMode = PellaRioToolMultiThreadingThreadCountModeConstants.HardwareDefined;
            // Count 1 is stored alongside the HardwareDefined mode, so a fresh object applied
            // unchanged passes mode HardwareDefined with count 1 and multithreading disabled.
            mMultiThreadingThreadCount = 1;
        }

        [CogDocSummaryAttribute("Get/set if multithreading flag is enabled or not.")]
        [CogDocValueAttribute("This property will not enable or disable the application multithreading mechanism until the function ApplyMultiThreadingApplicationState is called. The default is false (disabled). The setter is internal use only.")]
        public bool MultiThreadingEnabled
        {
            get 
            {
                return mMultiThreadingEnabled;
            }
            set
            {
                mMultiThreadingEnabled = value;
            }
        }

        [CogDocSummaryAttribute("Get/set the thread count mode.")]
        [CogDocValueAttribute("This property gets or sets the thread count mode to one of either PellaRioToolMultiThreadingThreadCountModeConstants::HardwareDefined or  PellaRioToolMultiThreadingThreadCountModeConstants::UserSpecified. This property will not change the multithreading thread count mode of application multithreading mechanism until the function ApplyMultiThreadingApplicationState is called.The default is ::HardwareDefined.The setter is internal use only.")]
        public PellaRioToolMultiThreadingThreadCountModeConstants MultiThreadingThreadCountMode
        {
            get 
            {
                return mMultiThreadingThreadCountMode;
            }
            set
            {
                mMultiThreadingThreadCountMode = value;
            }
        }

        [CogDocSummaryAttribute("Get/set the number of threads.")]
        [CogDocValueAttribute("This property will not get/set the number of threads the multithreading mechanism uses when running vision tools until the function ApplyMultiThreadingApplicationState is called.The default value of this property is 1. The setter is internal use only.")]
        public int MultiThreadingThreadCount
        {
            get 
            {
                return mMultiThreadingThreadCount;
            }
            set
            {
                // Any int is stored, including zero or negative values, because no range check
                // happens in this class.
                mMultiThreadingThreadCount = value;
            }
        }

        [CogDocSummaryAttribute("Read from global MultiThreading state of the current application and use it set the values of the MultiThreading properties of this class. The following properties will be set: MultiThreadingEnabled, MultiThreadingThreadCount, MultiThreadingThreadCountMode.")]
        public void ReadMultiThreadingApplicationState()
        {
            // Copies each global value in turn into the matching field, overwriting whatever the
            // setters put there before.
            mMultiThreadingEnabled = PellaRioToolMultiThreading.Enable;
            mMultiThreadingThreadCountMode = PellaRioToolMultiThreading.ThreadCountMode;
            mMultiThreadingThreadCount = PellaRioToolMultiThreading.ThreadCount;
        }

        [CogDocSummaryAttribute("Make the global MultiThreading state of the current application equivalent to the values in the MultiThreading properties of this class. The following properties will be applied to application: MultiThreadingEnabled, MultiThreadingThreadCount, and MultiThreadingThreadCountMode.")]
        [CogDocRemarksAttribute("If multi-threading is enabled and the thread count mode is  HardwareDefined, then the thread count will be set to the number of physical processors or cores installed. If any exception is thrown, the last good values of thread count mode, thread count, and multi-threading enable state will be restored.")]
        public void ApplyMultiThreadingApplicationState()
        {
            // Passes all three values in one call, in the order mode, count, enable, instead of
            // setting the three global properties one by one.
            PellaRioToolMultiThreading.SetModeCountAndEnable(mMultiThreadingThreadCountMode, mMultiThreadingThreadCount, mMultiThreadingEnabled);
        }

    }
}
