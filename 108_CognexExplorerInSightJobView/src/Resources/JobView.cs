namespace Cognex.InSight.JobView.Resources
{
    /// <summary>
    /// The job view's strings, as the generated resource class would give them (only the entries that are read).
    /// </summary>
    internal static class JobView
    {
        internal static string AvailableCells => "cells available";
        internal static string Disconnected => "Disconnected";
        internal static string DiscreteOnline => "Online (Discrete)";
        internal static string DiscreteRunMode => "Run Mode (Discrete)";
        internal static string FENVAVELJobTagSyncErrorCaption => "Job Tag Synchronization";
        internal static string FENVAVELJobTagSyncErrorMessage => "The job's tags could not be synchronized with the server.";
        /// <summary>{0}: the installed explorer's version, {1}: the sensor's firmware version.</summary>
        internal static string FirmwareVersionMismatch => "This In-Sight Explorer ({0}) and the sensor's firmware ({1}) are of different versions.";
        /// <summary>{0}: the host name, {1}: the model or the job name.</summary>
        internal static string HostNameDialogTitle => "{0} - {1}";
        internal static string IO_NotResponding => "I/O not responding";
        internal static string IO_Ok => "I/O OK";
        /// <summary>{0}: the job time plus the post-job time, in milliseconds.</summary>
        internal static string JobAndPostJobTimeFormat => "Total: {0:F1} ms";
        /// <summary>{0}: the job time, in milliseconds.</summary>
        internal static string JobTimeFormat => "Job: {0:F1} ms";
        internal static string JobViewCategory => "Job View";
        internal static string JobViewDisplayName => "Spreadsheet View";
        internal static string JobViewHelpTopic => "JobView";
        internal static string JobViewName => "Spreadsheet";
        internal static string ImageString => "Image";
        internal static string Live => "Live";
        internal static string Location => "Location";
        internal static string NativeOnline => "Online (Native)";
        internal static string NativeRunMode => "Run Mode (Native)";
        internal static string Offline => "Offline";
        internal static string Online => "Online";
        internal static string Pause => "Pause";
        internal static string Permission => "Permission";
        internal static string ProgramMode => "Program Mode";
        internal static string RunMode => "Run Mode";
        internal static string StopRecording => "Stop Recording";
        internal static string TextScaleModeFixed => "Text: fixed size";
        internal static string TextScaleModeScale => "Text: scale with the cells";
        internal static string TextScaleModeShrink => "Text: shrink to fit";
        internal static string ToolPaletteHelpKeyword => "ToolPalette";
        internal static string VisionTools => "Vision Tools";
        internal static string WhatsNew => "What's New";
    }
}
