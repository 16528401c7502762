namespace Cognex.VisionPro.Interop
{
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ICogChangeEvent_SinkHelper : ICogChangeEvent
    {
        public ICogChangeEvent_ChangeEventHandler m_ChangeDelegate;
        public int m_dwCookie;

        public void Change(int eventId, object sender, int stateFlags) 
        {
            // The null check covers a sink that is already advised but whose delegate is not yet
            // set.
            if (m_ChangeDelegate != null) m_ChangeDelegate(eventId, sender, stateFlags);
        }

        internal ICogChangeEvent_SinkHelper()
        {
            m_dwCookie = 0;
            m_ChangeDelegate = null;
        }
    }

    /// <summary>
    /// Bridges .NET add and remove of the Change event to COM connection-point Advise and Unadvise
    /// on the native object, keeping one sink per added handler.
    /// </summary>
    internal sealed class ICogChangeEvent_EventProvider : ICogChangeEvent_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            System.Guid tmpGuid = new System.Guid(new byte[] { 216,253,196,132,242,35,211,17,133,97,0,16,75,28,170,98 });
            // Asks the native object's container for the connection point of the event interface
            // identified by tmpGuid.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_Change(ICogChangeEvent_ChangeEventHandler eventDelegate)
        {
            // Locks on this provider so that adds and removes are serialized with each other and
            // with the lazy Init and the release.
            System.Threading.Monitor.Enter(this);
            try
            {
                // The connection point is looked up lazily on the first add, and again after the
                // last remove has released it.
                if (m_ConnectionPoint == null) Init();
                // Each add makes its own sink and its own Advise. Adding the same delegate twice
                // gives two connections and two callbacks per event, and each remove undoes only
                // one of them.
                ICogChangeEvent_SinkHelper eventSinkHelper = new ICogChangeEvent_SinkHelper();
                int cookie = 0;
                // Advise runs before the delegate is stored. An event fired in between reaches a
                // sink whose delegate is still null, and the null check in Change drops it.
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_ChangeDelegate = eventDelegate;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_Change(ICogChangeEvent_ChangeEventHandler eventDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // The list is null before any add and after the last remove, so removing then does
                // nothing.
                if (m_aEventSinkHelpers != null)
                {
                    int numConnections = m_aEventSinkHelpers.Count;
                    // Looping to the pre-removal count works only because of the break right after
                    // RemoveAt. One call removes at most one sink: the first whose delegate equals
                    // eventDelegate.
                    for (int i = 0; i < numConnections; i++)
                    {
                        ICogChangeEvent_SinkHelper tempSinkHelper = (ICogChangeEvent_SinkHelper)m_aEventSinkHelpers[i];
                        if ((tempSinkHelper.m_ChangeDelegate != null) && (tempSinkHelper.m_ChangeDelegate.Equals(eventDelegate) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // numConnections is the count taken before RemoveAt, so 1 means the
                            // list is now empty. The connection point is then released and the
                            // list nulled, so the next add_Change runs Init and looks the
                            // connection point up again.
                            if (numConnections == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public ICogChangeEvent_EventProvider(object connectionPointContainer)
        {
            // The cast throws InvalidCastException here, before any handler is added, if the
            // object does not implement IConnectionPointContainer.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer;
        }

        public void  Dispose ()
        {
            System.GC.SuppressFinalize(this);
        }
    }

}
namespace Cognex.VisionPro.Interop
{
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ICogToolEvents_SinkHelper : ICogToolEvents
    {
        public ICogToolEvents_ChangeEventHandler m_ChangeDelegate;
        public ICogToolEvents_PreRunEventHandler m_PreRunDelegate;
        public ICogToolEvents_PostRunEventHandler m_PostRunDelegate;
        public ICogToolEvents_TerminatingEventHandler m_TerminatingDelegate;
        public int m_dwCookie;

        public void Change(int eventId, object sender, int stateFlags) 
        {
            if (m_ChangeDelegate != null) m_ChangeDelegate(eventId, sender, stateFlags);
        }

        public void PreRun()
        {
            if (m_PreRunDelegate != null) m_PreRunDelegate();
        }

        public void PostRun()
        {
            if (m_PostRunDelegate != null) m_PostRunDelegate();
        }

        public void Terminating()
        {
            if (m_TerminatingDelegate != null) m_TerminatingDelegate();
        }

        internal ICogToolEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ChangeDelegate = null;
            m_PreRunDelegate = null;
            m_PostRunDelegate = null;
            m_TerminatingDelegate = null;
        }
    }

    /// <summary>
    /// Provider for the four tool events. All four share one connection point and one sink list.
    /// </summary>
    internal sealed class ICogToolEvents_EventProvider : ICogToolEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // Same lookup as for change events, but with the tool-events interface id. This one
            // connection point serves Change, PreRun, PostRun and Terminating.
            System.Guid tmpGuid = new System.Guid(new byte[] { 237,254,25,146,31,50,47,74,145,12,221,203,126,255,48,120 });
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_Change(ICogToolEvents_ChangeEventHandler eventDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                ICogToolEvents_SinkHelper eventSinkHelper = new ICogToolEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_ChangeDelegate = eventDelegate;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_Change(ICogToolEvents_ChangeEventHandler eventDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int numConnections = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < numConnections; i++)
                    {
                        ICogToolEvents_SinkHelper tempSinkHelper = (ICogToolEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((tempSinkHelper.m_ChangeDelegate != null) && (tempSinkHelper.m_ChangeDelegate.Equals(eventDelegate) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // numConnections counts sinks of every event kind. The connection
                            // point is released only when the last sink of any kind goes, not when
                            // the last Change sink goes.
                            if (numConnections == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void add_PreRun(ICogToolEvents_PreRunEventHandler eventDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                ICogToolEvents_SinkHelper eventSinkHelper = new ICogToolEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // Only the PreRun delegate is set, so this sink ignores Change, PostRun and
                // Terminating.
                eventSinkHelper.m_PreRunDelegate = eventDelegate;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_PreRun(ICogToolEvents_PreRunEventHandler eventDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int numConnections = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < numConnections; i++)
                    {
                        ICogToolEvents_SinkHelper tempSinkHelper = (ICogToolEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Matches only sinks created by add_PreRun, since only those have a PreRun
                        // delegate.
                        if ((tempSinkHelper.m_PreRunDelegate != null) && (tempSinkHelper.m_PreRunDelegate.Equals(eventDelegate) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (numConnections == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void add_PostRun(ICogToolEvents_PostRunEventHandler eventDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                ICogToolEvents_SinkHelper eventSinkHelper = new ICogToolEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_PostRunDelegate = eventDelegate;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_PostRun(ICogToolEvents_PostRunEventHandler eventDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int numConnections = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < numConnections; i++)
                    {
                        ICogToolEvents_SinkHelper tempSinkHelper = (ICogToolEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Matches only sinks created by add_PostRun. A handler added for another
                        // event is never removed here.
                        if ((tempSinkHelper.m_PostRunDelegate != null) && (tempSinkHelper.m_PostRunDelegate.Equals(eventDelegate) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (numConnections == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void add_Terminating(ICogToolEvents_TerminatingEventHandler eventDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                ICogToolEvents_SinkHelper eventSinkHelper = new ICogToolEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_TerminatingDelegate = eventDelegate;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_Terminating(ICogToolEvents_TerminatingEventHandler eventDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int numConnections = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < numConnections; i++)
                    {
                        ICogToolEvents_SinkHelper tempSinkHelper = (ICogToolEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Matches only sinks created by add_Terminating.
                        if ((tempSinkHelper.m_TerminatingDelegate != null) && (tempSinkHelper.m_TerminatingDelegate.Equals(eventDelegate) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (numConnections == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public ICogToolEvents_EventProvider(object connectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer;
        }

        public void  Dispose ()
        {
            System.GC.SuppressFinalize(this);
        }
    }
}

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Bit flags that may be OR-ed, e.g. TrainImage | TrainRegion = 10. The values 1 and 128 are
    /// not used.
    /// </summary>
    public enum CogFAs_PatInspectPattern : int
    {
        cogFA_PatInspectPattern_TrainImage = 2,
        cogFA_PatInspectPattern_TrainImageMask = 4,
        cogFA_PatInspectPattern_TrainRegion = 8,
        cogFA_PatInspectPattern_Origin = 16,
        cogFA_PatInspectPattern_SobelCoefficients = 32,
        cogFA_PatInspectPattern_ThresholdCoefficients = 64,
        cogFA_PatInspectPattern_TrainResults = 256,
        cogFA_PatInspectPattern_StatisticalTrainResults = 512,
        cogFA_PatInspectPattern_ThresholdResults = 1024,
        cogFA_PatInspectPattern_Interpolation = 2048,
        cogFA_PatInspectPattern_StatisticalTrainingEnded = 4096,
    }
}
namespace Cognex.VisionPro.Interop
{
    public enum CogFAs_PatInspectRunParams : int
    {
        cogFA_PatInspectRunParams_Tails = 2,
    }
}
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Bit flags combined with OR, e.g. InputImage | Pose | Region = 7. None (0) records nothing;
    /// All (-1) has every bit set, so it covers every flag listed.
    /// </summary>
    public enum CogPatInspectCurrentRecordConstants : int
    {
        cogPatInspectCurrentRecordNone = 0,
        cogPatInspectCurrentRecordInputImage = 1,
        cogPatInspectCurrentRecordPose = 2,
        cogPatInspectCurrentRecordRegion = 4,
        cogPatInspectCurrentRecordTrainImage = 16,
        cogPatInspectCurrentRecordPatternOrigin = 32,
        /// <summary>
        /// Members are not in value order: 128 comes before 64. Go by the values, not the
        /// positions.
        /// </summary>
        cogPatInspectCurrentRecordTrainRegion = 128,
        cogPatInspectCurrentRecordTrainImageMask = 64,
        cogPatInspectCurrentRecordTrainedPatternImage = 256,
        cogPatInspectCurrentRecordTrainedThresholdImage = 512,
        cogPatInspectCurrentRecordTrainedPatternRegion = 4096,
        cogPatInspectCurrentRecordTrainedPatternOrigin = 8192,
        cogPatInspectCurrentRecordTrainedPatternImageMask = 16384,
        cogPatInspectCurrentRecordAll = -1,
    }
}
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Bit flags, e.g. Brighter | Darker = 6 and Absolute | Brighter | Darker = 7. All (-1) sets
    /// every bit.
    /// </summary>
    public enum CogPatInspectDifferenceImageConstants : int
    {
        cogPatInspectDifferenceImageNone = 0,
        cogPatInspectDifferenceImageAbsolute = 1,
        cogPatInspectDifferenceImageBrighter = 2,
        cogPatInspectDifferenceImageDarker = 4,
        cogPatInspectDifferenceImageAll = -1,
    }
}
namespace Cognex.VisionPro.Interop
{
    public enum CogPatInspectErrConstants : int
    {
        e_CogPatInspect_CorrelationScoreNotComputed = ((int)(-2147205120)),
        e_CogPatInspect_NormalizationFailed = ((int)(-2147205119)),
        e_CogPatInspect_ImageTooSmall = ((int)(-2147205118)),
    }
}
namespace Cognex.VisionPro.Interop
{
    public enum CogPatInspectInterpolationModeConstants : int
    {
        /// <summary>
        /// A single choice, not flags: exactly one of 0 or 1 applies.
        /// </summary>
        cogPatInspectInterpolationModeCompatibility = 0,
        cogPatInspectInterpolationModeBilinear = 1,
    }
}
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Bit flags listed out of value order, with 32 placed between 4 and 8. Example: MatchImages |
    /// DifferenceImages = 10.
    /// </summary>
    public enum CogPatInspectLastRunRecordConstants : int
    {
        cogPatInspectLastRunRecordNone = 0,
        cogPatInspectLastRunRecordMatchImages = 2,
        cogPatInspectLastRunRecordDifferenceImagesAsGraphic = 4,
        cogPatInspectLastRunRecordDifferenceImagesRawAsGraphic = 32,
        cogPatInspectLastRunRecordDifferenceImages = 8,
        cogPatInspectLastRunRecordDifferenceImagesRaw = 16,
        cogPatInspectLastRunRecordClippedMask = 64,
        cogPatInspectLastRunRecordAll = -1,
    }
}
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Bit flags in two groups: values up to 64, then Train members from 4096 upward. Example:
    /// Region | Pose = 48.
    /// </summary>
    public enum CogPatInspectLastRunRecordDiagConstants : int
    {
        cogPatInspectLastRunRecordDiagNone = 0,
        /// <summary>
        /// ByReference (1) and DeepCopy (4) are separate bits, so the type itself does not stop
        /// both being set (5).
        /// </summary>
        cogPatInspectLastRunRecordDiagInputImageByReference = 1,
        cogPatInspectLastRunRecordDiagInputImageDeepCopy = 4,
        cogPatInspectLastRunRecordDiagRegion = 16,
        cogPatInspectLastRunRecordDiagPose = 32,
        cogPatInspectLastRunRecordDiagMask = 64,
        cogPatInspectLastRunRecordDiagTrainImageDeepCopy = 4096,
        cogPatInspectLastRunRecordDiagPatternOrigin = 8192,
        cogPatInspectLastRunRecordDiagTrainRegion = 16384,
        cogPatInspectLastRunRecordDiagTrainImageMask = 32768,
        cogPatInspectLastRunRecordDiagTrainedPatternImage = 65536,
        cogPatInspectLastRunRecordDiagTrainedThresholdImage = 131072,
        cogPatInspectLastRunRecordDiagTrainedPatternOrigin = 1048576,
        cogPatInspectLastRunRecordDiagTrainedPatternRegion = 2097152,
        cogPatInspectLastRunRecordDiagTrainedPatternImageMask = 4194304,
        cogPatInspectLastRunRecordDiagAll = -1,
    }
}
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Bit flags: MatchImage | MatchImageNormalized = 3, which differs from All (-1).
    /// </summary>
    public enum CogPatInspectMatchImageConstants : int
    {
        cogPatInspectMatchImageNone = 0,
        cogPatInspectMatchImage = 1,
        cogPatInspectMatchImageNormalized = 2,
        cogPatInspectMatchImageAll = -1,
    }
}
namespace Cognex.VisionPro.Interop
{
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public enum CogPatInspectMsgConstants : int
    {
        ids_CogPatInspect_InvalidTrainRegionMode = ((int)(-2147220992)),
        ids_CogPatInspect_InvalidDifferenceImage = ((int)(-2147220991)),
        ids_CogPatInspect_StatisticalTrainClipped = ((int)(-2147220990)),
    }
}
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Sequential values, not flags. OR-ing two modes yields a third mode, e.g.
    /// HistogramEqualization | MeanAndStdDev = 1 | 2 = 3, which is MatchTails.
    /// </summary>
    public enum CogPatInspectNormalizationModeConstants : int
    {
        cogPatInspectNormalizationModeIdentity = 0,
        cogPatInspectNormalizationModeHistogramEqualization = 1,
        cogPatInspectNormalizationModeMeanAndStdDev = 2,
        cogPatInspectNormalizationModeMatchTails = 3,
        cogPatInspectNormalizationModeRobustLineFit = 4,
        cogPatInspectNormalizationModeLocalCorrection = 5,
        cogPatInspectNormalizationModeLocalCorrectionEnhanced = 6,
    }
}
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// COM class with this CLSID. Every extern method is an InternalCall that the runtime forwards
    /// to the native object, so no logic lives in these declarations.
    /// </summary>
    [System.Runtime.InteropServices.Guid("409C1C0D-F185-4E2E-A230-F0F39CC3F369")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0." +
        "0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.ComImport()]
    public class CogPatInspectPatternClass : ICogPatInspectPattern, CogPatInspectPattern, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        /// <summary>
        /// This DispId equals cogPatInspectPattern_TrainedPatternImage in
        /// CogPatInspectPatternStateIDs. The threshold and mask getters below likewise reuse their
        /// state ids, 17039403 and 17039404.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(17039402)]
        public virtual extern CogImage8Grey GetTrainedPatternImage();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(17039404)]
        public virtual extern CogImage8Grey GetTrainedPatternImageMask();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(17039403)]
        public virtual extern CogImage8Grey GetTrainedThresholdImage();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17039415)]
        public virtual extern void Train();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17039416)]
        public virtual extern void Untrain();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17039440)]
        public virtual extern void EndStatisticalTraining();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17039417)]
        public virtual extern void StatisticalTrain([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogImage8Grey StatisticalTrainImage, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogTransform2DLinear Pose);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(17039418)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern CogPatInspectResult Execute([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogImage8Grey InputImage, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogTransform2DLinear Pose, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogPatInspectRunParams RunParams);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// Tag has both let_Tag and set_Tag: the COM by-value put and by-reference putref accessors
        /// of one property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern object get_Tag();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void let_Tag([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_Tag([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// When Options is omitted it defaults to 16777215, which has all of the low 24 bits set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogArchive Archive, [System.Runtime.InteropServices.In()] CogPersistOptionConstants Options = ((CogPersistOptionConstants)(16777215)));
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([System.Runtime.InteropServices.In()] bool CreatedDuringLoad);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_HasChanged();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_HasChanged([System.Runtime.InteropServices.In()] bool pVal);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.In()] int fClearDirty);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        /// <summary>
        /// Explicit IPersist implementation alongside the public GetClassID, because IPersist and
        /// IPersistStream both declare the method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out System.Guid pClassID);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        /// <summary>
        /// Returned as int, not bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern int get_EventDeliverySuspended();
    }
}
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// These ids share the numbering of the DispIds on CogPatInspectPatternClass. 17039405 and
    /// 17039406 are not used here.
    /// </summary>
    public enum CogPatInspectPatternStateIDs : int
    {
        cogPatInspectPattern_TrainImage = 17039390,
        cogPatInspectPattern_TrainRegion = 17039391,
        cogPatInspectPattern_TrainRegionMode = 17039392,
        cogPatInspectPattern_TrainImageMask = 17039393,
        cogPatInspectPattern_TrainImageMaskOffsetX = 17039394,
        cogPatInspectPattern_TrainImageMaskOffsetY = 17039395,
        cogPatInspectPattern_Origin = 17039396,
        cogPatInspectPattern_SobelScale = 17039397,
        cogPatInspectPattern_SobelOffset = 17039398,
        cogPatInspectPattern_ThresholdScale = 17039399,
        cogPatInspectPattern_ThresholdOffset = 17039400,
        cogPatInspectPattern_Trained = 17039401,
        cogPatInspectPattern_TrainedPatternImage = 17039402,
        cogPatInspectPattern_TrainedThresholdImage = 17039403,
        cogPatInspectPattern_TrainedPatternImageMask = 17039404,
        cogPatInspectPattern_TrainedCount = 17039407,
        cogPatInspectPattern_InterpolationMode = 17039436,
        cogPatInspectPattern_StatisticalTrainingEnded = 17039439,
    }
}
