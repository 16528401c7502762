using System;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// All uses Int32.MinValue so that it sits below every other threshold. Lower values expose
    /// more members, so Expanded at 50 shows more than Typical at 100.
    /// </summary>
    public enum CogFilterThresholdConstants
    {
        All = Int32.MinValue,
        // The levels 115's tools name: a property shows where its level is at least the filter's.
        AllExceptSet = Int32.MinValue + 1,
        // The levels 163's and 202's run parameters name, below the rest.
        Full = 0,
        RunTime = 1,
        Advanced = 25,
        Expanded = 50,
        IntermediateUsage = 75,
        Typical = 100,
    }

    public enum CogPropertyGridAutoExpandConstants
    {
        Disabled = 0,
        Enabled = 8,
    }

    public enum CogPropertyGridAutoExpandModeConstants
    {
        None = 0,
        Default = 8,
    }

    //interfaces

    [ComImport, Guid("203D511E-3982-11D5-BF9A-006008BE1019"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    interface ICogDictionary
    {
        /// <summary>
        /// These DispIds form part of the COM dual-interface contract and must match the native
        /// component exactly, so they must not be renumbered.
        /// </summary>
        [DispId(16797712)]
        void Init([In] string path, [In] string basename);

        [DispId(16797713)]
        void InitHmod([In] IntPtr hmod, [In] string basename);

        [DispId(16797714)]
        string LanguageAbbrev
        {
            get;
        }

        [DispId(16797715)]
        int LanguageID
        {
            get;
            set;
        }
    }

    public interface ICogHasChanged
    {
        bool HasChanged { get; set; }
    }

    public interface ICogSyncBoolean
    {
        bool Value
        {
            get;
        }

        event EventHandler Toggled;
    }

    public interface ICogSyncPulse
    {
        event EventHandler SyncPulse;
    }

    public interface ICogTrackingCollectionTrackedItem : ICogChangedEvent
    {
        /// <summary>
        /// NameChanging takes a cancellable argument, so a handler can veto a rename before Name
        /// changes.
        /// </summary>
        event CogCancelChangingEventHandler<string> NameChanging;

        string ID
        {
            get; 
        }

        string Name
        {
            get;
            set;
        }

        object Parent
        {
            get;
        }
    }
}
