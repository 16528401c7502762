/*
 * Declares what the connections controller needs from a view: slider bounds and value, enabled
 * states, the sensor's stored setting and edit permission.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IMaxGuiConnectionsView
    {
        int MaxGuiConnections { get; set; }

        int MinConnections { get; set; }

        int MaxConnections { get; set; }

        bool MaxGuiConnectionsEnabled { get; set; }

        bool OkEnabled { get; set; }

        int SensorMaxGuiConnections { get; set; }

        bool HasPermission { get; }
    }
}
