namespace Cognex.Designer.InSight.Multicam.IDE.Properties
{
    /// <summary>
    /// Fixed texts of the type editors under Exports. The illumination mode editor binds its combo box to the
    /// Text and Value members of IlluminationModeOption (as its comment says), so these are those member names.
    /// </summary>
    internal static class Exports
    {
        internal const string SectionText = nameof(global::Cognex.Designer.InSight.Multicam.IDE.Exports.TypeEditors.IlluminationModeOption.Text);

        internal const string SectionValue = nameof(global::Cognex.Designer.InSight.Multicam.IDE.Exports.TypeEditors.IlluminationModeOption.Value);

        // The include camera editor listens to the device's PropertyChanged event, and refreshes its label (trigger mode
        // and delay) when one of those two properties changes.
        internal const string SectionTextFormat0 = nameof(System.ComponentModel.INotifyPropertyChanged.PropertyChanged);

        internal const string SectionTextFormat1 = nameof(global::Cognex.Designer.InSight.Multicam.Device.InSightDevice.TriggerMode);

        internal const string SectionTextFormat2 = nameof(global::Cognex.Designer.InSight.Multicam.Device.InSightDevice.Delay);
    }
}
