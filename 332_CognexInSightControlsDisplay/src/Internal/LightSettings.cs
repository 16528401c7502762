/*
 * Declares delegates for light settings validity events and for restarting a sensor with a
 * save-prompt flag.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal delegate void LightSettingsValidEventHandler(object sender, LightSettingsValidEventArgs e);

    internal delegate void RestartSensorHandler(bool promptSave);
}
