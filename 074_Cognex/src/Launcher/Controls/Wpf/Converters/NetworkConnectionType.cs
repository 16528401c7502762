namespace Cognex.Launcher.Controls.Wpf.Converters
{
    /// <summary>
    /// The kinds of network connection a device picture can show an overlay for; DeviceImageConverter
    /// preloads "images/{type}_{name}.png" for each name. No caller or page names a kind, so none is
    /// listed here and no connection overlay is preloaded.
    /// </summary>
    public enum NetworkConnectionType
    {
    }
}
